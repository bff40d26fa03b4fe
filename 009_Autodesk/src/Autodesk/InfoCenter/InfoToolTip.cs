/*
 * An owner-drawn ToolTip that shows, for each control, either a three-part tip (bold topic,
 * indented summary with highlighted keyword runs, location) or a single paragraph. SetInfoToolTip
 * stores an InfoTipContent per control in mToolTipInfo and hooks MouseMove to record the pointer.
 * On Popup, GuessSize estimates the window size from measured string widths. That size is kept in
 * mGuessedSize and mTipWindowWidth, which the Draw handler uses to wrap text and stop drawing
 * lines. Drawing copies the screen below the pointer as a backdrop, paints a rounded gradient
 * frame, then lays out the sections top to bottom, each starting at the Y the previous one
 * returned.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Autodesk.InfoCenter;

namespace Autodesk.InfoCenter
{
    internal class InfoToolTip : ToolTip
    {
        static Color DefaultTopBackColor = System.Drawing.Color.FromArgb(255, 255, 255);
        static Color DefaultBottomBackColor = System.Drawing.Color.FromArgb(228, 228, 238);
        static Color DefaultOutlineColor = System.Drawing.Color.FromArgb(119, 119, 119);

        static Color DefaultTextColor = System.Drawing.Color.FromArgb(63, 63, 63);
        static Color DefaultKeywordColor = Color.Black;

        static Font DefaultKeywordFont = new Font("System", 8, FontStyle.Bold | FontStyle.Italic);
        static Font DefaultTopicFont = new Font("System", 8, FontStyle.Bold);
        static Font DefaultSummaryFont = new Font("System", 8, FontStyle.Italic);
        static Font DefaultLocationFont = new Font("System", 9, FontStyle.Regular);

        static int DefaultTipWindowWidth = 200;
        static int DefaultSummaryIndent = 15;

        Point mMousePos;
        Hashtable mToolTipInfo;
        /// <summary>
        /// Left offset of the summary section; its wrap width is also reduced by 1.5 times this
        /// value.
        /// </summary>
        int mSummaryIndent = DefaultSummaryIndent;
        /// <summary>
        /// Set on each Popup; every wrap width used while drawing is derived from it.
        /// </summary>
        int mTipWindowWidth;
        int mMargin = 5;
        int mRoundCornerRadius = 2;

        /// <summary>
        /// Size from the last Popup; DrawParagraph stops before any line that would reach its
        /// bottom margin.
        /// </summary>
        Size mGuessedSize = new Size(DefaultTipWindowWidth, 20);
        Color mTopBackColor = DefaultTopBackColor;
        Color mBottomBackColor = DefaultBottomBackColor;
        Color mOutlineColor = DefaultOutlineColor;
        Color mKeywordColor = DefaultKeywordColor;
        Color mTopicColor = DefaultKeywordColor;
        Color mSummaryColor = DefaultTextColor;
        Color mLocationColor = DefaultTextColor;
        Font mKeywordFont = DefaultKeywordFont;
        Font mTopicFont = DefaultTopicFont;
        Font mSummaryFont = DefaultSummaryFont;
        Font mLocationFont = DefaultLocationFont;

        public InfoToolTip()
        {
            // With OwnerDraw set, the Draw event does all painting, after Popup has fixed the
            // size.
            this.OwnerDraw = true;
            mToolTipInfo = new Hashtable();
            this.Draw += new DrawToolTipEventHandler(DrawInfoToolTip);
            this.Popup += new PopupEventHandler(PopupInfoToolTip);
        }

        private void PopupInfoToolTip(object sender, PopupEventArgs e)
        {
            if (e.AssociatedControl == null) return;

            // A control with no stored content falls back to its base tooltip text, treated as the
            // location.
            InfoTipContent content = mToolTipInfo[e.AssociatedControl] as InfoTipContent;
            if (content == null)
            {
                content = new InfoTipContent(this.GetToolTip(e.AssociatedControl));
            }

            Graphics ownerGraphics = e.AssociatedControl.CreateGraphics();
            // The size comes from measurements on the control's own Graphics, which is disposed
            // once sizing is done.
            mGuessedSize = GuessSize(ownerGraphics, content);
            e.ToolTipSize = mGuessedSize;
            mTipWindowWidth = e.ToolTipSize.Width;
            BackColor = e.AssociatedControl.BackColor;

            ownerGraphics.Dispose();
        }

        private void DrawBackground(DrawToolTipEventArgs e)
        {
            Graphics g = e.Graphics;
            // The screen area 21 pixels below the recorded pointer is copied onto the tip before
            // anything else is painted, so pixels the rounded frame leaves unpainted show that
            // screen content.
            Point winPos = e.AssociatedControl.PointToScreen(new Point(this.mMousePos.X, mMousePos.Y + 21));
            g.CopyFromScreen(winPos.X, winPos.Y, 0, 0, new Size(e.Bounds.Width, e.Bounds.Height));

            Rectangle boundRect = e.Bounds;
            Rectangle rect = new Rectangle(boundRect.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height - 1);
            Region outline = RegionWorker.GetRoundedRectRgn(rect, mRoundCornerRadius);
            // Complement leaves only the part of the lower-right quarter rectangle (one pixel
            // larger than half the bounds) that lies outside the rounded shape, and that part is
            // filled with the outline colour.
            outline.Complement(
                new Rectangle(
                    e.Bounds.Left + e.Bounds.Width / 2,
                    e.Bounds.Top + e.Bounds.Height / 2,
                    1 + e.Bounds.Width / 2,
                    1 + e.Bounds.Height / 2));

            Brush lineBrush = new SolidBrush(mOutlineColor);
            g.FillRegion(lineBrush, outline);
            GraphicsPath outlinePath = RegionWorker.GetRoundedRectPath(rect, mRoundCornerRadius);
            // The gradient runs top to bottom across the full bounds; it fills inside the rounded
            // path, which is then outlined with a one-pixel pen.
            Brush backBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
                e.Bounds, mTopBackColor, mBottomBackColor, LinearGradientMode.Vertical);
            g.FillPath(backBrush, outlinePath);
            int lineWidth = 1;
            Pen outlinePen = new Pen(mOutlineColor, lineWidth);
            g.DrawPath(outlinePen, outlinePath);
        }

        public void SetInfoToolTip(Control c, string topicTitle, string summary, string location, string keyword)
        {
            // Without a keyword the summary becomes the only text, stored as the location; the
            // topic and location arguments are dropped.
            if (keyword == null || keyword == "")
            {
                SetInfoToolTip(c, summary);
                return;
            }
            InfoTipContent tipContent = new InfoTipContent(topicTitle, summary, location, keyword);

            // Hashtable.Add throws on an existing key, so a repeat call for the same control
            // overwrites instead.
            if (GetTipContent(c) == null)
            {
                mToolTipInfo.Add(c, tipContent);
            }
            else
            {
                mToolTipInfo[c] = tipContent;
            }

            // The base tooltip text is the topic, or the location when there is no topic.
            if (topicTitle != null && topicTitle != "")
            {
                SetToolTip(c, topicTitle);
            }
            else
            {
                SetToolTip(c, location);
            }
            c.MouseMove += new MouseEventHandler(this.MouseMoveAssociateWindow);
        }

        public void SetInfoToolTip(Control c, string text)
        {
            InfoTipContent tipContent = new InfoTipContent("", "", text, "");

            if (GetTipContent(c) == null)
            {
                mToolTipInfo.Add(c, tipContent);
            }
            else
            {
                mToolTipInfo[c] = tipContent;
            }

            // Any non-empty text makes the base ToolTip pop up for this control; what is drawn is
            // the stored location, not this text. With empty text no tip text is set here.
            if (text != null && text != "")
            {
                SetToolTip(c, "a");
            }

            c.MouseMove += new MouseEventHandler(this.MouseMoveAssociateWindow);
        }

        private void DrawInfoToolTip(object sender, DrawToolTipEventArgs e)
        {
            Graphics g = e.Graphics;

            DrawBackground(e);

            InfoTipContent tipContent = mToolTipInfo[e.AssociatedControl] as InfoTipContent;

            int Height;
            // A non-empty keyword selects the three-section layout. Wrap widths subtract 1.5 times
            // the left offset, so a 200-pixel tip wraps the topic at 193 (200 - 7) and the summary
            // at 178 (200 - 22).
            if (tipContent != null && tipContent.Keyword != "")
            {
                Height = DrawParagraph(tipContent.Topic, mTopicFont, mTopicColor,
                    mTipWindowWidth - (int)(mMargin * 1.5), g, new Point(mMargin, mMargin));

                Height = DrawSummary(tipContent, mTipWindowWidth - (int)(mSummaryIndent * 1.5), g,
                    new Point(mSummaryIndent, Height));

                DrawParagraph(tipContent.Location, mLocationFont, mLocationColor, mTipWindowWidth - (int)(mMargin * 1.5), g,
                    new Point(mMargin, Height));
            }
            else
            {
                // Single-paragraph case: a non-empty stored location takes precedence over the
                // base tooltip text.
                string strTopic = e.ToolTipText;
                if (tipContent != null && tipContent.Location != "")
                {
                    strTopic = tipContent.Location;
                }
                DrawParagraph(strTopic,
                    mLocationFont, mLocationColor, mTipWindowWidth - (int)(mMargin * 1.5), g, new Point(mMargin, mMargin));
            }
        }

        public InfoTipContent ResetTipText(Control c, string text)
        {
            // Creates content holding only the location if the control has none; otherwise
            // replaces just the location and keeps topic, summary and keyword.
            InfoTipContent tipContent = mToolTipInfo[c] as InfoTipContent;

            if (tipContent == null)
            {
                tipContent = new InfoTipContent(text);
            }
            else
            {
                tipContent.Location = text;
            }
            mToolTipInfo[c] = tipContent;

            return tipContent;
        }

        /// <summary>
        /// Height is margins plus font height times an estimated line count for each non-empty
        /// section. Line counts divide the single-line measured width by the usable width of a
        /// 200-pixel tip and round up. Example: a topic measuring 400 pixels over 190 usable pixels
        /// gives 2 whole lines plus a remainder, so 3 lines.
        /// </summary>
        public Size GuessSize(Graphics g, InfoTipContent tipContent)
        {
            if (g == null || tipContent == null) return new Size(0, 0);

            int iMaxHeight = mMargin;

            SizeF sizeTopic = new SizeF(0, 0);
            int nTopicLine = 0;
            if (tipContent.Topic != null && tipContent.Topic != "")
            {
                sizeTopic = g.MeasureString(tipContent.Topic, mTopicFont);
                nTopicLine = (int)(sizeTopic.Width / (DefaultTipWindowWidth - (2 * mMargin)));
                if (sizeTopic.Width % (DefaultTipWindowWidth - (2 * mMargin)) != 0)
                    nTopicLine++;
                iMaxHeight += mTopicFont.Height * nTopicLine;

                iMaxHeight += mMargin;
            }

            SizeF sizeSummary = new SizeF(0, 0);
            int nSummaryLine = 0;
            if (tipContent.Summary != null && tipContent.Summary != "")
            {
                sizeSummary = g.MeasureString(tipContent.Summary, mKeywordFont);
                int tipWidth = DefaultTipWindowWidth - (2 * mSummaryIndent);
                // The summary is measured entirely in the keyword font and wrapped against 170
                // pixels, which is 200 minus two 15-pixel indents.
                nSummaryLine = (int)(sizeSummary.Width / tipWidth);
                if (sizeSummary.Width % tipWidth != 0)
                {
                    nSummaryLine++;
                }
                // One more line is reserved when the width is within a quarter line of the
                // rounded-up total. Example: 300 pixels gives 1 line plus a remainder, so 2; then
                // |300 - 340| = 40 is within 42 (170 / 4), so 3 lines.
                if (Math.Abs(sizeSummary.Width - (nSummaryLine * tipWidth)) <= tipWidth / 4)
                {
                    nSummaryLine++;
                }
                iMaxHeight += mKeywordFont.Height * nSummaryLine;

                iMaxHeight += mMargin;
            }

            SizeF sizeLocation = new SizeF(0, 0);
            int nLocationLine = 0;
            if (tipContent.Location != null && tipContent.Location != "")
            {
                sizeLocation = g.MeasureString(tipContent.Location, mLocationFont);
                nLocationLine = (int)(sizeLocation.Width / (DefaultTipWindowWidth - (2 * mMargin)));
                if (sizeLocation.Width % (DefaultTipWindowWidth - (2 * mMargin)) != 0)
                    nLocationLine++;
                iMaxHeight += mLocationFont.Height * nLocationLine;

                iMaxHeight += mMargin;
            }

            iMaxHeight += mMargin;

            //calculate window width
            int iWidth = 0;
            // Only when every section fits on one line does the width shrink to the widest
            // measured text plus its padding; otherwise the full 200 pixels is used.
            if (nTopicLine <= 1 && nSummaryLine <= 1 && nLocationLine <= 1)
            {
                iWidth = Math.Max((int)sizeLocation.Width + 2 * mMargin, Math.Max((int)sizeSummary.Width + 2 * mSummaryIndent,
                    (int)sizeTopic.Width + 2 * mMargin));
            }
            else
            {
                iWidth = DefaultTipWindowWidth;
            }

            return new Size(iWidth, iMaxHeight);
        }

        /// <summary>
        /// Draws the lines from WordWrapper.SplitLine one font height apart. It returns the Y just
        /// below the paragraph plus a margin, i.e. ptStart.Y + lines × height + margin.
        /// </summary>
        private int DrawParagraph(string str, Font ft, Color cr, int iWidth, Graphics g, Point ptStart)
        {
            int iHeight = ptStart.Y;
            if (str == null || str == "") return iHeight;

            ArrayList al = WordWrapper.SplitLine(str, ft, iWidth, g, 0);

            Brush b = new SolidBrush(cr);

            for (int i = 0; i < al.Count; i++)
            {
                iHeight = i * ft.Height;
                SizeF size = g.MeasureString((string)al[i], ft);
                // Stops before any line whose bottom reaches the guessed height minus the margin
                // and returns the full guessed height, so a following DrawParagraph draws nothing.
                // Example: start 5, font height 13, guessed height 40: lines end at 18 and 31, the
                // third would end at 44 ≥ 35, so only two lines are drawn.
                if (ptStart.Y + (i + 1) * ft.Height >= mGuessedSize.Height - mMargin)
                {
                    return mGuessedSize.Height;
                }
                g.DrawString((string)al[i], ft, b, new PointF(ptStart.X, ptStart.Y + i * ft.Height));
            }

            return ptStart.Y + iHeight + ft.Height + mMargin;
        }

        /// <summary>
        /// Lays out keyword and plain runs as one flowing text: rIndent is the X offset on the
        /// current line and rHeight the Y offset from ptStart. Each run is wrapped starting at the
        /// current rIndent. Every piece but the last ends its line, while the last leaves the
        /// cursor after itself, so the next run continues on the same line.
        /// </summary>
        private ArrayList SplitSummaryLine(InfoTipContent tipContent, int iWidth, Graphics g, Point ptStart)
        {
            ArrayList alWords = new ArrayList();
            if (tipContent == null) return alWords;

            ArrayList al = tipContent.SplitSummaryByKeyword();
            int rIndent = 0;
            int rHeight = 0;
            for (int i = 0; i < al.Count; i++)
            {
                InfoTipWord subLst = al[i] as InfoTipWord;
                if (subLst == null) continue;
                string strPart = subLst.mWord;
                Font ft = subLst.mKeyword ? mKeywordFont : mSummaryFont;
                SizeF sizeBlank = g.MeasureString(" ", ft);
                int blankWidth = (int)sizeBlank.Width;

                ArrayList alEachWord = WordWrapper.SplitLine(strPart, ft, iWidth, g, rIndent);
                for (int j = 0; j < alEachWord.Count; j++)
                {
                    string str = alEachWord[j] as string;
                    if (str == null) continue;
                    // An empty piece is treated as a line break.
                    if (str == "")
                    {
                        rIndent = 0;
                        rHeight += ft.Height;
                        continue;
                    }
                    Point ptEachWord = new Point(ptStart.X + rIndent, ptStart.Y + rHeight);
                    InfoTipWord word = new InfoTipWord(str, subLst.mKeyword, ft, ptEachWord);
                    alWords.Add(word);
                    SizeF sizeEachWord = g.MeasureString(str, ft);
                    word.mWidth = (int)sizeEachWord.Width;
                    if (j == alEachWord.Count - 1)
                    {
                        rIndent = rIndent + word.mWidth;
                        // The cursor moves to a new line once it reaches the wrap width. Line
                        // height is the current run's font height, so mixed fonts can give uneven
                        // spacing.
                        if (rIndent >= iWidth)
                        {
                            rIndent = 0;
                            rHeight += ft.Height;
                        }
                    }
                    else
                    {
                        rIndent = 0;
                        rHeight += ft.Height;
                    }
                }
            }
            return alWords;
        }

        /// <summary>
        /// Draws each laid-out word in the keyword or summary colour. It returns the bottom of the
        /// last word plus a margin; with no words it returns ptStart.Y plus the margin.
        /// </summary>
        private int DrawSummary(InfoTipContent tipContent, int iWidth, Graphics g, Point ptStart)
        {
            int iHeight = ptStart.Y;
            if (tipContent == null || tipContent.Summary == null || tipContent.Summary == "") return iHeight;

            ArrayList alwords = SplitSummaryLine(tipContent, iWidth, g, ptStart);

            for (int i = 0; i < alwords.Count; i++)
            {
                InfoTipWord word = alwords[i] as InfoTipWord;
                Color cr = word.mKeyword ? mKeywordColor : mSummaryColor;
                g.DrawString(word.mWord, word.mFont, new SolidBrush(cr), word.mLocation);
                if (i == alwords.Count - 1)
                {
                    iHeight = word.mLocation.Y + word.mFont.Height;
                }
            }

            return iHeight + mMargin;
        }

        private void MouseMoveAssociateWindow(object sender, MouseEventArgs e)
        {
            Control c = sender as Control;
            if (c == null) return;

            // The position is in the control's client coordinates; DrawBackground converts it to
            // screen coordinates for the backdrop copy.
            mMousePos = new Point(e.Location.X, e.Location.Y);
        }

        public InfoTipContent GetTipContent(Control associatedControl)
        {
            return mToolTipInfo[associatedControl] as InfoTipContent;
        }

        public Point MousePosition
        {
            get { return mMousePos; }
        }
    }
}
