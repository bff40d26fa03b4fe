/*
 * Draws one clickable row of an InfoCenter palette: an optional leading icon, a word-wrapped
 * title, a parenthesized subtitle and a tail icon at the right that toggles or removes a favorite.
 * Its content comes from a LinkItemNode: GenerateCtrlFromInfo copies title, subtitle and icon, and
 * ResetFontAndSize and MeasureHeight derive fonts and height from the system menu font and the
 * text width. Mouse enter and leave swap the shared title and subtitle color and font fields
 * between active and inactive sets, then Invalidate so DoPaint redraws. A click on the tail raises
 * mLinkItemTailClicked, and a click elsewhere launches the result and notifies the enclosing
 * CategoryCtrl.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The element control containing link icon, title, tail and URI
    /// </summary>
    class LinkItemCtrl : ElementCtrl
    {
        #region Checkable

        /// <summary>
        /// Height of one text line. It is also the width used for the leading icon column and the
        /// reserved tail column, so it drives layout, wrapping and icon size.
        /// </summary>
        private int mLineHeight;
        /// <summary>
        /// Colors and fonts currently used by DoPaint. The mouse handlers overwrite them from the
        /// matching active or inactive sets below.
        /// </summary>
        private Color mTitleColor;
        private Color mSubTitleColor;
        private Color mActiveBackColor;
        private Color mInactiveBackColor;
        private Color mActiveTitleActiveColor;
        private Color mInactiveTitleColor;
        private Color mActiveSubTitleColor;
        private Color mInactiveSubTitleColor;
        private Font mTitleFont;
        private Font mSubTitleFont;
        private Font mActiveTitleFont;
        private Font mInactiveTitleFont;
        private Font mActiveSubTitleFont;
        private Font mInactiveSubTitleFont;

        private string mTitle;
        private string mSubTitle;
        private LinkItemNode mLinkItem;
        /// <summary>
        /// When true, DoPaint fills the background with Color.Transparent instead of BackColor1.
        /// </summary>
        private bool mTransparent;

        /// <summary>
        /// Owning palette, read only for its Type. When it is null the item is treated as being in
        /// an Others palette.
        /// </summary>
        public InfoPalette mPalette;

        /// <summary>
        /// Raised on a tail click before any favorite icon change, so the handler runs before
        /// SwitchFavorite reads IsFavorite.
        /// </summary>
        public LinkItemTailClickedEventHandler mLinkItemTailClicked;
        /// <summary>
        /// When true, DoPaint draws a dotted black focus rectangle inset by one pixel.
        /// </summary>
        public bool mSelected;

        #endregion

        /// <summary>
        /// The construct function
        /// </summary>
        public LinkItemCtrl()
        { }

        /// <summary>
        /// The construct function
        /// </summary>
        /// <param name="linkItem">the link item node</param>
        public LinkItemCtrl(LinkItemNode linkItem)
        {
            // Only stores the node. Fonts, text and icons are not set up, so ResetFontAndSize and
            // GenerateCtrlFromInfo must be called before painting.
            this.mLinkItem = linkItem;
        }

        public LinkItemCtrl(LinkItemNode linkItem, bool transparentbackground)
        {
            this.mLinkItem = linkItem;
            this.mTransparent = transparentbackground;
            // Fonts and LineHeight must exist before GenerateCtrlFromInfo, because its
            // MeasureHeight call uses mTitleFont, mSubTitleFont and LineHeight.
            ResetFontAndSize();
            GenerateCtrlFromInfo();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            
            SetStyle(ControlStyles.UserPaint, true);
            if (mTransparent)
            {
                BackColor = Color.Transparent;
            }
        }

        #region Properties

        //The height of each display line, used to calcuate the height of ctrl
        public int LineHeight
        {
            get { return this.mLineHeight; }
            set { this.mLineHeight = value; }
        }

        public Color TitleColor
        {
            get { return this.mTitleColor; }
            set { this.mTitleColor = value; }
        }

        public Color SubTitleColor
        {
            get { return this.mSubTitleColor; }
            set { this.mSubTitleColor = value; }
        }

        public Color ActiveBackColor
        {
            get { return this.mActiveBackColor; }
            set { this.mActiveBackColor = value; }
        }

        public Color InactiveBackColor
        {
            get { return this.mInactiveBackColor; }
            set { this.mInactiveBackColor = value; }
        }

        public Color ActiveTitleColor
        {
            get { return this.mActiveTitleActiveColor; }
            set { this.mActiveTitleActiveColor = value; }
        }

        public Color InactiveTitleColor
        {
            get { return this.mInactiveTitleColor; }
            set { this.mInactiveTitleColor = value; }
        }

        public Color ActiveSubTitleColor
        {
            get { return this.mActiveSubTitleColor; }
            set { this.mActiveSubTitleColor = value; }
        }

        public Color InactiveSubTitleColor
        {
            get { return this.mInactiveSubTitleColor; }
            set { this.mInactiveSubTitleColor = value; }
        }

        public Font TitleFont
        {
            get { return this.mTitleFont; }
            set { this.mTitleFont = value; }
        }

        public Font SubTitleFont
        {
            get { return this.mSubTitleFont; }
            set { this.mSubTitleFont = value; }
        }

        public Font ActiveTitleFont
        {
            get { return this.mActiveTitleFont; }
            set { this.mActiveTitleFont = value; }
        }

        public Font InactiveTitleFont
        {
            get { return this.mInactiveTitleFont; }
            set { this.mInactiveTitleFont = value; }
        }

        public Font ActiveSubTitleFont
        {
            get { return this.mActiveSubTitleFont; }
            set { this.mActiveSubTitleFont = value; }
        }

        public Font InactiveSubTitleFont
        {
            get { return this.mInactiveSubTitleFont; }
            set { this.mInactiveSubTitleFont = value; }
        }

        /// <summary>
        /// The title of the item
        /// </summary>
        public string Title
        {
            get { return this.mTitle; }
            set { this.mTitle = value; }
        }

        /// <summary>
        /// The subtitle of the item
        /// </summary>
        public string SubTitle
        {
            get { return this.mSubTitle; }
            set { this.mSubTitle = value; }
        }
            
        /// <summary>
        /// Empty string, not null, when no node is attached, so tooltip code can pass it straight
        /// through.
        /// </summary>
        public string Keyword
        {
            get { 
                if (mLinkItem != null)
                    return this.mLinkItem.Keyword;
                return "";
            }
        }
        
        /// <summary>
        /// The link item
        /// </summary>
        public LinkItemNode LinkItemNode
        {
            get { return this.mLinkItem; }
            set { this.mLinkItem = value; }
        }

        /// <summary>
        /// The result item
        /// </summary>
        public ResultItem ResultItem
        {
            get 
            {
                if (this.mLinkItem != null)
                {
                    return this.mLinkItem.ResultItem;
                }
                return null; 
            }
        }

        public bool IsLink
        {
            get {
                if (mLinkItem == null)
                    return false;
                return mLinkItem.IsLink;
            }
        }

        /// <summary>
        /// Never larger than one line. For example, mIconSize 32 with LineHeight 20 gives 20, so
        /// the tail icon fits inside a single row.
        /// </summary>
        public override int IconSize 
        { 
            get {
                return Math.Min(mLineHeight, mIconSize);
            }
            set { base.IconSize = value; } 
        }

        private PaletteType PaletteType
        {
            get
            {
                if (mPalette == null)
                    return PaletteType.Others;
                return mPalette.Type;
            }
        }
       #endregion

        /// <summary>
        /// Stores the width in both the base mWidth field and the control Width, then recomputes
        /// the height, because line count depends on width.
        /// </summary>
        public override void SetWidth(int iWidth)
        {
            this.mWidth = iWidth;
            this.Width = iWidth;
            this.MeasureHeight();
        }

        /// <summary>
        /// Picks the title size from the system menu font. When the menu font is taller than the
        /// big-font threshold, title size and line height are scaled by 1.25 and truncated to whole
        /// numbers (for example 9 becomes 11), and the wider toolbar width is used. New items get
        /// bold fonts. The subtitle font is two points smaller than the title, and the active
        /// variants add an underline to the same style. Height is remeasured at the end because
        /// font size changes text width.
        /// </summary>
        public override void ResetFontAndSize()
        {
            System.Drawing.FontStyle fontStyle = System.Drawing.FontStyle.Regular;
            if (mLinkItem != null && mLinkItem.IsNew)
            {
                fontStyle = FontStyle.Bold;
            }
            if (SystemFonts.MenuFont.Height > WindowsMsgFlag.BigMenuFontHeight)
            {
                this.Width = (int)(InfoToolbar.INFO_TOOLBAR_WIDTH_BGFT);
                // The (float)(int) cast drops the fraction, so the scaled font size is always a
                // whole point value.
                TitleFont = new Font(SystemFonts.MenuFont.Name, (float)(int)(ElementCtrl.DefaultTitleFontHeight * 1.25), fontStyle);
                int Hei = (int)((ElementCtrl.DefaultTitleFontHeight + ElementCtrl.DefaultMarginHeight) * 1.25);
                LineHeight = Hei;
                Height = Hei;
            }
            else
            {
                this.Width = (int)(InfoToolbar.INFO_TOOLBAR_WIDTH);
               
                int Hei = (int)(ElementCtrl.DefaultTitleFontHeight + ElementCtrl.DefaultMarginHeight);
                LineHeight = Hei;
                Height = Hei;
                TitleFont = new Font(SystemFonts.MenuFont.Name, (float)ElementCtrl.DefaultTitleFontHeight, fontStyle);
            }
            InactiveTitleFont = new Font(TitleFont.Name, TitleFont.Size, fontStyle);
            ActiveTitleFont = new Font(TitleFont.Name, TitleFont.Size, System.Drawing.FontStyle.Underline | fontStyle);
            
            SubTitleFont = new Font(SystemFonts.MenuFont.Name, TitleFont.Size - 2, fontStyle);
            InactiveSubTitleFont = new Font(SubTitleFont.Name, SubTitleFont.Size, fontStyle);
            ActiveSubTitleFont = new Font(SubTitleFont.Name, SubTitleFont.Size, System.Drawing.FontStyle.Underline | fontStyle);

            this.MeasureHeight();
        }

        /// <summary>
        /// Prepare all of the properties of this ctrl.
        /// </summary>
        public override void PrepareProperty()
        {
            // Hidden while the properties are reset, so no partly styled state is painted, and
            // shown again at the end.
            this.Visible = false;
            base.PrepareProperty();
            this.ElementMargin = 5;

            this.ActiveBackColor = DefaultLinkItemActiveBackColor;
            this.ActiveTitleColor = DefaultLinkItemActiveTitleColor;
            this.mActiveSubTitleColor = DefaultLinkItemActiveSubTitleColor;

            this.InactiveBackColor = DefaultLinkItemInactiveBackColor;
            this.InactiveTitleColor = DefaultLinkItemInactiveTitleColor;
            this.InactiveSubTitleColor = DefaultLinkItemInactiveSubTitleColor;

            // Starts in the inactive look; OnMouseEnter switches to the active set.
            this.BackColor1 = this.mInactiveBackColor;
            this.TitleColor = this.mInactiveTitleColor;
            this.SubTitleColor = this.mInactiveSubTitleColor;

            this.Title = "";
            this.SubTitle = "";
            this.BeginIcon = null;
            this.EndIcon = null;
            this.Visible = true;
        }

        /// <summary>
        /// Prepare values of title, subtitle, beginicon from info node
        /// </summary>
        public void GenerateCtrlFromInfo()
        {
            // With no node there is nothing to copy, and the title, subtitle and icons are left
            // unchanged.
            if (mLinkItem == null)
                return;

            this.Title = mLinkItem.Title;
            this.SubTitle = mLinkItem.SubTitle;

            // Remeasured right after the text changes, since height depends on title and subtitle
            // width.
            MeasureHeight();
            // A custom icon on the node takes precedence. Otherwise web URLs get the online icon,
            // CHM files get the help icon, and other types get no leading icon.
            this.BeginIcon = mLinkItem.CustomIcon;
            if (this.BeginIcon == null)
            {
                switch (mLinkItem.Type)
                {
                    case ResultType.WebUrl:
                        this.BeginIcon = (Icon)LocalResources.GetObject("OnLine");
                        break;
                    case ResultType.ChmFile:
                        this.BeginIcon = (Icon)LocalResources.GetObject("Help");
                        break;
                    default:
                        break;
                }
            }
            ResetFavoriteIcon();
        }

        /// <summary>
        /// Reset the favorite icon under differnt state based on current favorite state.
        /// </summary>
        public void ResetFavoriteIcon()
        {
            // Picks the resting tail icon. A favorite shown outside the Favorite palette gets the
            // filled star, while a favorite inside the Favorite palette and any error item get
            // none. This needs mLinkItem and its ResultItem to be non-null.
            if (mLinkItem.IsFavorite && (this.PaletteType == PaletteType.Favorite) && mLinkItem.ResultItem.Type != ResultType.Error)
                this.EndIcon = null;
            else if (mLinkItem.IsFavorite && mLinkItem.ResultItem.Type != ResultType.Error)
                this.EndIcon = (Icon)LocalResources.GetObject("Favorite_ON");
            else
                this.EndIcon = null;
        }

        /// <summary>
        /// Update the height of the CTRL based on the length of title and the width of the CTRL
        /// </summary>
        public void MeasureHeight()
        {
            // Any failure leaves Height unchanged, because the catch is empty. This includes a
            // missing node or font and a content width of zero, where integer division throws.
            try
            {
                Graphics g = this.CreateGraphics();

                Font titleFont = mTitleFont;
                // Uses the same bold-for-new rule as DoPaint, so the measured width matches the
                // drawn text.
                if (mLinkItem.ResultItem.IsNew && mLinkItem.Type != ResultType.Error)
                    titleFont = new Font(mTitleFont, FontStyle.Bold);

                SizeF titleSize = g.MeasureString(mTitle, titleFont);
                SizeF subtitleSize = new SizeF(0, 0);
                if (mSubTitle != null)
                    subtitleSize = g.MeasureString('(' + mSubTitle + ')', mSubTitleFont);
                
                // One LineHeight is reserved on each side for the leading icon and the tail icon.
                int buttonWidth = LineHeight;
                int contentWidth = Width - 2 * buttonWidth;
                // Ceiling division of the combined text width by the usable width. Example: Width
                // 200 and LineHeight 20 give contentWidth 160; a title of 250 and a subtitle of 60
                // total 310, so 310 / 160 = 1 with a remainder, giving 2 lines and Height 40. The
                // count comes from total pixel width, not from the word-wrap break points used in
                // DoPaint.
                int lineCount = (int)(titleSize.Width + subtitleSize.Width) / contentWidth;
                if (((int)(titleSize.Width + subtitleSize.Width)) % contentWidth != 0)
                    lineCount++;
                this.Height = LineHeight * lineCount;

                g.Dispose();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// The draw method of this ctrl
        /// </summary>
        /// <param name="g"></param>
        public override void DoPaint(Graphics g)
        {
            // Paints in layers: background, grey side borders, leading icon, wrapped title,
            // subtitle, tail icon, drag feedback and selection rectangle. Error items stop after
            // the title, and an empty title stops before the title.
            Brush backBrush;
            if (mTransparent)
            {
                backBrush = new SolidBrush(Color.Transparent);
            }
            else
            {
                backBrush = new SolidBrush(BackColor1);
            }
            g.FillRectangle(backBrush, new Rectangle(0, 0, Size.Width, Size.Height));

            #region side border lines
            Pen borderLinePen = new Pen(Color.FromArgb(140, 140, 140));
            g.DrawLine(borderLinePen, new Point(0, 0), new Point(0, Height));
            g.DrawLine(borderLinePen, new Point(Width - 1, 0), new Point(Width - 1, Height));
            #endregion

            #region Draw Head Icon

            int imageWidth = mLineHeight;
            if (this.BeginIcon != null)
            {
                // The icon is a square of LineHeight minus the margin, inset by the margin on the
                // left and by half the margin at the top.
                g.DrawIcon(this.BeginIcon, new Rectangle(ElementMargin, ElementMargin / 2, imageWidth - ElementMargin, imageWidth - ElementMargin));
            }

            #endregion

            StringFormat f = new StringFormat();

            #region Initialize Font and Brush

            f.LineAlignment = StringAlignment.Center;
            Brush titleBrush = null;

            // Error items draw their title in the outline color instead of the current title
            // color.
            if (mLinkItem.Type != ResultType.Error)
                titleBrush = new SolidBrush(mTitleColor);
            else
                titleBrush = new SolidBrush(ElementCtrl.DefaultOutlineColor);

            // Tracks where the last drawn text ends, so the subtitle can continue on the same
            // line.
            Point lastDrawPoint = new Point(ElementMargin + imageWidth, 0);

            #endregion

            # region Draw Title

            if (mTitle != null && mTitle != "")
            {
                Font titleFont = mTitleFont;
                if (mLinkItem.ResultItem.IsNew && mLinkItem.Type != ResultType.Error)
                    titleFont = new Font(mTitleFont, FontStyle.Bold);
                // Wraps to the same width MeasureHeight uses, and each wrapped line is drawn in
                // its own LineHeight-tall band at y = i * LineHeight.
                ArrayList titleList = WordWrapper.SplitLine(mTitle, titleFont, Width - 2 * imageWidth, g, 0);
                for (int i = 0; i < titleList.Count; i++)
                {
                    g.DrawString((string)titleList[i], titleFont, titleBrush, new Rectangle(ElementMargin + imageWidth, i * mLineHeight, Width - imageWidth, mLineHeight), f);
                }
                if (titleList.Count != 0)
                {
                    // End of the last title line. Its X is imageWidth plus the measured width of
                    // that line, and its Y is the top of that line's band.
                    lastDrawPoint = new Point(imageWidth + (int)g.MeasureString((string)titleList[titleList.Count - 1], titleFont).Width,
                        (titleList.Count - 1) * mLineHeight);
                }
            }
            else
                return;
            #endregion

            if (mLinkItem.Type == ResultType.Error)
                return;

            Brush subTitleBrush = new SolidBrush(mSubTitleColor);
            
            #region draw SubTitle

            if (mSubTitle != null && mSubTitle != "")
            {
                string subTitleString = '(' + mSubTitle + ')';
                int subTitleImageWidth = (int)g.MeasureString(subTitleString, mSubTitleFont).Width;
                // If the subtitle would run into the tail icon column, it moves to the start of
                // the next line below the last title line.
                if (lastDrawPoint.X + subTitleImageWidth > GetTailRect().Left)
                {
                    lastDrawPoint.X = imageWidth + ElementMargin;
                    lastDrawPoint.Y = lastDrawPoint.Y + mLineHeight;
                }
                g.DrawString(subTitleString, mSubTitleFont, subTitleBrush, new Rectangle(lastDrawPoint.X,lastDrawPoint.Y, Width - lastDrawPoint.X, mLineHeight), f);
                lastDrawPoint.X = lastDrawPoint.X + subTitleImageWidth;
            }

            #endregion

            #region draw tail

            if (EndIcon != null)
            {
                g.DrawIcon(EndIcon, GetTailRect());
            }

            #endregion

            #region Draw Border Line

            // Drag feedback from the base class is drawn before the selection rectangle, so the
            // dotted outline stays on top.
            PaintDrag(g);
            if (mSelected)
            {
                Pen pen = new Pen(Color.Black, 1);
                pen.DashStyle = DashStyle.Dot;

                Rectangle rect = new Rectangle(0, 0, Width, Height);
                rect.Inflate(-1, -1);
                g.DrawRectangle(pen, rect);
            }
            #endregion

            #region Dispose allocated resource

            subTitleBrush.Dispose();
            titleBrush.Dispose();
            backBrush.Dispose();
            borderLinePen.Dispose();
            f.Dispose();
            #endregion
        }

        /// <summary>
        /// Registers a tooltip with the parent CategoryRollableCtrl only once. It is skipped when
        /// content is already set or when the parent is not that type. The keyword is passed both
        /// as the heading argument and as the last argument, together with the node tooltip and the
        /// category title.
        /// </summary>
        private void SetToolTip()
        {
            CategoryRollableCtrl cateRollableCtrl = this.Parent as CategoryRollableCtrl;
            if (cateRollableCtrl == null || cateRollableCtrl.mToolTip == null)
                return;

            if (cateRollableCtrl.mToolTip.GetTipContent(this) != null)
                return;

            string toolTip = this.LinkItemNode == null ? "" : this.LinkItemNode.ToolTip;
            string category = cateRollableCtrl.mInfoNode == null ? "" : cateRollableCtrl.mInfoNode.Title;
            cateRollableCtrl.mToolTip.SetInfoToolTip(this, this.Keyword, toolTip, category, this.Keyword);
        }

        /// <summary>
        /// When mouse enter, set back color, subtitle color and title color, font etc.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Error items get no hover effect, tooltip or tail icon.
            if (mLinkItem.Type == ResultType.Error)
                return;

            SetToolTip();
            // Only real links take the active colors and underlined fonts. Non-links still get the
            // tooltip and tail icon below.
            if (mLinkItem.IsLink)
            {
                this.mSubTitleColor = this.mActiveSubTitleColor;
                this.BackColor1 = mActiveBackColor;
                this.mTitleColor = this.mActiveTitleActiveColor;
                this.mTitleFont = mActiveTitleFont;
                this.mSubTitleFont = mActiveSubTitleFont;
            }
            ResetFavoriteIcon();
            // When no resting icon applies, a hover icon is offered: a remove icon for a favorite
            // in the Favorite palette, and an empty star for a non-favorite in any other palette.
            if (EndIcon == null)
            {
				PaletteType currentPalette = PaletteType.Others;
				if(mPalette != null)
					currentPalette = mPalette.Type;
                if ((currentPalette == PaletteType.Favorite) && mLinkItem.ResultItem.Type != ResultType.Error && mLinkItem.IsFavorite)
                    EndIcon = (Icon)LocalResources.GetObject("ICON_X");
                if (currentPalette != PaletteType.Favorite && mLinkItem.ResultItem.Type != ResultType.Error && !mLinkItem.IsFavorite)
                    EndIcon = (Icon)LocalResources.GetObject("Favorite_OFF");
            }
            Invalidate();
        }

        /// <summary>
        /// When mouse leave, reset all of the properties to initial status
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            this.mSubTitleColor = this.mInactiveSubTitleColor;
            this.BackColor1 = mInactiveBackColor;
            this.mTitleColor = mInactiveTitleColor;
            this.mTitleFont = mInactiveTitleFont;
            this.mSubTitleFont = mInactiveSubTitleFont;
            ResetFavoriteIcon();
            Invalidate();
        }

        /// <summary>
        /// When mouse click, if tail is clicked then switch favorite else launch result
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);
            Rectangle tailRect = GetTailRect();
            // Widens the hit area by 10 pixels left and right and 20 pixels above and below. A
            // 16-pixel tail becomes a 36 by 56 target, so near misses still count as tail clicks.
            tailRect.Inflate(10, 20);
            if (tailRect.Contains(mousePoint))
            {
                if (mLinkItemTailClicked != null)
                    mLinkItemTailClicked(this);

                // In the Favorite palette only the handler reacts. Elsewhere the tail icon is also
                // refreshed.
                if (this.PaletteType != PaletteType.Favorite)
                    SwitchFavorite();
            }
            else
            {
                LaunchResult();
            }
        }

        /// <summary>
        /// Launch result of this element
        /// </summary>
        public void LaunchResult()
        {
            if (mLinkItem != null && mLinkItem.ResultItem != null && this.IsLink)
                mLinkItem.ResultItem.OnResultClicked(new ResultClickEventArgs());
            if (mLinkItem != null&&!mLinkItem.IsNew)
                TitleFont =new System.Drawing.Font(TitleFont.Name,TitleFont.Size,FontStyle.Regular);
            if (Parent is CategoryRollableCtrl)
            {
                CategoryCtrl ctrl = ((CategoryRollableCtrl)Parent).Parent as CategoryCtrl;
                if(ctrl!=null)
                    ctrl.BoldNewLinkItemHeader();
            }
        }

        /// <summary>
        /// Switch whether this ctrl in set of favorite
        /// </summary>
        public void SwitchFavorite()
        {
            if (mLinkItem.IsFavorite)
                this.EndIcon = (Icon)LocalResources.GetObject("Favorite_ON");
            else
                this.EndIcon = (Icon)LocalResources.GetObject("Favorite_OFF");
            Invalidate();
        }

        /// <summary>
        /// Get the position and size of the tail
        /// </summary>
        /// <returns>size of the tail</returns>
        public override Rectangle GetTailRect()
        {
            return new Rectangle(Width - IconSize / 3 - IconSize, Height - (mLineHeight + IconSize) / 2, IconSize, IconSize);
        }

        #region constants

        /// <summary>
        /// Inactive rows are white with black text. Active rows are light grey with blue title and
        /// subtitle.
        /// </summary>
        private static Color DefaultLinkItemInactiveBackColor = Color.FromArgb(255, 255, 255);
        private static Color DefaultLinkItemInactiveTitleColor = Color.FromArgb(0, 0, 0);
        private static Color DefaultLinkItemActiveBackColor = Color.FromArgb(203, 203, 203);
        private static Color DefaultLinkItemActiveTitleColor = Color.FromArgb(0, 0, 255);
       
        private static Color DefaultLinkItemInactiveSubTitleColor = Color.FromArgb(0, 0, 0);
        private static Color DefaultLinkItemActiveSubTitleColor = Color.FromArgb(0, 0, 255);

        #endregion
    }
}
