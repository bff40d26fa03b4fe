/*
 * Provides the base owner-drawn WinForms control for InfoCenter elements, holding shared
 * appearance settings and icon-slot geometry. The constructor runs Init, which calls the virtual
 * PrepareProperty and then ResetFontAndSize, and subclasses override these to set defaults and
 * size. Because both run from the base constructor, subclass field initializers have run by then
 * but subclass constructor bodies have not. Painting goes from OnPaint to the virtual DoPaint.
 * GetClientRegion and GetClientPath describe the top-rounded outline, and PaintDrag draws drop
 * markers according to DragDropState.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
#endregion

namespace Autodesk.InfoCenter
{
    class ElementCtrl : System.Windows.Forms.Control
    {
        #region member variables
        /// <summary>
        /// These are static defaults shared by every element. ResetFontAndSize reads the title font
        /// and margin heights each time it runs, so changes affect later resizes of any element.
        /// </summary>
        public static int DefaultMarginHeight = 10;
        public static int DefaultTitleFontHeight = 10;
        public static int DefaultCornerRadius = 3;
        public static Color DefaultBackColor1 = SystemColors.ActiveCaption;
        public static Color DefaultBackColor2 = SystemColors.GradientActiveCaption;
        public static Color DefaultOutlineColor = SystemColors.ControlDarkDark;
        public static double Opaque = 1.0;
        /// <summary>
        /// Holds the intended width. SetWidth updates both this and Width, but ResetFontAndSize
        /// changes Width without touching this field.
        /// </summary>
        protected int mWidth = InfoToolbar.INFO_TOOLBAR_WIDTH;
        public int StandardWidth{ get{return mWidth;} set{mWidth = value; }}
        private int mRoundCornerRadius;
        public int RoundCornerRadius{ get{return mRoundCornerRadius;} set{mRoundCornerRadius = value;}}
        private int mFadeInTime;
        public int FadeInTime{get { return mFadeInTime; } set { mFadeInTime = value; }}
        private int mFadeOutTime;
        public int FadeOutTime { get { return mFadeOutTime; } set { mFadeOutTime = value; } }
        private Color mOutlineColor;
        public Color OutlineColor{get { return mOutlineColor; } set { mOutlineColor = value; }}
        private Color mBkColor1;
        public Color BackColor1 { get { return mBkColor1; } set { mBkColor1 = value; } }
        private Color mBackColor2;
        public Color BackColor2 { get { return mBackColor2; } set { mBackColor2 = value; } }
        private Color mTailColor;
        public Color TailColor { get { return mTailColor; } set { mTailColor = value; } }
        private int mElementMargin;
        public int ElementMargin { get { return mElementMargin; } set { mElementMargin = value; } }
        protected int mIconSize = 16;
        public virtual int IconSize 
        { 
            get 
            {
                // Clamps the icon to the control height. With Height 12, the 16-pixel default
                // reports 12, so every icon rect below stays inside the control.
                if (mIconSize > Height)
                    return Height;
                return mIconSize;
            } 
            set { mIconSize = value; } 
        }
        private Icon mBegIcon;
        public Icon BeginIcon { get { return mBegIcon; } set { mBegIcon = value; } }
        private Icon mEndIcon;
        public Icon EndIcon { get { return mEndIcon; } set { mEndIcon = value; } }
        /// <summary>
        /// Returns the right-most icon slot: a gap of a third of IconSize from the right edge,
        /// centred vertically. With Width 200 and IconSize 16, the gap is 5 and the rect starts at
        /// x 179.
        /// </summary>
        public virtual Rectangle GetTailRect()
        {
            int iSpace = IconSize / 3;
            return new Rectangle(Width - iSpace - IconSize, (Height - IconSize) / 2, IconSize, IconSize);
        }
        public virtual Rectangle GetNextRect()
        {
            int iSpace = IconSize / 3;
            // Places the slot one icon plus one gap further left. For Width 200 and IconSize 16
            // this is x 158, ending 5 pixels before the tail slot at 179.
            return new Rectangle(Width - 2 * iSpace - 2 * IconSize, (Height - IconSize) / 2, IconSize, IconSize);
        }
        public virtual Rectangle GetPreviousRect()
        {
            int iSpace = IconSize / 3;
            int iOffset = Width - 2 * iSpace - 2 * IconSize;
            // Sits directly left of the next slot with no gap: x 142 in the same example, ending
            // exactly at 158.
            return new Rectangle(iOffset - IconSize, (Height - IconSize) / 2, IconSize, IconSize);
        }
        private DragDropState mDragDropState = DragDropState.NoneBusiness;
        public DragDropState DragDropState
        {
            get
            {
                return mDragDropState;
            }
            set
            {
                mDragDropState = value;
            }
        }
        /// <summary>
        /// Unlike the property setter, this also invalidates, so the drag marker is repainted.
        /// </summary>
        public void SetDragDropState(DragDropState ddState)
        {
            this.DragDropState = ddState;
            Invalidate();
        }
        #endregion

        #region member functions
        public ElementCtrl()
        {
            Init();
        }
        
        public virtual void SetWidth(int iWidth)
        {
            // Both the stored and the actual width change. The clipping region depends on Width,
            // so it is rebuilt, but only for rounded elements.
            mWidth = iWidth;
            Width = iWidth;
            if (RoundCornerRadius != 0)
                Region = GetClientRegion();
        }
        public virtual void ResetFontAndSize()
        {
            // A menu font taller than the threshold selects the wide layout and scales the height
            // by 1.25. With the default 10 + 10, the height becomes 25 instead of 20.
            if (SystemFonts.MenuFont.Height > WindowsMsgFlag.BigMenuFontHeight) {
                Width = InfoToolbar.INFO_TOOLBAR_WIDTH_BGFT;
                Height = (int)((ElementCtrl.DefaultTitleFontHeight + ElementCtrl.DefaultMarginHeight)*1.25);
            }
            else {
                Width = InfoToolbar.INFO_TOOLBAR_WIDTH;
                Height = ElementCtrl.DefaultTitleFontHeight + ElementCtrl.DefaultMarginHeight;
            }
            // Zero radius leaves Region as it was, so the control keeps its full rectangle.
            if(RoundCornerRadius!=0)
                Region = GetClientRegion();
        }
        public void Init()
        {
            // Order matters: PrepareProperty sets RoundCornerRadius, which ResetFontAndSize checks
            // before building the region.
            PrepareProperty();
            ResetFontAndSize();
        }
        public virtual void PrepareProperty()
        {
            ElementMargin = 3;
            RoundCornerRadius = ElementCtrl.DefaultCornerRadius;
            FadeInTime = 0;
            FadeOutTime = 0;
            Cursor = System.Windows.Forms.Cursors.Hand;
            this.AllowDrop = true;

            // OnPaint draws the whole surface through DoPaint. Double buffering with all painting
            // in WM_PAINT keeps the background erase and the drawing in one buffered pass.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }
        public virtual Region GetClientRegion()
        {
            // Rounds only the top corners by uniting the rounded rectangle with a plain rectangle
            // that covers the lower half. Null means no clipping, either because the radius is 0
            // or because the helper returned none.
            if (RoundCornerRadius == 0) return null;          
            Region region = RegionWorker.GetRoundedRectRgn(new Rectangle(0, 0, Width + 1, Height), RoundCornerRadius);

            if (region == null) return null;
            
            Region rgn2 = new Region(new Rectangle(0, Height/2, Width, Height));
            region.Union(rgn2);
            return region;
        }
        public virtual System.Drawing.Drawing2D.GraphicsPath GetClientPath()
        {
            if (RoundCornerRadius == 0)
                return null;

            // Inclusive bounds keep the outline inside the last pixel row and column. The path
            // runs as a top-left arc from 180 degrees, the top edge, a top-right arc from 270
            // degrees, then straight right, bottom and left edges.
            System.Drawing.Rectangle rectFull = new Rectangle(0, 0, Width - 1, Height -1);
            int nDiameter = 4 * RoundCornerRadius;
            Rectangle rectArc = new Rectangle(rectFull.Location, new Size(nDiameter, nDiameter));
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            if (nDiameter == 0)
            {
                path.AddRectangle(rectFull);
                return path;
            }
            path.AddArc(rectArc, 180, 90);
            path.AddLine(new Point(rectFull.Left + RoundCornerRadius, rectFull.Top), new Point(rectFull.Right - RoundCornerRadius, rectFull.Top));
            rectArc.X = rectFull.Right - nDiameter;
            path.AddArc(rectArc, 270, 90);
            path.AddLine(new Point(rectFull.Right, rectFull.Top + RoundCornerRadius), new Point(rectFull.Right, rectFull.Bottom));
            path.AddLine(new Point(rectFull.Right, rectFull.Bottom), new Point(rectFull.Left, rectFull.Bottom));
            path.AddLine(new Point(rectFull.Left, rectFull.Bottom), new Point(rectFull.Left, rectFull.Top + RoundCornerRadius));
            return path;
        }
        public virtual void PaintTail(Graphics g, Rectangle rc)
        {
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            DoPaint(e.Graphics);
        }
        /// <summary>
        /// The default draws nothing; subclasses override this to paint the whole element.
        /// </summary>
        public virtual void DoPaint(Graphics g)
        {
        }
        public void PaintDrag(Graphics g)
        {
            // draw dash line
            int spaceIconWidth = 3;
            Pen dashLinePen = new Pen(Color.Black);
            dashLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Brush brush = new SolidBrush(Color.Black);
            // Draging fills a bar 3 pixels thick across the top, with ends flared to 9 pixels, and
            // draws a dotted line down the left side, along the bottom and up the right side.
            // BeforeTheDraging draws only a 3-pixel dotted bracket at the bottom edge. Any other
            // state draws nothing.
            switch (this.DragDropState)
            {
                case DragDropState.Draging:
                    // draw arrow
                    Point[] pts = new Point[8];
                    pts[0] = new Point(0, 0);
                    pts[1] = new Point(spaceIconWidth, spaceIconWidth);
                    pts[2] = new Point(Size.Width - spaceIconWidth, spaceIconWidth);
                    pts[3] = new Point(Size.Width, 0);
                    pts[4] = new Point(Size.Width, 3 * spaceIconWidth);
                    pts[5] = new Point(Size.Width - spaceIconWidth, 2 * spaceIconWidth);
                    pts[6] = new Point(spaceIconWidth, 2 * spaceIconWidth);
                    pts[7] = new Point(0, 3 * spaceIconWidth);
                    g.FillPolygon(brush, pts);

                    pts = new Point[4];
                    pts[0] = new Point(0, 0);
                    pts[1] = new Point(0, Size.Height - spaceIconWidth);
                    pts[2] = new Point(Size.Width - 1, Size.Height - spaceIconWidth);
                    pts[3] = new Point(Size.Width - 1, 0);
                    g.DrawLines(dashLinePen, pts);
                    break;
                case DragDropState.BeforeTheDraging:
                    pts = new Point[4];
                    pts[0] = new Point(0, Size.Height);
                    pts[1] = new Point(0, Size.Height - spaceIconWidth);
                    pts[2] = new Point(Size.Width - 1, Size.Height - spaceIconWidth);
                    pts[3] = new Point(Size.Width - 1, Size.Height);
                    g.DrawLines(dashLinePen, pts);
                    break;
                default:
                    break;
            }
            dashLinePen.Dispose();
            brush.Dispose();
        }
#endregion
    }
}
