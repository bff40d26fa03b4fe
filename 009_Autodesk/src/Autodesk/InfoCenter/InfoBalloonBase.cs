using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// A balloon window under the toolbar: a tab around the toolbar button it belongs to and the
    /// message body below. It stays for its display time, then fades out (when fading is on) and
    /// closes.
    /// </summary>
    public class InfoBalloonBase : Form
    {
        private const int FadeSteps = 10;

        protected int mDisplayDuration;
        protected float mOpacity;
        protected bool mEnableFading;
        protected Rectangle mTabRect = Rectangle.Empty;
        private Timer mTimer;
        private int mFadeStep;

        public InfoBalloonBase(int displayDuration, float opacity, bool enableFading)
        {
            mDisplayDuration = displayDuration;
            mOpacity = opacity;
            mEnableFading = enableFading;

            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = SystemColors.Info;
            Width = MaxWidth;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected int MaxWidth
        {
            get { return InfoToolbar.INFO_TOOLBAR_WIDTH_MAX; }
        }

        /// <summary>
        /// The tab around the toolbar button, in the balloon's coordinates; empty when there is
        /// none.
        /// </summary>
        protected Rectangle TabRect
        {
            get { return mTabRect; }
        }

        protected virtual Size MeasureSize()
        {
            return Size;
        }

        /// <summary>
        /// Sizes the window to its content and cuts it to the tab and body shape.
        /// </summary>
        protected void AutoResizeWindow()
        {
            Size = MeasureSize();
            Region shape = new Region(new Rectangle(0, mTabRect.Height, Width, Height - mTabRect.Height));
            if (!mTabRect.IsEmpty) shape.Union(mTabRect);
            Region = shape;
            Invalidate();
        }

        public void ShowMe()
        {
            AutoResizeWindow();
            Opacity = mOpacity;
            Show();
            mFadeStep = 0;
            mTimer = new Timer();
            mTimer.Interval = Math.Max(1, mDisplayDuration) * 1000;
            mTimer.Tick += new EventHandler(OnTimer);
            mTimer.Start();
        }

        private void OnTimer(object sender, EventArgs e)
        {
            if (mEnableFading && mFadeStep < FadeSteps)
            {
                mTimer.Interval = 50;
                mFadeStep++;
                Opacity = mOpacity * (FadeSteps - mFadeStep) / FadeSteps;
                return;
            }
            StopTimer();
            OnDisplayTimeUp();
        }

        /// <summary>
        /// The display time is over.
        /// </summary>
        protected virtual void OnDisplayTimeUp()
        {
            CloseNow();
        }

        /// <summary>
        /// Closes at once, without fading.
        /// </summary>
        public void CloseNow()
        {
            StopTimer();
            Close();
        }

        private void StopTimer()
        {
            if (mTimer == null) return;
            mTimer.Stop();
            mTimer.Dispose();
            mTimer = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(SystemColors.ControlDarkDark))
            {
                e.Graphics.DrawRectangle(pen, 0, mTabRect.Height, Width - 1, Height - mTabRect.Height - 1);
                if (!mTabRect.IsEmpty)
                    e.Graphics.DrawRectangle(pen, mTabRect.X, 0, mTabRect.Width - 1, mTabRect.Height);
            }
        }
    }
}
