/*
 * A wider variant of the toolbar button with a drop-down look: it keeps the base button's gradient
 * and icon on the left, then draws a vertical separator and a small filled down-arrow to the
 * right. State tracking, the click event and the colors come from InfoToolbarButton, and only
 * painting, sizing and arrow geometry are replaced. DrawFullBorder chooses between an outline on
 * all four sides and one with the left side open. ResetSize builds the arrow points, and the
 * constructor runs it before any paint can use them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Media;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Info search button which inherits from the InfoToolbarButton Button
    /// This is an extension of that button with a changing look.
    /// </summary>
    class InfoToolbarButtonEx : InfoToolbarButton
    {
        #region Private Variables
                
        /// <summary>
        /// The separator's x position: 24 + 1 = 25. The arrow points are measured from it.
        /// </summary>
        internal int BUTTON_ARROW_START = InfoToolbarButton.BUTTON_WIDTH + 1;
        int BUTTON_ARROW_BUFFER = 2;
        int BUTTON_ARROW_WIDTH = 5;
        /// <summary>
        /// The three triangle vertices, created and positioned by ResetSize and filled in doPaint.
        /// </summary>
        Point[] mDownArrow;

        bool mDrawFullBorder;
        #endregion

        /// <summary>
        /// C'tor
        /// </summary>
        /// <param name="ico"></param>
        public InfoToolbarButtonEx(Icon ico)
            : base(ico)
        {
            // Instance field initializers run before the base constructor, so the arrow constants
            // are already set here. The base constructor sized the control at 24 wide, and this
            // class's InitToolbarButton widens it.
            ResetSize();
            InitToolbarButton();
          
        }

        private void InitToolbarButton()
        {
            this.SuspendLayout();

            this.Padding = new Padding(0);
            this.BackColor = Color.Transparent;
            // The width adds the arrow and a buffer on each side: 24 + 5 + 2×2 = 33.
            this.Size = new System.Drawing.Size(BUTTON_WIDTH + BUTTON_ARROW_WIDTH + BUTTON_ARROW_BUFFER*2, BUTTON_HEIGHT);
            this.Margin = new Padding(0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Private functions

        protected override void OnPaint(PaintEventArgs pevent)
        {
            doPaint(pevent.Graphics);
        }

        private void doPaint(Graphics g)
        {
            g.Clear(SystemColors.MenuBar);

            Rectangle rc = new Rectangle(0, 0, this.Width, this.Height-1);

            Pen p = new Pen(mOutlineColor, BUTTON_BORDER_PEN_WIDTH);
            p.LineJoin = LineJoin.Round;

            LinearGradientBrush gradientBrush = new LinearGradientBrush(rc, mTopBackColor, mBottomBackColor, LinearGradientMode.Vertical);
            gradientBrush.SetSigmaBellShape(0.95f);
            SolidBrush sb;

            Rectangle rc2 = rc;
            // With a full border, the highlight ring is inset on all sides. Otherwise it keeps the
            // left edge, starts one pixel lower and is one narrower and two shorter. For a 33-wide
            // rectangle, that gives x 0, width 32.
            if (mDrawFullBorder)
            {
                rc2.Inflate(-1, -1);
            }
            else
            {
                rc2 = new Rectangle(rc.Left, rc.Top + 1, rc.Width - 1, rc.Height - 2);
            }
            GraphicsPath myPath, myPath2;

            // create two paths: rectangle and inset rectangle:

            myPath = new GraphicsPath();
            myPath.AddRectangle(rc);

            myPath2 = new GraphicsPath();
            myPath2.AddRectangle(rc2);
                       
            int xPos = (BUTTON_WIDTH - BUTTON_ICON_SIZE) / 2;
            int yPos = (BUTTON_HEIGHT - BUTTON_ICON_SIZE) / 2;
            switch (mBtnState)
            {
                // The highlight is drawn, then the pen is reset to outline color and width because
                // the border below reuses it.
                case ButtonState.MouseHover:
                    gradientBrush.SetSigmaBellShape(0.25f);
                    g.FillPath(gradientBrush, myPath);

                    p.Color = mHighlightColor;
                    p.Width = BUTTON_HILIT_PEN_WIDTH;
                    g.DrawPath(p, myPath2);

                    p.Color = mOutlineColor;
                    p.Width = BUTTON_BORDER_PEN_WIDTH;
                    p.LineJoin = LineJoin.Round;
                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;

                // No branch draws the outline here; after the switch, p draws it with the outline
                // color in every state.
                case ButtonState.MousePushed:
                    gradientBrush = new LinearGradientBrush(rc, mBottomBackColor, mTopBackColor, LinearGradientMode.Vertical);
                    gradientBrush.SetSigmaBellShape(0.25f);

                    g.FillPath(gradientBrush, myPath);
                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;
                case ButtonState.PanelDisplay:
                    gradientBrush = new LinearGradientBrush(rc, mPanelDisplayTopColor, mPanelDisplayBottomColor, LinearGradientMode.Vertical);
                    gradientBrush.SetSigmaBellShape(0.25f);

                    g.FillPath(gradientBrush, myPath);
                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;
                default:
                    g.FillPath(gradientBrush, myPath);
                    if (mIcon != null)
                    {
                        g.DrawIcon(mIcon, xPos, yPos);
                    }
                    break;
            }
            //draw the outline around the button
            if (mDrawFullBorder)
            {
                g.DrawPath(p, myPath);
            }
            else
            {
                g.DrawLine(p, new Point(rc.Left, rc.Top), new Point(rc.Right, rc.Top));
                g.DrawLine(p, new Point(rc.Right, rc.Top), new Point(rc.Right, rc.Bottom));
                g.DrawLine(p, new Point(rc.Left, rc.Bottom), new Point(rc.Right, rc.Bottom));
            }

            //draw the separator
            g.DrawLine(p, new Point(BUTTON_ARROW_START, 1), new Point(BUTTON_ARROW_START, this.Height-1));

            //draw the arrow: (5 wide, 4 tall)
            sb = new SolidBrush(SystemColors.ControlDarkDark);
            // Filled with ControlDarkDark at the points ResetSize computed.
            g.FillPolygon(sb, mDownArrow);

            myPath2.Dispose();
            myPath.Dispose();
            p.Dispose();
            sb.Dispose();
            gradientBrush.Dispose();
        }

        private GraphicsPath Convert2RoundedCorner(Rectangle rc, int cornerRadius, bool topCorners)
        {
            // This private variant builds rounded top-left and bottom-left corners with a square
            // right side. The segment from the top-right to the bottom-right corner comes from
            // AddLine joining consecutive path points. The two-argument call resolves to the base
            // class's protected method.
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

            // top-left arc
            path.AddArc(rcArc, 180, 90);

            // top edge of left rect
            path.AddLine(new Point(rc.Left + cornerRadius, rc.Top), new Point(rc.Right, rc.Top));

            // right line
            path.AddLine(new Point(rc.Right, rc.Bottom), new Point(rc.Left + cornerRadius, rc.Bottom));

            // bottom-left arc
            rcArc.Location = new Point(rc.Left, rc.Bottom - diameter);
            path.AddArc(rcArc, 90, 90);

            // left line
            path.AddLine(new Point(rc.Left, rc.Bottom - cornerRadius), new Point(rc.Left, rc.Top + cornerRadius));

            return path;
        }
        #endregion


        internal override void ResetSize()
        {
            // The array is created only once; later calls just move its points.
            if (mDownArrow == null)
            {
                mDownArrow = new Point[] { new Point(), new Point(), new Point() };
            }
            
            // The top edge runs from 25 + 2 = 27 to 27 + 5 = 32 at BUTTON_HEIGHT/2 − 1. The apex
            // is at x 27 + 5/2 = 29, three pixels lower.
            mDownArrow[0].X = BUTTON_ARROW_START + BUTTON_ARROW_BUFFER;
            mDownArrow[0].Y = BUTTON_HEIGHT / 2 - 1;

            mDownArrow[1].X = BUTTON_ARROW_START + BUTTON_ARROW_BUFFER + BUTTON_ARROW_WIDTH;
            mDownArrow[1].Y = BUTTON_HEIGHT / 2 - 1;

            mDownArrow[2].X = BUTTON_ARROW_START + BUTTON_ARROW_BUFFER + (BUTTON_ARROW_WIDTH / 2);
            mDownArrow[2].Y = BUTTON_HEIGHT / 2 + 2;

        }

        internal bool DrawFullBorder
        {
            get { return mDrawFullBorder; }
            set 
            { 
                mDrawFullBorder = value;
                // Update only paints areas that are already invalidated, so the new border appears
                // with the next repaint that covers the control.
                this.Update();
            }
        }

    }
}
