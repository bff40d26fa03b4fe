/*
 * Top-level container for a PanelNode. It adds a footer under the header and body, and forwards
 * the footer's settings, feedback and close click handlers. A tail click on its header raises
 * mExit instead of collapsing, and body resizes restack all parts through ReCalLocation. GetWndRgn
 * merges header, body and footer into one region, keeping the body below the header when a tab is
 * drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    internal class PanelCtrl : ContainerCtrl
    {
        public delegate void ExitEventHandler();

        private PanelFooterCtrl mFooter;

        public ExitEventHandler mExit;

        public PanelCtrl(PanelNode panel)
        {
            Header = null;   //!! no header
            mInfoNode = panel;
            // Runs the base setter, which stores the value back into the node; the header is still
            // null here.
            IsExpanded = panel.IsExpanded;
        }

        public PanelCtrl(PanelNode panel, int iVelocity, int iRefreshTime)
        {
            Header = null;   //!! no header
            mInfoNode = panel;
            IsExpanded = panel.IsExpanded;
            mAnimationVelocity = iVelocity;
            mRefreshTime = iRefreshTime;
        }

        /// <summary>
        /// Swaps in a new node and rebuilds. The size is zeroed first so that no stale size remains
        /// when neither header nor body is created.
        /// </summary>
        public void Regenerate(PanelNode panel)
        {
            mInfoNode = panel;
            IsExpanded = panel.IsExpanded;
            Size = new Size(0,0);
            GenerateCtrlFromInfo();
        }

        public override void NewHeaderCtrl()
        {
            Header = new PanelHeaderCtrl(mInfoNode.Title);
            Header.SetWidth(mWidth);
            Header.mPalette = mPalette;
        }

        public override void NewRollableCtrl()
        {
            mRollableCtrl = new PanelRollableCtrl(mInfoNode);
            mRollableCtrl.SetWidth(mWidth);
            mRollableCtrl.mPalette = mPalette;
        }

        public override void SubRollableResize(object sender, EventArgs e)
        {
            // Ignores the sender's size and sets the height to the restacked total of header, body
            // and footer.
            this.Size = new Size(Size.Width, ReCalLocation()); //!! independent on the Header resize
        }

        public override void TailClicked()
        {
            // The panel closes through the exit handler instead of collapsing.
            if (mExit != null) mExit();
        }

        /// <summary>
        /// The footer exists only after GenerateCtrlFromInfo has run; before that, a set is dropped
        /// and a get returns null.
        /// </summary>
        public GradientBackButton.ClickedEventHandler SettingsClicked
        {
            get
            {
                if (mFooter != null) return mFooter.SettingsClicked;
                else return null;
            }
            set
            {
                if (mFooter != null) mFooter.SettingsClicked = value;
            }
        }

        public GradientBackButton.ClickedEventHandler SendFeedBackClicked
        {
            get
            {
                if (mFooter != null) return mFooter.SendFeedBackClicked;
                else return null;
            }
            set
            {
                if (mFooter != null) mFooter.SendFeedBackClicked = value;
            }
        }

        public GradientBackButton.ClickedEventHandler CloseClicked
        {
            get
            {
                if (mFooter != null) return mFooter.CloseClicked;
                else return null;
            }
            set
            {
                if (mFooter != null) mFooter.CloseClicked = value;
            }
        }

        /// <summary>
        /// Returns a parameterless Region, which System.Drawing makes unbounded, unless header and
        /// footer both have regions. The header region is used as it stands, and the footer region
        /// is shifted to the footer's location.
        /// </summary>
        public Region GetWndRgn()
        {

            Region rgn = new Region();
            if (Header == null || Header.Region == null || mFooter == null || mFooter.Region == null)
                return rgn;

            rgn = mHeader.Region.Clone();

            if (mRollableCtrl != null)
            {
                Rectangle rect = new Rectangle(mRollableCtrl.Location, mRollableCtrl.Size);
                PanelHeaderCtrl pHeader = Header as PanelHeaderCtrl;
                // When a tab is drawn, the body rectangle is clipped to start at the header's
                // bottom. A body at Y 40 that is 200 tall under a 60 px header becomes top 60,
                // height 180.
                if (pHeader != null && pHeader.IsDrawTab)
                    rect = new Rectangle(rect.Left, pHeader.Height, rect.Width, rect.Bottom - pHeader.Height);
                Region rgnSub = new Region(rect);
                rgn.Union(rgnSub);
            }

            Region rgn3 = mFooter.Region.Clone();
            rgn3.Translate(mFooter.Location.X,mFooter.Location.Y);

            rgn.Union(rgn3);

            return rgn;
        }

        public void ShowTab(Rectangle rcTab, Icon icTab, bool bDropDown)
        {
            if (Header != null && Header is PanelHeaderCtrl)
                (Header as PanelHeaderCtrl).ShowTab(rcTab, icTab, bDropDown);
            // Restacks the parts so the body and footer follow the header's current height.
            ReCalLocation();
        }

        public void CloseTab()
        {
            if (Header != null && Header is PanelHeaderCtrl)
                (Header as PanelHeaderCtrl).CloseTab();
            ReCalLocation();
        }

        public bool IsDrawTab
        {
            get { return (mHeader is PanelHeaderCtrl) && (mHeader as PanelHeaderCtrl).IsDrawTab; }
        }

        /// <summary>
        /// A real backing field, so the base build can create and keep a footer for panels.
        /// </summary>
        public override PanelFooterCtrl Footer
        {
            get
            {
                return mFooter;
            }
            set
            {
                mFooter = value;
            }
        }
    }
}
