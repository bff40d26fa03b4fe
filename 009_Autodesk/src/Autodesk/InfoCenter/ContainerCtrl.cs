/*
 * Stacks an optional header, a RollableCtrl body and an optional footer vertically, built from a
 * CollectionNode, and animates expanding, collapsing and paging of the body with WinForms timers.
 * GenerateCtrlFromInfo builds the header through the virtual NewHeaderCtrl, and
 * GenerateRollableFromInfo builds the body through NewRollableCtrl, so subclasses supply the
 * concrete controls. Expanded state and page position are stored on the node (IsExpanded,
 * PageBegin) and read back from it. Each animation starts a new Timer whose Tick handler moves the
 * body one frame, resizes the container to its lowest child's bottom and stops after a frame count
 * derived from duration and refresh interval. SetButtonState keeps the header's previous and next
 * buttons in step with the page range.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

#pragma warning disable 618

namespace Autodesk.InfoCenter
{
    internal class ContainerCtrl : UserControl
    {
        /// <summary>
        /// Handed to header, body and footer when they are created; its mAnimateEffect flag decides
        /// whether expand, collapse and paging animate or jump straight to the end.
        /// </summary>
        public InfoPalette mPalette;
        public bool IsAnimateEffect 
        {
            get
            {
                return mPalette != null && mPalette.mAnimateEffect;
            }
        }

        /// <summary>
        /// True when the node's only child is a CollectionNode with an empty title; such a child
        /// builds no header in GenerateCtrlFromInfo, so this container's header takes over the
        /// child's paging.
        /// </summary>
        public bool IsSubNoHeader
        {
            get
            {
                return mInfoNode != null &&
                    mInfoNode.SubInfoTree != null && mInfoNode.SubInfoTree.Count == 1 &&
                    (mInfoNode.SubInfoTree[0] is CollectionNode) && (mInfoNode.SubInfoTree[0] as CollectionNode).Title == "";
            }
        }

        /// <summary>
        /// Starts at the toolbar width and is passed to header, body and footer through SetWidth
        /// when they are created.
        /// </summary>
        protected int mWidth = InfoToolbar.INFO_TOOLBAR_WIDTH;
        public int StandardWidth
        {
            get
            {
                return mWidth;
            }
            set
            {
                mWidth = value;
            }
        }

        public bool IsNeedToSave
        {
            get
            {
                // Reports page or expand state changes as well as reordering inside the body.
                return IsPageStateChanged || IsOrderChanged;
            }
        }

        private bool mIsPageStateChanged = false;
        /// <summary>
        /// Combines the local flag, set by TailClicked, GoNext and GoPrevious, with the body's own
        /// flag. Once a collapse has dropped the body, only the local flag is read.
        /// </summary>
        public bool IsPageStateChanged
        {
            get
            {
                if (mRollableCtrl == null) return mIsPageStateChanged;
                else return mRollableCtrl.IsPageStateChanged || mIsPageStateChanged;
            }
        }

        public bool IsOrderChanged
        {
            get
            {
                // Without a body there is no order to compare, so this reports false.
                if (mRollableCtrl == null) return false;
                else return mRollableCtrl.IsOrderChanged;
            }
        }

        protected HeaderCtrl mHeader;
        public HeaderCtrl Header
        {
            get
            {
                return mHeader;
            }
            set
            {
                mHeader = value;
            }
        }

        public RollableCtrl mRollableCtrl;

        protected CollectionNode mInfoNode;
        public CollectionNode InfoNode
        {
            get
            {
                return mInfoNode;
            }
            set
            {
                mInfoNode = value;
            }
        }

        /// <summary>
        /// Speed in pixels per second. The Calculate*Time methods turn it into milliseconds as 1000
        /// * height / velocity, so a 200 px body at 1000 gives 200 ms.
        /// </summary>
        protected int mAnimationVelocity = 1000;
        public int AnimationVelocity
        {
            get
            {
                return mAnimationVelocity;
            }
        }

        /// <summary>
        /// Default durations in milliseconds. Each Calculate*Time method overwrites them before an
        /// animation when a body exists and the velocity is nonzero.
        /// </summary>
        protected int mExpandTime = 300;
        protected int mCollapseTime = 300;
        protected int mPageShiftTime = 150;

        /// <summary>
        /// Timer interval in milliseconds. Frames per animation are duration / refresh, at least 1,
        /// so 300 / 25 gives 12 frames.
        /// </summary>
        protected int mRefreshTime = 25;
        public int RefreshTime
        {
            get
            {
                return mRefreshTime;
            }
        }

        /// <summary>
        /// Frame counters for the three animations; they are reset to 0 whenever an animation
        /// finishes or is cancelled.
        /// </summary>
        protected int mExpandCount = 0;
        protected int mCollapseCount = 0;
        protected int mPageShiftCount = 0;

        private Timer mExpandTimer;
        public Timer ExpandTimer
        {
            get
            {
                return mExpandTimer;
            }
            set
            {
                mExpandTimer = value;
            }
        }

        private Timer mCollapseTimer;
        public Timer CollapseTimer
        {
            get
            {
                return mCollapseTimer;
            }
            set
            {
                mCollapseTimer = value;
            }
        }

        private Timer mPageShiftTimer;
        public Timer PageShiftTimer
        {
            get
            {
                return mPageShiftTimer;
            }
            set
            {
                mPageShiftTimer = value;
            }
        }

        /// <summary>
        /// Items shown per page. The value comes from the node, or 5 when there is no node.
        /// </summary>
        public int PageCapacity
        {
            get
            {
                if(mInfoNode != null)
                {
                    return mInfoNode.PageCapacity;
                }
                else
                {
                    return 5;
                }
            }
        }

        public int PageBegin
        {
            get
            {
                if(mInfoNode != null)
                {
                    return mInfoNode.PageBegin;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The getter treats a missing node as expanded. The setter mirrors the value to the header
        /// so it can draw its state, and it then writes to the node, so it needs a node.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                if (mInfoNode == null) return true;   // default and not set, return true

                return mInfoNode.IsExpanded;
            }
            set
            {
                if (Header != null)
                {
                    Header.IsExpanded = value;
                }
                mInfoNode.IsExpanded = value;
            }
        }

        /// <summary>
        /// Pixels the body slides during a page shift. GoNext sets it to the body height before the
        /// next page is added; GoPrevious sets it to the summed heights of SubCtrlArray after the
        /// previous page is added.
        /// </summary>
        private int mPageDistance;
        public int PageDistance
        {
            get
            {
                return mPageDistance;
            }
            set
            {
                mPageDistance = value;
            }
        }

        /// <summary>
        /// The base class has no footer and ignores assignments; PanelCtrl overrides this with a
        /// real backing field.
        /// </summary>
        public virtual PanelFooterCtrl Footer
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Last state passed to SetDragDropState.
        /// </summary>
        private DragDropState mDragDropState = DragDropState.NoneBusiness;
        public ContainerCtrl mDragDropSrcCtrl;

        /// <summary>
        /// Double buffered, user-painted drawing, so the moves and resizes made on every animation
        /// tick are drawn off-screen first.
        /// </summary>
        public ContainerCtrl()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Total item count used for paging; 0 without a node.
        /// </summary>
        public virtual int TangibleSubControlCount()
        {
            if (InfoNode == null) return 0;
            return InfoNode.GetTangibleSubNodeCount();
        }

        /// <summary>
        /// Factory hooks: NewHeaderCtrl must assign Header and NewRollableCtrl must assign
        /// mRollableCtrl. The base versions assign nothing, so the build steps stop early.
        /// </summary>
        public virtual void NewHeaderCtrl() { }
        public virtual void NewRollableCtrl() { }

        /// <summary>
        /// Used to generate all ctrls according to the Info tree
        /// </summary>
        public void GenerateCtrlFromInfo()
        {
            // Without a node nothing is built and the existing children stay.
            if (mInfoNode == null) return;

            // All children are removed and re-added. The header object is reused when its title
            // still matches the node title; otherwise a new one is made and wired.
            this.Controls.Clear();

            if (mInfoNode.Title != "")
            {
                if (Header == null || Header.Title != mInfoNode.Title)
                {
                    NewHeaderCtrl();
                    // The hook may create no header, in which case the build ends here.
                    if (Header == null) return;
                    // A tail click and a title double click both toggle through TailClicked. Next
                    // and previous page this container unless GenerateRollableFromInfo rebinds
                    // them to a headerless child.
                    Header.mTailClicked = new HeaderCtrl.TailClickedEventHandler(this.TailClicked);
                    Header.mTitleDoubleClicked = new HeaderCtrl.TitleDoubleClickedEventHandler(this.TailClicked);
                    Header.mNextButtonClicked = new HeaderCtrl.NextButtonClickedEventHandler(this.GoNext);
                    Header.mPreviousButtonClicked = new HeaderCtrl.PreviousButtonClickedEventHandler(this.GoPrevious);
                }
                this.Controls.Add(Header);
            }

            // Runs the setter so the header reflects the node's stored state before the body is
            // built.
            IsExpanded = mInfoNode.IsExpanded;

            GenerateRollableFromInfo();


            // Only a PanelCtrl gets a footer. It is created once and placed at the bottom of the
            // lowest current child.
            if (this is PanelCtrl)
            {
                if (Footer == null)
                {
                    Footer = new PanelFooterCtrl();

                    Footer.mPalette = this.mPalette;
                    Footer.SetWidth(mWidth);
                }

                if (Footer != null && this.Controls.IndexOf(Footer) == -1)
                {
                    Footer.Location = new Point(0, GetDynamicHeightSum());
                    this.Controls.Add(Footer);
                }
            }

            // Width follows the header, or the body when there is no header. Height is the lowest
            // child bottom.
            if (Header != null) this.Size = new Size(Header.Width, GetDynamicHeightSum());
            else if (mRollableCtrl != null) this.Size = new Size(mRollableCtrl.Width, GetDynamicHeightSum());

            SetButtonState();
        }

        /// <summary>
        /// Drops the body reference and builds a new body only when expanded, so a collapsed
        /// container ends with no body.
        /// </summary>
        public void GenerateRollableFromInfo()
        {
            mRollableCtrl = null;
            if (!IsExpanded) return;

            // The footer is taken out first so that its old position does not count in
            // GetDynamicHeightSum when it is placed again below the new body.
            if (null != Footer)
            {
                this.Controls.Remove(Footer);
            }

            // The body goes directly under the header, or at 0 when there is no header.
            int height = Header == null ? 0 : Header.Height;
            // A body is built only when the node has a subtree and reports itself tangible.
            if (mInfoNode.SubInfoTree != null && mInfoNode.IsTangible())
            {
                NewRollableCtrl();
                if (mRollableCtrl == null) return;

                this.Controls.Add(mRollableCtrl);

                // The body builds its own children before being positioned. The Resize hook lets
                // the container follow later height changes of the body.
                mRollableCtrl.GenerateCtrlFromInfo();
                mRollableCtrl.Location = new Point(0, height);

                mRollableCtrl.Resize +=new EventHandler(SubRollableResize);
            }

            if (null != Footer)
            {
                Footer.Location = new Point(0, GetDynamicHeightSum());
                this.Controls.Add(Footer);
            }

            // With one headerless child container, the header's page buttons are rebound to that
            // child's GoNext and GoPrevious, so paging acts on the child's items.
            if (IsSubNoHeader && Header != null && mRollableCtrl != null && mRollableCtrl.SubCtrlArray.Count == 1 &&
                mRollableCtrl.SubCtrlArray[0] is ContainerCtrl)
            {
                ContainerCtrl sub = mRollableCtrl.SubCtrlArray[0] as ContainerCtrl;
                Header.mNextButtonClicked = new HeaderCtrl.NextButtonClickedEventHandler(sub.GoNext);
                Header.mPreviousButtonClicked = new HeaderCtrl.PreviousButtonClickedEventHandler(sub.GoPrevious);
            }
        }

        /// <summary>
        /// Toggles the expand state and marks it changed so IsNeedToSave reports it.
        /// </summary>
        public virtual void TailClicked()
        {
            if (IsExpanded)
            {
                RollUp();
            }
            else
            {
                RollDown();
            }

            mIsPageStateChanged = true;
        }

        /// <summary>
        /// Returns at once when the node has no children. Otherwise it marks the container expanded
        /// and builds the body if it is missing. The animated path cancels any running collapse and
        /// starts an expand timer. The other path places the body under the header and the footer
        /// under the body in one step.
        /// </summary>
        public void RollDown()
        {
            if (mInfoNode.SubInfoTree.Count == 0) return;

            IsExpanded = true;

            if (mRollableCtrl == null)
            {
                GenerateRollableFromInfo();
            }

            if (IsAnimateEffect)
            {
                CalculateRollDownTime();

                SetButtonState();

                if (mCollapseTimer != null)
                {
                    mCollapseTimer.Stop();
                    mCollapseCount = 0;
                    mCollapseTimer = null;
                }

                // A 1 ms interval makes the first frame come quickly; RollDownALittle switches the
                // interval to mRefreshTime on that first tick.
                mExpandTimer = new Timer();
                mExpandTimer.Interval = 1;
                mExpandTimer.Start();
                mExpandTimer.Tick +=new EventHandler(RollDownALittle);
            }
            else
            {
                SetButtonState();

                int startY = (Header != null) ? (Header.Location.Y + Header.Height) : 0;

                if (mRollableCtrl != null)
                {
                    mRollableCtrl.Location = new Point(0, startY);

                    if (Footer != null)
                    {
                        Footer.Location = new Point(0, mRollableCtrl.Location.Y + mRollableCtrl.Height);
                    }
                }
                else if (Footer != null)
                {
                    Footer.Location = new Point(0, startY);
                }

                this.Size = new Size(this.Width, GetDynamicHeightSum());
            }
        }

        /// <summary>
        /// Each tick slides the body from fully hidden above the header (Y = startY - height) down
        /// to startY, with an eased fraction p. For a 200 px body and p = 0.5, Y = startY + 100 -
        /// 200 = startY - 100. The container height follows the lowest child bottom.
        /// </summary>
        public void RollDownALittle(object sender, EventArgs e)
        {
            // A cancelled expand has already cleared the timer reference.
            if (mExpandTimer == null) return;
            // The animation is abandoned when the body is gone, the control is hidden or animation
            // was switched off; the handler is detached and the counter reset.
            if (mRollableCtrl == null || !Visible || !IsAnimateEffect)
            {
                mExpandTimer.Tick -=new EventHandler(RollDownALittle);
                mExpandTimer.Stop();
                mExpandCount = 0;
                mExpandTimer = null;
                return;
            }

            if (mExpandTimer.Interval != mRefreshTime)
            {
                mExpandTimer.Interval = mRefreshTime;
            }

            // Frame count is at least 1 even when the duration is shorter than one refresh
            // interval.
            int totalCount = Math.Max((mExpandTime / mRefreshTime), 1);
            if (mExpandCount >= totalCount)
            {
                mExpandTimer.Tick -=new EventHandler(RollDownALittle);
                mExpandTimer.Stop();
                mExpandCount = 0;
                mExpandTimer = null;
                return;
            }

            mExpandCount += 1;

            int startY = (Header != null) ? (Header.Location.Y + Header.Height) : 0;
            double percent = (double)mExpandCount / (double)totalCount;

            percent = AnimationAccelerator.GetBezierPercent(percent);

            double delt = mRollableCtrl.Height * percent;
            mRollableCtrl.Location = new Point(0, startY + (int)delt - mRollableCtrl.Height);

            if (Footer != null)
            {
                Footer.Location = new Point(0, mRollableCtrl.Location.Y + mRollableCtrl.Height);
            }

            this.Size = new Size(this.Width, GetDynamicHeightSum());
        }

        /// <summary>
        /// The animated path marks the container collapsed at once, so the header updates, but the
        /// body stays until the last collapse frame removes it. The other path removes the body
        /// immediately and moves the footer up under the header.
        /// </summary>
        public void RollUp()
        {
            if (IsAnimateEffect)
            {
                CalculateRollUpTime();

                // A running expand is stopped so that two timers never move the body at once.
                if (mExpandTimer != null)
                {
                    mExpandTimer.Stop();
                    mExpandCount = 0;
                    mExpandTimer = null;
                }

                mCollapseTimer = new Timer();
                mCollapseTimer.Interval = mRefreshTime;
                mCollapseTimer.Start();
                mCollapseTimer.Tick += new EventHandler(RollUpALittle);
                IsExpanded = false;
                SetButtonState();
            }
            else
            {
                IsExpanded = false;
                SetButtonState();

                Controls.Remove(mRollableCtrl);
                mRollableCtrl = null;

                int height = Header == null ? 0 : Header.Location.Y + Header.Height;
                if (Footer != null)
                {
                    Footer.Location = new Point(0, height);
                }

                this.Size = new Size(this.Width, GetDynamicHeightSum());
            }
        }

        /// <summary>
        /// Each tick slides the body upward from startY by the eased fraction of its height. For a
        /// 200 px body and p = 0.25, Y = startY - 50. The final frame removes the body and clears
        /// its reference.
        /// </summary>
        public void RollUpALittle(object sender, EventArgs e)
        {
            if (mCollapseTimer == null) return;
            if(mRollableCtrl == null || !Visible || !IsAnimateEffect)
            {
                mCollapseTimer.Tick -=new EventHandler(RollUpALittle);
                mCollapseTimer.Stop();
                mCollapseCount = 0;
                mCollapseTimer = null;
                return;
            }

            int totalCount = Math.Max((mCollapseTime / mRefreshTime), 1);
            if (mCollapseCount >= totalCount)
            {
                mCollapseTimer.Tick -=new EventHandler(RollUpALittle);
                mCollapseTimer.Stop();
                this.Controls.Remove(mRollableCtrl);
                mRollableCtrl = null;
                mCollapseCount = 0;
                mCollapseTimer = null;
                return;
            }

            mCollapseCount += 1;

            int startY = (Header != null) ? (Header.Location.Y + Header.Height) : 0;
            double percent = (double)mCollapseCount / (double)totalCount;

            percent = AnimationAccelerator.GetBezierPercent(percent);

            double delt = mRollableCtrl.Height * percent;
            mRollableCtrl.Location = new Point(0, startY - (int)delt);

            if (Footer != null)
            {
                Footer.Location = new Point(0, mRollableCtrl.Location.Y + mRollableCtrl.Height);
            }

            this.Size = new Size(this.Width, GetDynamicHeightSum());
        }

        /// <summary>
        /// Returns when the current page is the last. With begin 5, capacity 5 and count 10, 10
        /// &gt;= 10, so nothing happens. The body is asked for the next page while PageBegin still
        /// points at the current one, and PageBegin then advances by one capacity.
        /// </summary>
        public void GoNext()
        {
            if (PageBegin + PageCapacity >= TangibleSubControlCount()) return;
            if (mRollableCtrl == null) return;

            if (IsAnimateEffect)
            {
                // Recorded before the next page is added, so it is the height of the page being
                // scrolled away.
                PageDistance = mRollableCtrl.Height;
                mRollableCtrl.AddNextCtrlFromInfo();

                mInfoNode.PageBegin += PageCapacity;
                mIsPageStateChanged = true;

                CalculateGoNextTime();

                // A page shift already running is stopped and its counter reset before the new
                // timer starts.
                if (mPageShiftTimer != null)
                {
                    mPageShiftTimer.Stop();
                    mPageShiftCount = 0;
                }

                mPageShiftTimer = new Timer();
                mPageShiftTimer.Interval = mRefreshTime;
                mPageShiftTimer.Start();
                mPageShiftTimer.Tick +=new EventHandler(GoNextALittle);

                SetButtonState();
            }
            else
            {
                mRollableCtrl.AddNextCtrlFromInfo();

                mInfoNode.PageBegin += PageCapacity;
                mIsPageStateChanged = true;

                SetButtonState();

                mRollableCtrl.RemoveOldCtrl();
            }
        }

        /// <summary>
        /// Moves the body up by count * PageDistance / totalCount and grows its height by the same
        /// fraction of the summed heights in SubCtrlArray. With totalCount 6, PageDistance 120,
        /// count 3 and sum 100, Y = startY - 60 and the height is 120 + 300 / 6 = 170. The final
        /// frame snaps the body back to startY and has it drop the old controls.
        /// </summary>
        public void GoNextALittle(object sender, EventArgs e)
        {
            if (mPageShiftTimer == null) return;
            if (!IsAnimateEffect)
            {
                mPageShiftTimer.Tick -=new EventHandler(GoNextALittle);
                mPageShiftTimer.Stop();
                mPageShiftCount = 0;
                mPageShiftTimer = null;
                return;
            }

            // Frame count comes from mPageShiftTime, which CalculateGoNextTime or
            // CalculateGoPreviousTime has just set.
            int totalCount = Math.Max((mPageShiftTime / mRefreshTime), 1);

            int startY = (Header != null) ? (Header.Location.Y + Header.Height) : 0;

            if (mPageShiftCount >= totalCount)
            {
                mPageShiftTimer.Tick -=new EventHandler(GoNextALittle);
                mPageShiftTimer.Stop();
                mPageShiftCount = 0;

                mRollableCtrl.Location = new Point(0, startY);

                mRollableCtrl.RemoveOldCtrl();
            }
            else
            {
                mPageShiftCount += 1;

                double delt = (double)mPageShiftCount * PageDistance / totalCount;

                mRollableCtrl.Location = new Point(0, startY - (int)delt);

                int height = 0;
                foreach (Control ctrl in mRollableCtrl.SubCtrlArray)
                {
                    height += ctrl.Height;
                }

                mRollableCtrl.Size = new Size(mRollableCtrl.Width,
                    PageDistance + mPageShiftCount * height / totalCount);
            }
        }

        /// <summary>
        /// Returns when there is no full page before the current one; with begin 3 and capacity 5,
        /// 3 - 5 &lt; 0. After the previous page is added, PageDistance becomes the summed heights
        /// of SubCtrlArray, and PageBegin then steps back by one capacity.
        /// </summary>
        public void GoPrevious()
        {
            if (PageBegin - PageCapacity < 0) return;
            if (mRollableCtrl == null) return;

            if (IsAnimateEffect)
            {
                mRollableCtrl.AddPreviousCtrlFromInfo();

                mIsPageStateChanged = true;

                PageDistance = 0;
                foreach (Control ctrl in mRollableCtrl.SubCtrlArray)
                {
                    PageDistance += ctrl.Height;
                }

                mInfoNode.PageBegin -= PageCapacity;

                CalculateGoPreviousTime();

                if (mPageShiftTimer != null)
                {
                    mPageShiftTimer.Stop();
                    mPageShiftCount = 0;
                }

                mPageShiftTimer = new Timer();
                mPageShiftTimer.Interval = mRefreshTime;
                mPageShiftTimer.Start();
                mPageShiftTimer.Tick +=new EventHandler(GoPreviousALittle);

                SetButtonState();
            }
            else
            {
                mRollableCtrl.AddPreviousCtrlFromInfo();

                mIsPageStateChanged = true;

                mInfoNode.PageBegin -= PageCapacity;

                SetButtonState();

                mRollableCtrl.RemoveOldCtrl();
            }
        }

        /// <summary>
        /// Starts with the added page hidden above (Y = startY - PageDistance) and slides it down
        /// to startY, while the height shrinks by the matching fraction of the old items. With
        /// PageDistance 100, totalCount 4, count 1 and old height 120, Y = startY - 75 and the
        /// height is 120 + 100 - 30 = 190.
        /// </summary>
        public void GoPreviousALittle(object sender, EventArgs e)
        {
            if (mPageShiftTimer == null) return;
            if (!IsAnimateEffect)
            {
                mPageShiftTimer.Tick -=new EventHandler(GoPreviousALittle);
                mPageShiftTimer.Stop();
                mPageShiftCount = 0;
                mPageShiftTimer = null;
                return;
            }

            int totalCount = Math.Max((mPageShiftTime / mRefreshTime), 1);

            int startY = (Header != null) ? (Header.Location.Y + Header.Height) : 0;

            // A counter at or past the frame total ends the slide.
            if (mPageShiftCount >= totalCount)
            {
                mPageShiftTimer.Tick -=new EventHandler(GoPreviousALittle);
                mPageShiftTimer.Stop();
                mPageShiftCount = 0;

                mRollableCtrl.Location = new Point(0, startY);

                mRollableCtrl.RemoveOldCtrl();
            }
            else
            {
                mPageShiftCount += 1;

                double delt = (double)mPageShiftCount * PageDistance / totalCount;

                mRollableCtrl.Location = new Point(0, startY - PageDistance + (int)delt);

                int height = 0;
                foreach (Control ctrl in mRollableCtrl.OldSubCtrlArray)
                {
                    height += ctrl.Height;
                }

                mRollableCtrl.Size = new Size(mRollableCtrl.Width,
                    height + PageDistance - mPageShiftCount * height / totalCount);
            }
        }

        /// <summary>
        /// Returns the largest child bottom edge, or 0 with no children. With a header from 0 to 30
        /// and a body at 30 that is 200 tall, the result is 230. During an expand frame with the
        /// body at startY - 100, the result drops to the header's bottom or the body's bottom,
        /// whichever is lower.
        /// </summary>
        public int GetDynamicHeightSum()
        {
            int temp = 0;
            for (int i = 0; i < Controls.Count; i++)
            {
                Point loc = Controls[i].Location;
                if (loc.Y + Controls[i].Height > temp)
                {
                    temp = Controls[i].Location.Y + Controls[i].Height;
                }
            }
            return temp;
        }

        /// <summary>
        /// A headerless container forwards the call to the container that owns its parent
        /// RollableCtrl, since that header may be bound to this one's paging. A collapsed container
        /// hides both buttons.
        /// </summary>
        public void SetButtonState()
        {
            if (Header == null)
            {
                RollableCtrl roller = this.Parent as RollableCtrl;
                if (roller != null && roller.Parent is ContainerCtrl)
                {
                    (roller.Parent as ContainerCtrl).SetButtonState();
                }
                return;
            }

            if (!IsExpanded)
            {
                Header.PreviousButtonState = ButtonState.Hide;
                Header.NextButtonState = ButtonState.Hide;
                return;
            }

            ContainerCtrl sub = this;
            // For a single headerless child the page range checked is the child's, matching the
            // rebinding in GenerateRollableFromInfo.
            if (IsSubNoHeader)
            {
                if (mRollableCtrl != null && mRollableCtrl.SubCtrlArray != null && mRollableCtrl.SubCtrlArray.Count == 1)
                {
                    sub = mRollableCtrl.SubCtrlArray[0] as ContainerCtrl;
                }
            }

            if (InfoNode != null && sub != null)
            {
                // Buttons show only when items exceed one page. Previous is disabled on the first
                // page and next on the last; with count 12, capacity 5 and begin 10, next is
                // disabled because 15 >= 12.
                if (sub.TangibleSubControlCount() > sub.PageCapacity)
                {
                    Header.NextButtonState = ButtonState.Normal;
                    Header.PreviousButtonState = ButtonState.Normal;
                    if (sub.PageBegin <= 0)
                    {
                        Header.PreviousButtonState = ButtonState.Disabled;
                    }
                    if (sub.PageBegin + sub.PageCapacity >= sub.TangibleSubControlCount())
                    {
                        Header.NextButtonState = ButtonState.Disabled;
                    }
                }
                else
                {
                    Header.PreviousButtonState = ButtonState.Hide;
                    Header.NextButtonState = ButtonState.Hide;
                }
            }
        }

        /// <summary>
        /// Keeps the body's width and ends the container at the body's bottom edge; PanelCtrl
        /// overrides this to restack all parts.
        /// </summary>
        public virtual void SubRollableResize(object sender, EventArgs e)
        {
            if (mRollableCtrl == null) return;

            int width = mRollableCtrl.Width;
            Size = new Size(width, mRollableCtrl.Location.Y + mRollableCtrl.Height);
        }

        public void SetAnimationVelocity(int iVelocity)
        {
            // Also passed down so nested containers inside the body animate at the same speed.
            mAnimationVelocity = iVelocity;
            if (mRollableCtrl != null)
            {
                mRollableCtrl.SetAnimationVelocity(iVelocity);
            }
        }

        public void SetAnimationRefreshTime(int iRefreshTime)
        {
            mRefreshTime = iRefreshTime;
            if (mRollableCtrl != null)
            {
                mRollableCtrl.SetAnimationRefreshTime(iRefreshTime);
            }
        }

        /// <summary>
        /// Converts body height to milliseconds; 240 px at velocity 800 gives 300 ms. A velocity of
        /// 0 keeps the previous duration instead of dividing.
        /// </summary>
        public void CalculateRollDownTime()
        {
            if (mRollableCtrl == null) return;

            if (mAnimationVelocity == 0) return;

            int height = mRollableCtrl.Height;
            mExpandTime = 1000 * height / mAnimationVelocity;
        }

        public void CalculateRollUpTime()
        {
            if (mRollableCtrl == null) return;

            if (mAnimationVelocity == 0) return;

            int height = mRollableCtrl.Height;
            mCollapseTime = 1000 * height / mAnimationVelocity;
        }

        public void CalculateGoNextTime()
        {
            if (mRollableCtrl == null) return;

            if (mAnimationVelocity == 0) return;

            int height = mRollableCtrl.Height;
            mPageShiftTime = 1000 * height / mAnimationVelocity;
        }

        public void CalculateGoPreviousTime()
        {
            if (mRollableCtrl == null) return;

            if (mAnimationVelocity == 0) return;

            // Uses the height of the page being revealed instead of the whole body.
            mPageShiftTime = 1000 * PageDistance / mAnimationVelocity;
        }

        /// <summary>
        /// Pushes the width to every part and sets the height to the sum of their heights without
        /// moving them.
        /// </summary>
        public void SetWidth(int iWidth)
        {
            mWidth = iWidth;

            int height = 0;

            if (Header != null)
            {
                Header.SetWidth(iWidth);
                height += Header.Height;
            }

            if (mRollableCtrl != null)
            {
                mRollableCtrl.SetWidth(iWidth);
                height += mRollableCtrl.Height;
            }

            if (Footer != null)
            {
                Footer.SetWidth(iWidth);
                height += Footer.Height;
            }

            Size = new Size(iWidth, height);
        }

        /// <summary>
        /// Lets each part recompute its size, then restacks them top to bottom. The width is taken
        /// from the last part present.
        /// </summary>
        public void ResetFontAndSize()
        {
            int height = 0;
            int width = 0;
            if (Header != null)
            {
                Header.ResetFontAndSize();
                height += Header.Height;
                width = Header.Width;
            }

            if (mRollableCtrl != null)
            {
                mRollableCtrl.ResetFontAndSize();
                mRollableCtrl.Location = new Point(0, height);
                height += mRollableCtrl.Height;
                width = mRollableCtrl.Width;
            }

            if (Footer != null)
            {
                Footer.ResetFontAndSize();
                Footer.Location = new Point(0, height);
                height += Footer.Height;
                width = Footer.Width;
            }

            Size = new Size(width, height);
        }

        public virtual void SetLinkItemTailClicked(LinkItemTailClickedEventHandler hd)
        {
            // Without a body (collapsed) there are no link items to hook.
            if (mRollableCtrl == null) return;
            mRollableCtrl.SetLinkItemTailClicked(hd);
        }

        #region Hyper Links
        public virtual LinkItemCtrl GotoNextHyperLink(LinkItemCtrl now)
        {
            // All hyperlink navigation is delegated to the body; when collapsed the results are
            // null or false.
            if (mRollableCtrl == null) return null;

            return mRollableCtrl.GotoNextHyperLink(now);
        }

        public virtual LinkItemCtrl GotoFirstHyperLink()
        {
            if (mRollableCtrl == null) return null;

            return mRollableCtrl.GotoFirstHyperLink();
        }

        public virtual bool IsLastHyperLink(LinkItemCtrl now)
        {
            if (mRollableCtrl == null || now == null) return false;

            return mRollableCtrl.IsLastHyperLink(now);
        }

        public virtual bool HasHyperLink()
        {
            if (null == mRollableCtrl)
            {
                return false;
            }
            else
            {
                return mRollableCtrl.HasHyperLink();
            }
        }
        #endregion
        /// <summary>
        /// Stacks header, body and footer from 0 with no gaps and returns the total height; the
        /// container's own size is left for the caller.
        /// </summary>
        public int ReCalLocation()
        {
            int height = 0;

            if (Header != null)
            {
                Header.Location = new Point(0, height);
                height += Header.Height;
            }

            if (mRollableCtrl != null)
            {
                mRollableCtrl.Location = new Point(0, height);
                height += mRollableCtrl.Height;
            }

            if (Footer != null)
            {
                Footer.Location = new Point(0, height);
                height += Footer.Height;
            }

            return height;
        }

        public virtual void ResetFavoriteIcon()
        {
            if (null == mRollableCtrl)
            {
                return;
            }

            mRollableCtrl.ResetFavoriteIcon();
        }

        /// <summary>
        /// Picks the last item of the body as the drag target. A CategoryCtrl looks for a
        /// LinkItemCtrl there, and other containers look for a ContainerCtrl, which recurses.
        /// BeforeTheDraging marks only that deepest last item and falls back to the header when no
        /// such item exists. NoneBusiness clears the header and the last item. Draging touches only
        /// the header.
        /// </summary>
        public void SetDragDropState(DragDropState ddState)
        {
            mDragDropState = ddState;
            ContainerCtrl subCategory = null;
            LinkItemCtrl subLinkItem = null;
            if(mRollableCtrl != null && mRollableCtrl.SubCtrlArray.Count != 0)
            {
                if (this is CategoryCtrl) 
                {
                    subLinkItem = mRollableCtrl.SubCtrlArray[mRollableCtrl.SubCtrlArray.Count-1] as LinkItemCtrl;
                }
                else 
                {
                    subCategory = mRollableCtrl.SubCtrlArray[mRollableCtrl.SubCtrlArray.Count-1] as ContainerCtrl;
                }
            }
            switch (ddState)
            {
                case DragDropState.BeforeTheDraging :
                if (subCategory != null) { subCategory.SetDragDropState(ddState); subCategory.Invalidate();}
                else if (subLinkItem != null) { subLinkItem.SetDragDropState(ddState); subLinkItem.Invalidate();}
                else if(Header != null) { Header.DragDropState = ddState; Header.Invalidate();}
                break;
                case DragDropState.NoneBusiness :
                if (Header != null) { Header.DragDropState = ddState; Header.Invalidate();}
                if (subCategory != null) { subCategory.SetDragDropState(ddState); subCategory.Invalidate();}
                if (subLinkItem != null) { subLinkItem.SetDragDropState(ddState); subLinkItem.Invalidate();}
                break;
                case DragDropState.Draging :
                if (Header != null) { Header.DragDropState = ddState; Header.Invalidate();}
                break;
            }
        }

        public DragDropState DragDropState
        {
            get
            {
                return mDragDropState;
            }
        }
    }
}
