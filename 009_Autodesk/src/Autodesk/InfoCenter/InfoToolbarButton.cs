/*
 * Owner-drawn toolbar button that paints a vertical gradient, an outline and a 16x16 icon,
 * choosing the look from mBtnState. The enter, hover, down, leave and click overrides move
 * mBtnState among Normal, MouseHover and MousePushed, and mouse-up copies mPrevBtnState back.
 * While PanelDisplayActive is true, those overrides except mouse-up leave the state alone, and the
 * button paints with colors read from the color manager. A click raises ItemClicked with the mouse
 * arguments. Subclasses reuse the shared colors, sizes and state fields and may replace painting
 * and ResetSize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// This is the button on the InfoToolbar.  Inherits from Button, implements IInfoToolbarElement
    /// </summary>
    class InfoToolbarButton : Button, IInfoToolbarElement  
    {
        #region Private Variables
        /// <summary>
        /// Constructors resample the icon to this size, and doPaint centers it using the same
        /// value.
        /// </summary>
        internal static int BUTTON_ICON_SIZE = 16;
        internal static int BUTTON_WIDTH = 24;
        /// <summary>
        /// Static, so it holds the toolbar height read when this type's statics are initialized;
        /// ResetSize here does not refresh it.
        /// </summary>
        internal static int BUTTON_HEIGHT = InfoToolbar.INFO_TOOLBAR_HEIGHT;
        protected static int BUTTON_BORDER_PEN_WIDTH = 1;
        protected static int BUTTON_HILIT_PEN_WIDTH = 1;
        protected static int BUTTON_CORNER_RAD = 3;

        /// <summary>
        /// Shared by all buttons and subclasses: outline, gradient top and bottom, and the hover
        /// highlight.
        /// </summary>
        protected static Color mOutlineColor = Color.Black;
        protected static Color mTopBackColor = Color.FromArgb(201, 201, 201);
        protected static Color mBottomBackColor = Color.FromArgb(162, 162, 162);
        protected static Color mHighlightColor = Color.Gold;

        /// <summary>
        /// Stays null when no icon is passed; every paint branch then skips the icon.
        /// </summary>
        protected Icon mIcon;
        /// <summary>
        /// mBtnState picks the paint branch; mPrevBtnState is the state that mouse-up restores.
        /// </summary>
        protected ButtonState mBtnState;
        protected ButtonState mPrevBtnState;
        protected bool mPanelDisplayActive;
        protected bool mIsLastButton;

        /// <summary>
        /// Filled in the constructors from the color manager's RGB. FromArgb with three arguments
        /// makes them fully opaque.
        /// </summary>
        protected Color mPanelDisplayTopColor;
        protected Color mPanelDisplayBottomColor;

        #endregion

        /// <summary>
        /// C'tor pass in an icon for the button
        /// </summary>
        /// <param name="ico"></param>
        public InfoToolbarButton(Icon ico)
            : base()
        {
            if (ico != null)
            {
                // The Icon(Icon, int, int) constructor picks the image in the source icon closest
                // to 16x16.
                mIcon = new Icon(ico,BUTTON_ICON_SIZE, BUTTON_ICON_SIZE);
            }

            ICcolorManagerImplementation colorManager = new ICcolorManagerImplementation();
            // SetICColors runs before GetColors is read so the panel colors come from the
            // manager's configured values.
            colorManager.SetICColors();
            mPanelDisplayTopColor = System.Drawing.Color.FromArgb(colorManager.GetColors.TopColor.R, colorManager.GetColors.TopColor.G, colorManager.GetColors.TopColor.B);
            mPanelDisplayBottomColor = System.Drawing.Color.FromArgb(colorManager.GetColors.BottomColor.R, colorManager.GetColors.BottomColor.G, colorManager.GetColors.BottomColor.B);
            mIsLastButton = false;
            InitToolbarButton();
        }

        /// <summary>
        /// Constructor for last button on the toolbar
        /// </summary>
        /// <param name="ico"></param>
        /// <param name="isLast"></param>
        public InfoToolbarButton(Icon ico, bool isLast)
            : base()
        {
            if (ico != null)
            {
                mIcon = new Icon(ico, BUTTON_ICON_SIZE, BUTTON_ICON_SIZE);
            }

            ICcolorManagerImplementation colorManager = new ICcolorManagerImplementation();
            colorManager.SetICColors();
            mPanelDisplayTopColor = System.Drawing.Color.FromArgb(colorManager.GetColors.TopColor.R, colorManager.GetColors.TopColor.G, colorManager.GetColors.TopColor.B);
            mPanelDisplayBottomColor = System.Drawing.Color.FromArgb(colorManager.GetColors.BottomColor.R, colorManager.GetColors.BottomColor.G, colorManager.GetColors.BottomColor.B);

            // Only this constructor can set the flag; doPaint then narrows the drawn rectangle by
            // one pixel.
            mIsLastButton = isLast ;

            InitToolbarButton();
        }

        private void InitToolbarButton()
        {
            // The layout properties are applied inside one suspended layout pass. The size is
            // fixed at BUTTON_WIDTH by the toolbar height.
            this.SuspendLayout();

            this.Padding = new Padding(0);
            this.BackColor = Color.Transparent;
            this.Size = new System.Drawing.Size(BUTTON_WIDTH, BUTTON_HEIGHT);
            this.Margin = new Padding(0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Public events
        // public events
        private event EventHandler<InfoToolbarItemClickedEventArgs> mItemClicked;
        public event EventHandler<InfoToolbarItemClickedEventArgs> ItemClicked
        {
            add
            {
                mItemClicked += value;
            }
            remove
            {
                mItemClicked -= value;
            }
        }
        #endregion

        #region Public properties
        public bool PanelDisplayActive
        {
            get
            {
                return mPanelDisplayActive;
            }

            set
            {
                // Turning panel display on forces the PanelDisplay look and turning it off forces
                // Normal. Refresh then repaints at once.
                mPanelDisplayActive = value;
                if (mPanelDisplayActive)
                {
                    mBtnState = ButtonState.PanelDisplay;
                }
                else
                    mBtnState = ButtonState.Normal;

                this.Refresh();
            }
        }

        #endregion

        #region Private (override) functions


        protected override void OnPaint(PaintEventArgs pevent)
        {
            doPaint(pevent.Graphics);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            // The current state is saved before switching to hover so that mouse-up can restore
            // it.
            if (!mPanelDisplayActive)
            {
                mPrevBtnState = mBtnState;
                mBtnState = ButtonState.MouseHover;
            }
            base.OnMouseHover(e);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (!mPanelDisplayActive)
            {
                mPrevBtnState = mBtnState;
                mBtnState = ButtonState.MousePushed;
                
            }
            
            base.OnMouseDown(mevent);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!mPanelDisplayActive)
            {
                mPrevBtnState = mBtnState;
                mBtnState = ButtonState.MouseHover;
                
            }
            
            base.OnMouseEnter(e);
            this.Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (!mPanelDisplayActive)
            {
                // Leaving resets to Normal without touching mPrevBtnState; Invalidate queues the
                // repaint.
                mBtnState = ButtonState.Normal;
                
            }
            
            base.OnMouseLeave(e);
            this.Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Restores whatever state was saved last, even while panel display is active.
            mBtnState = mPrevBtnState;
            
            base.OnMouseUp(mevent);
        }

        /// <summary>
        /// Override for CLick event to communicate the selected command to the commands
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            // Outside panel display, the click records the pushed state first. ItemClicked is
            // raised before the base click handling.
            if(!mPanelDisplayActive)
            {
                mPrevBtnState = mBtnState;
                mBtnState = ButtonState.MousePushed;
            }
            
            //create the info to send
            if (mItemClicked != null)
            {
                mItemClicked.Invoke(this, new InfoToolbarItemClickedEventArgs(e));
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// Performs the button drawing
        /// </summary>
        /// <param name="g"></param>
        private void doPaint(Graphics g)
        {
            //Questionable hack to fill the unpainted area with gray
            g.Clear(SystemColors.MenuBar);

            // Pixels run from 0 to Width−1, so a right edge at x = Width falls outside the
            // control. With Width 24, the outline's right side is only visible for the last
            // button, whose rectangle ends at 23. Height−1 keeps the bottom edge visible.
            Rectangle rc = new Rectangle(0, 0, this.Width, this.Height - 1);
            if (mIsLastButton)
            {
                rc.Width -= 1;
            }
            
            LinearGradientBrush gradientBrush = new LinearGradientBrush(rc, mTopBackColor, mBottomBackColor, LinearGradientMode.Vertical);
            // Bell-shaped blend peaking at 95% of the vertical span. Hover and the other states
            // below reset it to 0.25, moving the peak toward the top.
            gradientBrush.SetSigmaBellShape(0.95f);

            
            Pen p;
            GraphicsPath myPath, myPath2;

            Rectangle rc2 = rc;
            // The one-pixel inset path is used only for the hover highlight ring inside the
            // outline.
            rc2.Inflate(-1, -1);
            myPath = new GraphicsPath();
            myPath.AddRectangle(rc);

            myPath2 = new GraphicsPath();
            myPath2.AddRectangle(rc2);


            // The icon is centered in the base 24-pixel width, not in this.Width, so (24−16)/2 =
            // 4. On wider subclasses it stays over the left part.
            int xPos = (BUTTON_WIDTH - BUTTON_ICON_SIZE) / 2;
            int yPos = (BUTTON_HEIGHT - BUTTON_ICON_SIZE) / 2;
            switch (mBtnState)
            {
                // The highlight is drawn on the inset path first, then the same pen is recolored
                // and narrowed for the outer outline.
                case ButtonState.MouseHover:
                    gradientBrush.SetSigmaBellShape(0.25f);
                    g.FillPath(gradientBrush, myPath);

                    p = new Pen(mHighlightColor, BUTTON_HILIT_PEN_WIDTH);
                    p.LineJoin = LineJoin.Bevel;
                    g.DrawPath(p, myPath2);

                    p.Color = mOutlineColor;
                    p.Width = BUTTON_BORDER_PEN_WIDTH;
                    g.DrawPath(p, myPath);
                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                        break;

                case ButtonState.MousePushed:
                    // The pushed look swaps the gradient colors so the darker gray is on top.
                    gradientBrush = new LinearGradientBrush(rc, mBottomBackColor, mTopBackColor, LinearGradientMode.Vertical);
                    gradientBrush.SetSigmaBellShape(0.25f);

                    g.FillPath(gradientBrush, myPath);

                    p = new Pen(mOutlineColor, BUTTON_BORDER_PEN_WIDTH);
                    p.LineJoin = LineJoin.Round;
                    g.DrawPath(p, myPath);

                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;
                case ButtonState.PanelDisplay:
                    // The panel-display look uses the color-manager colors read in the
                    // constructor.
                    gradientBrush = new LinearGradientBrush(rc, mPanelDisplayTopColor, mPanelDisplayBottomColor, LinearGradientMode.Vertical);
                    gradientBrush.SetSigmaBellShape(0.25f);

                    g.FillPath(gradientBrush, myPath);

                    p = new Pen(mOutlineColor, BUTTON_BORDER_PEN_WIDTH);
                    p.LineJoin = LineJoin.Round;
                    g.DrawPath(p, myPath);

                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;
                default:
                    g.FillPath(gradientBrush, myPath);

                    p = new Pen(mOutlineColor, BUTTON_BORDER_PEN_WIDTH);
                    p.LineJoin = LineJoin.Round;
                    g.DrawPath(p, myPath);

                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;
            }

            // Every switch branch, including default, assigns p, so it is always set here.
            p.Dispose();
            gradientBrush.Dispose();
            myPath2.Dispose();
            myPath.Dispose();
           
        }

        /// <summary>
        /// The base button has no size-dependent geometry. InfoToolbarButtonEx overrides this to
        /// place its arrow.
        /// </summary>
        internal virtual void ResetSize()
        {
            //do nothing for regular button:
        }

        private GraphicsPath Convert2RoundedCorner(Rectangle rc, int cornerRadius, bool topCorners)
        {
            // With topCorners, the two-argument version builds the path. Otherwise this builds
            // rounded top-right and bottom-right corners with square left ones, and the path has
            // no left edge, so fills close it implicitly. It falls back to a plain rectangle when
            // the radius exceeds half the height or width. With integer halves, radius 3 fits a
            // height of 7 (7/2 = 3) but not 5.
            if (topCorners)
            {
                return Convert2RoundedCorner(rc, cornerRadius);
            }

            int diameter = 2 * cornerRadius;
            GraphicsPath path = new GraphicsPath();
            Rectangle rcArc = new Rectangle(rc.Location, new Size(diameter, diameter));

            if (cornerRadius > (rc.Height / 2) || cornerRadius > (rc.Width / 2))
            {
                path.AddRectangle(rc);
                return path;
            }

            path.AddLine(new Point(rc.Left, rc.Top), new Point(rc.Right - cornerRadius, rc.Top));

            // top-right arc
            rcArc.Location = new Point(rc.Right - diameter, rc.Top);
            path.AddArc(rcArc, 270, 90);

            // right line
            path.AddLine(new Point(rc.Right, rc.Top + cornerRadius), new Point(rc.Right, rc.Bottom - cornerRadius));

            // bottom-right arc
            rcArc.Location = new Point(rc.Right - diameter, rc.Bottom - diameter);
            path.AddArc(rcArc, 0, 90);

            // bottom line
            path.AddLine(new Point(rc.Right - cornerRadius, rc.Bottom), new Point(rc.Left, rc.Bottom));

            return path;
        }

        /// <summary>
        /// Creates a path object for a LX shaped button
        /// </summary>
        /// <param name="rc"></param>
        /// <param name="cornerRadius"></param>
        /// <returns></returns>
        protected GraphicsPath Convert2RoundedCorner(Rectangle rc, int cornerRadius)
        {
            int diameter = 2 * cornerRadius;

            // Returns null rather than a rectangle when the radius is too large, so callers must
            // check. Otherwise it gives rounded top corners and square bottom ones.
            if (cornerRadius > (rc.Height / 2) || cornerRadius > (rc.Width / 2))
            {
                return null;
            }

            GraphicsPath path = new GraphicsPath();
            Rectangle rcArc = new Rectangle(rc.Location, new Size(diameter, diameter));

            // top-left arc
            path.AddArc(rcArc, 180, 90);

            // top edge of left rect
            path.AddLine(new Point(rc.Left + cornerRadius, rc.Top), new Point(rc.Right - cornerRadius, rc.Top));

            // top-right arc
            rcArc.Location = new Point(rc.Right - diameter, rc.Top);
            path.AddArc(rcArc, 270, 90);

            // right line
            path.AddLine(new Point(rc.Right, rc.Top + cornerRadius), new Point(rc.Right, rc.Bottom));

            // bottom edge of left rect
            path.AddLine(new Point(rc.Right, rc.Bottom), new Point(rc.Left, rc.Bottom));

            // left line
            path.AddLine(new Point(rc.Left, rc.Bottom), new Point(rc.Left, rc.Top + cornerRadius));

            return path;
        }

       

        /// <summary>
        /// The setter does not repaint; the change shows at the next paint.
        /// </summary>
        public bool IsLastButton
        {
            get { return mIsLastButton; }
            set { mIsLastButton = value; }
        }
        #endregion

    }
}
