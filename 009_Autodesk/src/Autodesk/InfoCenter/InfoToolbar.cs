/*
 * Builds a fixed-height strip made of a query box followed by two icon buttons, sized for the
 * screen DPI, and passes their clicks and focus changes on as toolbar events. Construction reads
 * the DPI into static fields, creates the children and sizes them through ResizeTo. It then lays
 * them out left to right with ResetSize, which Refresh and ResizeTo also call. The static size
 * fields are shared by every instance, so the last toolbar to write them wins. Balloons are queued
 * and shown through the balloon manager for this toolbar, always on the UI thread.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.Windows;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// UI (toolbar) 
    /// </summary>
    public class InfoToolbar : System.Windows.Forms.UserControl
    {
        #region Global variable
        /// <summary>
        /// These are static and shared by all instances. Each construction rewrites the DPI and
        /// height fields, and ResizeTo rewrites INFO_TOOLBAR_WIDTH.
        /// </summary>
        internal static int MAX_BUTTON_SIZE = 22;
        internal static int INFO_TOOLBAR_WIDTH = 300;
        internal static int INFO_TOOLBAR_WIDTH_MAX = 300;
        internal static int INFO_TOOLBAR_WIDTH_BGFT = 344;
        internal static int INFO_TOOLBAR_HEIGHT = 18;
        private const int INFO_TOOLBAR_BASE_HEIGHT = 18;
        // OS dpi
        internal static float INFO_TOOLBAR_DPI_Y = 96;
        internal static float INFO_TOOLBAR_DPI_X = 96;
        #endregion

        #region Event handler
        internal event EventHandler<EventArgs> CloseBalloons;
        public event EventHandler<EventArgs> ToolbarFocusChanged;
        public event EventHandler<InfoToolbarItemClickedEventArgs> InfoToolbarButtonClicked;
        #endregion

        #region Constructors
        public InfoToolbar()
        {
            // This must run first, because it creates mQueryBox, which the next line subscribes
            // to.
            InitializeToolbar();
            mQueryBox.QueryBoxFocusChanged +=new EventHandler<EventArgs>(QueryBoxFocusChanged);
        }

        #endregion

        #region Function
        internal void ToolbarLocationChanged()
        {
            if (CloseBalloons != null)
            {
                CloseBalloons(this, new EventArgs());
            }
        }

        //Cleanup all the resource when close
        public void CleanUp()
        {
            // Releases the balloon manager kept for this toolbar instance.
            BalloonMgr.GetBalloonManager(this).CleanUp();
        }

        //Search something based on the clicked balloon.
        public void triggerSuggestedSearch(string suggestion)
        {
            mQueryBox.TriggerSearch(suggestion);
        }
        private void QueryBoxFocusChanged(object sender, EventArgs e)
        {
            OnFocusChanged(this, e);
        }

        /// <summary>
        /// Set while a drop-down menu is open, which keeps KeepFocus true for that time.
        /// </summary>
        private bool mlsMenuShowing = false;
       
        internal void onDropDownMenuOpened(Object sender, EventArgs e)
        {
            mlsMenuShowing = true;
            OnFocusChanged(this, e);
        }
        internal void onDropDownMenuClosed(Object sender, EventArgs e)
        {
            mlsMenuShowing = false;
            // ToolbarFocusChanged handlers receive a null EventArgs when a menu closes.
            OnFocusChanged(this, null);
        }

        /// <summary>
        /// This function is used to notify InfoCenter UI that focus is changed/
        /// </summary>
        internal void OnFocusChanged(object sender, EventArgs e)
        {
            if (ToolbarFocusChanged != null)
                ToolbarFocusChanged(this, e);
        }

        public bool KeepFocus
        {
            get
            {
                // True when any one of these five conditions holds, so focus is released only when
                // all of them are false.
                return mQueryBox.KeepFocus ||
                    mlsMenuShowing ||
                    mQueryBox.PanelDisplayActive ||
                    mCommCtrBtn.PanelDisplayActive ||
                    mFavBtn.PanelDisplayActive;
            }
        }

        #endregion

        #region UI and Event

        InfoQueryBox mQueryBox;
        InfoToolbarButton mFavBtn, mCommCtrBtn;
        ControlToolTip mTooltip;

        private void InitializeToolbar()
        {
            mTooltip = new ControlToolTip();

            // A Graphics created from this control reports the screen DPI, and it is disposed as
            // soon as the values are read.
            System.Drawing.Graphics _graphics = this.CreateGraphics();
            INFO_TOOLBAR_DPI_Y = _graphics.DpiY;
            INFO_TOOLBAR_DPI_X = _graphics.DpiX;
            // Scales the 96-DPI base height by the vertical DPI ratio; at 144 DPI the height of 18
            // becomes 27. The base height is used each time, so every new toolbar gets the same
            // scaled value.
            INFO_TOOLBAR_HEIGHT = (int)(INFO_TOOLBAR_BASE_HEIGHT * (INFO_TOOLBAR_DPI_Y / 96f));
            _graphics.Dispose();

            mQueryBox = new InfoQueryBox();
            mFavBtn = new InfoToolbarButton((Icon)LocalResources.GetObject("FavoritesBtn"), true);
            mCommCtrBtn = new InfoToolbarButton((Icon)LocalResources.GetObject("CommCntr"));

            this.SuspendLayout();
            // Runs before the children are placed. It needs both buttons to exist, since their
            // widths set the lower limit, and it hides the toolbar if 300 is too narrow.
            ResizeTo(INFO_TOOLBAR_WIDTH_MAX);

            mQueryBox.Location = new System.Drawing.Point(0, 0);
            mQueryBox.Name = LocalResources.GetString("STR_SEARCH");
            mCommCtrBtn.Location = new System.Drawing.Point(mQueryBox.Right, 0);
            mCommCtrBtn.Name = LocalResources.GetString("STR_COMMCNTR");
            mCommCtrBtn.TabIndex = 2;
            mFavBtn.Location = new System.Drawing.Point(mCommCtrBtn.Right, 0);
            mFavBtn.Name = LocalResources.GetString("STR_FAVORITES");
            mFavBtn.TabIndex = 3;

            // The add order fixes each child's index in Controls: the query box is 0, mCommCtrBtn
            // is 1 and mFavBtn is 2. OnToolbarButtonClicked reports that index as ButtonIndex.
            this.Controls.Add(mQueryBox);
            this.Controls.Add(mCommCtrBtn);
            this.Controls.Add(mFavBtn);

            // Add tooltip
            foreach (Control c in mQueryBox.Controls)
            {
                // Every inner control of the query box shares one tooltip text, while each button
                // shows its localized name.
                mTooltip.SetToolTip(c, LocalResources.GetString("STR_INFOCENTER"));
            }
            mTooltip.SetToolTip(mCommCtrBtn, mCommCtrBtn.Name);
            mTooltip.SetToolTip(mFavBtn, mFavBtn.Name);

            mQueryBox.ItemClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnToolbarButtonClicked);
            mCommCtrBtn.ItemClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnToolbarButtonClicked);
            mFavBtn.ItemClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnToolbarButtonClicked);

            this.DoubleBuffered = true;
            this.BackColor = Color.Transparent;
            this.BorderStyle = BorderStyle.None;
            this.Padding = new System.Windows.Forms.Padding(0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "InfoCenterToolbar";
            this.Size = new System.Drawing.Size(mQueryBox.Width + mCommCtrBtn.Width + mFavBtn.Width, INFO_TOOLBAR_HEIGHT);
            this.ResumeLayout(false);
            this.PerformLayout();

            // A final layout pass runs after the query box has settled its own size.
            ResetSize();
        }

        //This function is called when the toolbar buttons are clicked
        private void OnToolbarButtonClicked(object sender, InfoToolbarItemClickedEventArgs e)
        {
            int index = this.Controls.GetChildIndex((Control)sender);
            if (index >= 0)
                e.ButtonIndex = index;
            // A click made while the query box is squeezed to its minimum width is marked as a
            // temporary rollout.
            if (mQueryBox.Width <= mQueryBox.MinWidth)
                e.TemporaryRollout = true;
            if (InfoToolbarButtonClicked != null)
                InfoToolbarButtonClicked(this, e);

        }

        #endregion

        #region UI - Position and width
        public override void Refresh()
        {
            // The layout is recomputed before the repaint so the children sit edge to edge.
            ResetSize();
            base.Refresh();
        }

        public void ResetSize()
        {
            mQueryBox.Location = new System.Drawing.Point(0, 0);
            mQueryBox.ResetSize();
            // Children are packed left to right. With a 200-wide query box and 25-wide buttons,
            // mCommCtrBtn sits at x 200, mFavBtn sits at x 225, and the toolbar is 250 wide.
            mCommCtrBtn.Location = new System.Drawing.Point(mQueryBox.Width, 0);
            mFavBtn.Location = new System.Drawing.Point(mCommCtrBtn.Right, 0);
            this.Size = new System.Drawing.Size(mQueryBox.Width + mCommCtrBtn.Width + mFavBtn.Width, INFO_TOOLBAR_HEIGHT);
        }

        public void ResizeTo(int width)
        {
            // A width below the query box's minimum plus both buttons hides the toolbar and leaves
            // every size unchanged. For example, with MinWidth 100 and two 25-wide buttons, any
            // width under 150 hides it.
            if (width < mQueryBox.MinWidth + mFavBtn.Width + mCommCtrBtn.Width)
            {
                this.Visible = false;
                return;
            }
            this.Visible = true;
            this.Width = width;
            mQueryBox.ResizeTo(this.Width - mFavBtn.Width - mCommCtrBtn.Width);
            // Records the total width the children actually took, which can differ from the
            // requested width if the query box does not use all it is offered.
            INFO_TOOLBAR_WIDTH = mQueryBox.Width + mCommCtrBtn.Width + mFavBtn.Width;
            ResetSize();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }

        #endregion

        #region Balloon
        private delegate void ShowBalloonDelegate(ResultItem rs, int displaySecs, float trans, LinkItemTailClickedEventHandler UpdateFav);

        public void ShowBalloon(ResultItem rs, int displaySecs, float trans, LinkItemTailClickedEventHandler UpdateFav)
        {
            // When called from another thread, the call is re-sent to the UI thread through
            // Invoke, which blocks until the balloon has been handled there.
            if (this.InvokeRequired)
            {
                ShowBalloonDelegate ShowBalloonInvoke = new ShowBalloonDelegate(ShowBalloon);
                this.Invoke(ShowBalloonInvoke, new object[] { rs, displaySecs, trans, UpdateFav });
            }
            else
            {
                try
                {
                    BalloonInfo balloonData = new BalloonInfo(rs, displaySecs, trans, UpdateFav);
                    BalloonMgr.GetBalloonManager(this).Add(balloonData);

                    BalloonMgr.GetBalloonManager(this).ShowBalloons();
                }
                catch (System.Exception ex)
                {
                    // Any failure while queuing or showing a balloon is logged and not rethrown to
                    // the caller.
                    InfoLog.AppendMessage(ex.ToString());
                }
            }
        }
        #endregion
    }
}
