/*
 * Builds a balloon for one result in a sequence that BalloonMgr manages. The constructor creates
 * the labels and buttons, then lays them out with ReSetAttribute, which stacks a source row, a
 * two-row title link and a navigation row below the tab. The balloon raises events for the prev,
 * next, close and favourite buttons and for a timed-out display, and leaves the sequence logic to
 * whoever subscribes to them. The index text and arrow images are refreshed whenever the index or
 * count changes and on mouse entry, because the manager's count can grow while the balloon is
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The balloon of one new result: where it comes from, its title as a link, its favourite
    /// mark, and the previous / next / close buttons of the balloon sequence.
    /// </summary>
    internal class InfoBalloon : InfoBalloonBase
    {
        /// <summary>
        /// The margin in pixels around the controls and between the text and the buttons.
        /// </summary>
        private const int Gap = 4;

        private ResultItem mResultItem;
        /// <summary>
        /// mBalloonIdx and mBalloonCount both start at 1, so a lone balloon reads "1/1".
        /// </summary>
        private int mBalloonIdx = 1;
        private int mBalloonCount = 1;

        private Label mSourceLabel;
        private LinkLabel mTitleLink;
        private Label mIndexLabel;
        private Button mFavButton, mPrevButton, mNextButton, mCloseButton;

        public event EventHandler mNaturalDisappear;
        public event BalloonClickedCloseEventHandler mClickClose;
        public event EventHandler mGoNextBln;
        public event EventHandler mGoPrevBln;
        public event LinkItemTailClickedEventHandler mUpdateFav;

        public InfoBalloon(ResultItem item, int left, int top, int displaySecs, float trans)
            : base(displaySecs, trans, true)
        {
            mResultItem = item;
            Location = new Point(left, top);

            mSourceLabel = new Label();
            mSourceLabel.AutoSize = false;
            mSourceLabel.Font = new Font(SystemFonts.MenuFont, FontStyle.Bold);
            // The category is added only when it adds something. For example, Group "Updates" with
            // Category "" or "Updates" gives "Updates", and with Category "Hotfix" gives "Updates
            // - Hotfix".
            mSourceLabel.Text = item.Group == item.Category || item.Category == "" ? item.Group : item.Group + " - " + item.Category;
            mSourceLabel.Name = "mSourceLabel";

            mTitleLink = new LinkLabel();
            mTitleLink.AutoSize = false;
            mTitleLink.Text = item.Title;
            mTitleLink.Name = "mTitleLink";
            mTitleLink.LinkClicked += new LinkLabelLinkClickedEventHandler(OnTitleClicked);

            mIndexLabel = new Label();
            mIndexLabel.AutoSize = false;
            mIndexLabel.TextAlign = ContentAlignment.MiddleCenter;
            mIndexLabel.Name = "mIndexLabel";

            mFavButton = NewButton("mFavButton", "*", new EventHandler(OnFavClicked));
            mPrevButton = NewButton("mPrevButton", "<", delegate { if (mGoPrevBln != null) mGoPrevBln(this, EventArgs.Empty); });
            mNextButton = NewButton("mNextButton", ">", delegate { if (mGoNextBln != null) mGoNextBln(this, EventArgs.Empty); });
            mCloseButton = NewButton("mCloseButton", "x", new EventHandler(OnCloseClicked));
            mCloseButton.Image = ((Icon)LocalResources.GetObject("ICON_X")).ToBitmap();
            // These two calls must come after the buttons exist, because they set the buttons'
            // images.
            ResetFavoriteIcon();
            ResetNavigation();

            Controls.AddRange(new Control[] { mSourceLabel, mTitleLink, mIndexLabel, mFavButton, mPrevButton, mNextButton, mCloseButton });
            // The balloon starts with no tab; the owner calls ReSetAttribute again with the
            // toolbar's width and the tab's place.
            ReSetAttribute(MaxWidth, 0, 0, 0);
        }

        /// <summary>
        /// The text shows where the button's icon is blank; below 22 pixels Mono draws no text.
        /// </summary>
        private Button NewButton(string name, string text, EventHandler click)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            // Every button gets this same square size, and ReSetAttribute relies on that by taking
            // the close button's width for all of them.
            button.Size = new Size(InfoToolbarButton.BUTTON_ICON_SIZE + 8, InfoToolbarButton.BUTTON_ICON_SIZE + 8);
            button.Click += click;
            return button;
        }

        public ResultItem ResultItem
        {
            get { return mResultItem; }
        }

        /// <summary>
        /// The 1-based place of this balloon in the sequence.
        /// </summary>
        public int BalloonIdx
        {
            get { return mBalloonIdx; }
            set { mBalloonIdx = value; ResetNavigation(); }
        }

        public int BalloonCount
        {
            get { return mBalloonCount; }
            set { mBalloonCount = value; ResetNavigation(); }
        }

        /// <summary>
        /// Fits the balloon to the toolbar: as wide as the toolbar, with its tab around the
        /// button at tabLeft.
        /// </summary>
        public void ReSetAttribute(int width, int tabLeft, int tabWidth, int tabHeight)
        {
            Width = width;
            mTabRect = new Rectangle(tabLeft, 0, tabWidth, tabHeight);

            // The rows begin below the tab. For example, with 24-pixel buttons and no tab, the
            // close row is at y 4, the title at 28 spanning 48 pixels, and the navigation row at
            // 76. MeasureSize then gives a height of 76 + 24 + 4 = 104.
            int y = tabHeight + Gap;
            int buttonSize = mCloseButton.Width;
            mCloseButton.Location = new Point(Width - Gap - buttonSize, y);
            mSourceLabel.Location = new Point(Gap, y);
            // The source label fills the width left of the close button, less a gap on each side.
            mSourceLabel.Size = new Size(mCloseButton.Left - 2 * Gap, buttonSize);
            y += buttonSize;
            mFavButton.Location = new Point(Width - Gap - buttonSize, y);
            mTitleLink.Location = new Point(Gap, y);
            mTitleLink.Size = new Size(mFavButton.Left - 2 * Gap, 2 * buttonSize);
            y += 2 * buttonSize;
            mNextButton.Location = new Point(Width - Gap - buttonSize, y);
            mIndexLabel.Size = new Size(3 * buttonSize, buttonSize);
            // The index label sits just left of the next button, and the prev button just left of
            // it.
            mIndexLabel.Location = new Point(mNextButton.Left - mIndexLabel.Width, y);
            mPrevButton.Location = new Point(mIndexLabel.Left - buttonSize, y);
            AutoResizeWindow();
        }

        protected override Size MeasureSize()
        {
            // The height ends one gap below the navigation row, the lowest row.
            return new Size(Width, mNextButton.Bottom + Gap);
        }

        public void CloseBalloon(object sender, EventArgs e)
        {
            // Takes the usual event-handler parameters so that it can be subscribed directly to an
            // event.
            CloseNow();
        }

        protected override void OnDisplayTimeUp()
        {
            // Hidden before the event, so that the manager may show the next balloon at once.
            Hide();
            if (mNaturalDisappear != null)
                mNaturalDisappear(this, EventArgs.Empty);
            CloseNow();
        }

        /// <summary>
        /// Balloons queued after this one was shown count too. The buttons stay active: stepping
        /// past either end ends the sequence.
        /// </summary>
        private void ResetNavigation()
        {
            // Example: with mBalloonIdx 2, mBalloonCount 2 and a manager count of 3, the label
            // reads "2/3" and the next arrow shows as on.
            int count = Math.Max(mBalloonCount, BalloonMgr.GetBalloonManager(null).DynamicGetBalloonCount);
            mIndexLabel.Text = mBalloonIdx + "/" + count;
            mPrevButton.Image = ((Icon)LocalResources.GetObject(mBalloonIdx > 1 ? "Left_ON" : "LEFT_OFF")).ToBitmap();
            mNextButton.Image = ((Icon)LocalResources.GetObject(mBalloonIdx < count ? "Right_ON" : "RIGHT_OFF")).ToBitmap();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Refreshes the count on hover, in case more balloons were queued since the balloon
            // was shown.
            ResetNavigation();
        }

        private void ResetFavoriteIcon()
        {
            mFavButton.Image = ((Icon)LocalResources.GetObject(mResultItem.IsFavorite ? "Favorite_ON" : "Favorite_OFF")).ToBitmap();
        }

        private void OnTitleClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mResultItem.OnResultClicked(new ResultClickEventArgs());
        }

        private void OnFavClicked(object sender, EventArgs e)
        {
            // The handler runs first. The icon then shows whatever IsFavorite is afterwards, so
            // the handler is what changes the favourite state.
            if (mUpdateFav != null)
                mUpdateFav(this);
            ResetFavoriteIcon();
        }

        private void OnCloseClicked(object sender, EventArgs e)
        {
            if (mClickClose != null)
                mClickClose(this);
            // The close handler may already have disposed the balloon, and in that case it is not
            // closed again.
            if (!IsDisposed)
                CloseNow();
        }
    }
}
