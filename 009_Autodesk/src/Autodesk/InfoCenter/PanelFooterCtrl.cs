/*
 * Draws the InfoCenter panel footer: three GradientBackButton children (settings, send feedback,
 * close) placed side by side. PrepareProperty, reached through the ElementCtrl constructor,
 * creates the buttons with localized texts and tooltips and adds them to Controls.
 * ResetFontAndSize and SetWidth then refit the button fonts, recompute the button bounds and
 * replace the clipping region. Unlike the base element, it rounds the bottom corners and squares
 * the top ones. Click handlers are attached through the three Clicked properties, which read and
 * write each button's mClicked field.
 */
#region Using Directives

using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Data;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
#endregion

namespace Autodesk.InfoCenter
{
    class PanelFooterCtrl : ElementCtrl
    {
        private GradientBackButton mSettingsButton;
        public GradientBackButton SettingsButton{ get{ return mSettingsButton; } }
        private GradientBackButton mSendFeedBackButton;
        public GradientBackButton SendFeedBackButton 
        { 
            get 
            {
                return mSendFeedBackButton; 
            } 
        }
        private GradientBackButton mCloseButton;
        public GradientBackButton CloseButton
        { 
            get 
            {
                return mCloseButton;
            }
        }
        /// <summary>
        /// Reads and writes the button's handler field directly, so the button must already exist;
        /// PrepareProperty creates it during construction.
        /// </summary>
        public GradientBackButton.ClickedEventHandler CloseClicked
        {
            get
            {
                return mCloseButton.mClicked;
            }
            set
            {
                mCloseButton.mClicked = value;
            }
        }
        public GradientBackButton.ClickedEventHandler SettingsClicked
        { 
            get
            {
                return mSettingsButton.mClicked;
            }
            set
            {
                mSettingsButton.mClicked = value;
            }
        }
        public GradientBackButton.ClickedEventHandler SendFeedBackClicked
        {
            get 
            {
                return mSendFeedBackButton.mClicked;
            }
            set 
            {
                mSendFeedBackButton.mClicked = value;
            }
        }
        private ToolTip mToolTip;
        public InfoPalette mPalette;
        static private Color DefaultPanelFooterBackColor1 = SystemColors.ActiveCaption;
        static private Color DefaultPanelFooterBackColor2 = SystemColors.GradientActiveCaption;
        static private Color DefaultPanelFooterOutlineColor = SystemColors.ControlDarkDark;
        static private int DefaultPanelFooterCornerRadius = 3;

        /// <summary>
        /// Skips the base implementation. It resizes, lays the buttons out from the new width, lets
        /// each child button refit its font, then disposes the old Region and installs a new one.
        /// </summary>
        public override void SetWidth(int iWidth)
        { 
            Width = iWidth;
            mWidth = iWidth;
            AdjustButtonLocation();
            for (int i = 0; i < Controls.Count; i++)
            {
                GradientBackButton gb = Controls[i] as GradientBackButton;
                if (gb != null)
                    gb.ResetFontAndSize();
            }
            if(Region != null)
                Region.Dispose();
            // The region is rebuilt even when RoundCornerRadius is 0, because this class's
            // GetClientRegion has no zero-radius check.
            Region = GetClientRegion();
        }
        public override void ResetFontAndSize()
        {
            // The base sets Width and Height from the menu font. The footer then grows by 11
            // pixels (20 becomes 31), so each button gets 31 - 2*3 = 25 pixels of height.
            base.ResetFontAndSize();
            Height += 11;
            // Relies on the buttons already existing, which Init guarantees by running
            // PrepareProperty first.
            AdjustButtonLocation(); 
            mSettingsButton.ResetFontAndSize();
            mSendFeedBackButton.ResetFontAndSize();
            // Each button sizes its own font first. The pairs are then passed to AdjustToSameFont
            // with the settings button in both calls, so all three buttons are covered.
            GradientBackButton.AdjustToSameFont(mSettingsButton, mSendFeedBackButton);
            mCloseButton.ResetFontAndSize();
            GradientBackButton.AdjustToSameFont(mSettingsButton, mCloseButton);
            if(Region != null)
                Region.Dispose();
            Region = GetClientRegion();
        }

        public override void PrepareProperty()
        {
            // The base call must come first: it sets ElementMargin and the control styles, and its
            // radius is then replaced with the footer's own default.
            base.PrepareProperty();
            RoundCornerRadius = DefaultPanelFooterCornerRadius;
            mToolTip = new ToolTip();
            BackColor1 = DefaultPanelFooterBackColor1;
            BackColor2 = DefaultPanelFooterBackColor2;
            OutlineColor = DefaultPanelFooterOutlineColor;
            mSettingsButton = new GradientBackButton();
            mSendFeedBackButton = new GradientBackButton();
            mCloseButton = new GradientBackButton();

            string strSettings = LocalResources.GetString("STR_SETTINGS");
            string strSendFeedback = LocalResources.GetString("STR_SEND_FEEDBACK");
            string strClose = LocalResources.GetString("STR_CLOSE");
            string strSettingsTip = LocalResources.GetString("STR_SETTINGS_TIP");
            string strSendFeedbackTip = LocalResources.GetString("STR_SEND_FEEDBACK_TIP");
            string strCloseTip = LocalResources.GetString("STR_CLOSE_TIP");

            mSettingsButton.Text = strSettings;
            mSendFeedBackButton.Text = strSendFeedback;
            mCloseButton.Text = strClose;
            mSettingsButton.ResetFontAndSize();
            mSendFeedBackButton.ResetFontAndSize();
            GradientBackButton.AdjustToSameFont(mSettingsButton, mSendFeedBackButton);
            mCloseButton.ResetFontAndSize();
            GradientBackButton.AdjustToSameFont(mSettingsButton, mCloseButton);
            mToolTip.SetToolTip(mSettingsButton, strSettingsTip);
            mToolTip.SetToolTip(mSendFeedBackButton, strSendFeedbackTip);
            mToolTip.SetToolTip(mCloseButton, strCloseTip);
            // Adds all three children in a single layout pass.
            SuspendLayout();
            Controls.Add(mSettingsButton);
            Controls.Add(mSendFeedBackButton);
            Controls.Add(mCloseButton);
            ResumeLayout();
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

        }
        private void AdjustButtonLocation()
        { 
            // Does nothing until all three buttons exist.
            if(mSettingsButton == null || mSendFeedBackButton == null || mCloseButton == null)
                return;
            int margin = ElementMargin * 2;
            int space = ElementMargin;
            // Gives fixed width fractions to settings (8/27) and feedback (4/9); close takes the
            // rest. With Width 200 and margin 3: widths are 59, 88 and 200 - 59 - 88 - 12 - 6 =
            // 35, placed at x 6, 68 and 159. The row ends at 194, leaving the same 6-pixel margin
            // on the right.
            int nWidth1 = 8 * Width / 27;
            int nWidth2 = 4 * Size.Width / 9;
            int nWidth3 = Width - nWidth1 - nWidth2 - 2 * margin - 2 * ElementMargin;
            int nHeight = Height - 2 * space; 
            mSettingsButton.Location = new Point(margin, space);
            mSettingsButton.Size = new Size(nWidth1, nHeight);
            mSendFeedBackButton.Location = new Point(mSettingsButton.Location.X + mSettingsButton.Size.Width + ElementMargin, mSettingsButton.Location.Y);
            mSendFeedBackButton.Size = new Size(nWidth2, nHeight);
            mCloseButton.Location = new Point(mSendFeedBackButton.Location.X + mSendFeedBackButton.Size.Width + ElementMargin, mSendFeedBackButton.Location.Y);
            mCloseButton.Size = new Size(nWidth3, nHeight);
        }

        public override System.Drawing.Region GetClientRegion()
        {
            // Mirrors the base shape: the rounded rectangle is united with the top half, so only
            // the bottom corners stay rounded.
            Region region = RegionWorker.GetRoundedRectRgn(new Rectangle(0, 0, Width + 1, Height), RoundCornerRadius);

            if (region == null) return null;

            Region rgn2 = new Region(new Rectangle(0, 0, Width, Height / 2));
            region.Union(rgn2);
            return region;
        }
        public override System.Drawing.Drawing2D.GraphicsPath GetClientPath()
        {
            if (RoundCornerRadius == 0)
                return null;

            // Traces a bottom-left arc from 90 degrees, the bottom edge, a bottom-right arc from 0
            // degrees, then straight right, top and left edges back down.
            System.Drawing.Rectangle rectFull = new Rectangle(0, 0, Width - 1, Height - 1);
            int nDiameter = 4 * RoundCornerRadius;
            Rectangle rectArc = new Rectangle(0, Height, nDiameter, nDiameter);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            if (nDiameter == 0)
            {
                path.AddRectangle(rectFull);
                return path;
            }
            path.AddArc(rectArc, 90, 90);
            path.AddLine(new Point(rectFull.Left + RoundCornerRadius, rectFull.Bottom), new Point(rectFull.Right - RoundCornerRadius, rectFull.Bottom));
            rectArc.X = rectFull.Right - nDiameter;
            path.AddArc(rectArc, 0, 90);
            path.AddLine(new Point(rectFull.Right, rectFull.Bottom - RoundCornerRadius), new Point(rectFull.Right, rectFull.Top));
            path.AddLine(new Point(rectFull.Right, rectFull.Top), new Point(rectFull.Left, rectFull.Top));
            path.AddLine(new Point(rectFull.Left, rectFull.Top), new Point(rectFull.Left, rectFull.Bottom - RoundCornerRadius));
            return path;
        }

        public override void DoPaint(Graphics g)
        {
            // The region is recomputed on every paint. If it is null, the client rectangle is
            // filled and outlined instead.
            Region region = GetClientRegion();

            LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Width, Height), BackColor1, BackColor2, LinearGradientMode.Horizontal);
            // A sigma bell shape with focus 0.5 puts BackColor2 at the horizontal centre and fades
            // back to BackColor1 at both side edges.
            brush.SetSigmaBellShape(0.5f);
            Pen pen = new Pen(OutlineColor);
            if (region == null)
            {
                g.FillRectangle(brush, ClientRectangle);
                g.DrawRectangle(pen, ClientRectangle);
            }
            else
            {
                g.FillRegion(brush, region);
                g.DrawPath(pen, GetClientPath());
            }
            pen.Dispose();
            brush.Dispose();
        }
    }
}
