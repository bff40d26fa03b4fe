/*
 * Stacks a list of child controls vertically and supplies what the group and panel variants share.
 * That covers restacking, passing width, animation, font, favourite-icon and link-click settings
 * to child ContainerCtrl entries, hyperlink navigation, change tracking and drag-and-drop
 * reordering. SubCtrlArray holds the children in display order, mOldSubCtrlArray holds a page
 * waiting for RemoveOldCtrl, and PageBegin, PageCapacity and InfoTree come from mInfoNode. A drag
 * runs as follows: a header mouse-down starts a timer, DragBegin calls DoDragDrop, and drag-over
 * and drag-leave mark target states. The drop rotates the node's sub-tree and the children's
 * InfoNode values, then sets mOrderChanged.
 */
namespace Autodesk.InfoCenter
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for RollableCtrl.
    /// </summary>
    internal class RollableCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The subclasses pass this to each child; its mAnimateEffect decides between the animated
        /// path and a rebuild when paging back.
        /// </summary>
        public InfoPalette mPalette = null;

        /// <summary>
        /// Set only by a completed drop in SubHeaderDragDrop, and read through IsOrderChanged.
        /// </summary>
        private bool mOrderChanged = false;
        /// <summary>
        /// Null until a subclass assigns SubCtrlArray; a subclass must set it before any layout,
        /// drag or navigation member runs.
        /// </summary>
        private ArrayList mSubCtrlArray = null;

        public CollectionNode mInfoNode;

        /// <summary>
        /// Milliseconds a header must stay pressed before a drag starts.
        /// </summary>
        private static int DefaultDragStayTime = 500;
        /// <summary>
        /// Starting width for new children; SetWidth and StandardWidth replace it.
        /// </summary>
        protected int mWidth = InfoToolbar.INFO_TOOLBAR_WIDTH;

        /// <summary>
        /// Non-null only while a press is waiting to become a drag; SubHeaderMouseUp or DragBegin
        /// sets it back to null.
        /// </summary>
        protected Timer mDragDropTimer;
        /// <summary>
        /// The child container whose header was pressed. It becomes the drag data, and a drop is
        /// acted on only while it is set.
        /// </summary>
        public ContainerCtrl mDragDropSrcCtrl;

        /// <summary>
        /// Controls of a page being replaced; they stay in Controls until RemoveOldCtrl removes
        /// them.
        /// </summary>
        protected ArrayList mOldSubCtrlArray = null;


        //------------------------------------------------------------------

        public RollableCtrl()
        {
            // Together these styles turn on double-buffered painting done wholly by the control,
            // which cuts flicker while children move.
            this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Sub interface

        /// <summary>
        /// Position sub header and itemlists.
        /// </summary>
        public void PositionSubCtrl()
        {
            // Restacks SubCtrlArray entries in list order, keeping each X, and sets the height to
            // the total. Controls that are in Controls but not in the list are not moved. Example:
            // heights 40 and 60 give Y 0 and 40 and a height of 100.
            int iStartY = 0;

            foreach (Control ctrl in SubCtrlArray)
            {
                ctrl.Location = new System.Drawing.Point(ctrl.Location.X, iStartY);
                iStartY = ctrl.Location.Y + ctrl.Height;
            }

            this.Size = new System.Drawing.Size(this.Size.Width, iStartY);
        }

        /// <summary>
        /// Get the real size of the control.
        /// </summary>
        /// <returns>Max control height, not the same with this.Height.</returns>
        public int GetDynamicHeightSum()
        {
            // Takes the lowest bottom edge across all of Controls, old page included, so after
            // AddNextCtrlFromInfo it can exceed Height. Example: controls at Y 0 height 300 and Y
            // 300 height 120 give 420.
            int iHeight = 0;

            for (int i = 0; i < this.Controls.Count; i++)
            {
                Point point = this.Controls[i].Location;

                if (point.Y + this.Controls[i].Height > iHeight)
                    iHeight = this.Controls[i].Location.Y + this.Controls[i].Height;
            }

            return iHeight;
        }

        /// <summary>
        /// Remove the controls in the arrary from this.Controls.
        /// </summary>
        /// <param name="arControl">The arrary of the control.</param>
        public void RemoveControls(ArrayList arControl)
        {
            // A null list is accepted and ignored.
            if (arControl == null)
                return;

            foreach (Control ctrl in arControl)
                this.Controls.Remove(ctrl);
        }

        #endregion Sub interface

        /// <summary>
        /// Drag drop events handling.
        /// </summary>
        /// <param name="gfbevent"></param>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs gfbevent)
        {
            base.OnGiveFeedback(gfbevent);
            // Default drag cursors are switched off, so the Fist resource cursor shows while this
            // control is the drag source.
            gfbevent.UseDefaultCursors = false;
            Cursor.Current = (Cursor)LocalResources.GetObject("Fist");
        }

        /// <summary>
        /// Set the event handler for the subheader.
        /// </summary>
        /// <param name="header">The header whose events handlers need be set.</param>
        public void SetHeaderEventHandler(HeaderCtrl header)
        {
            if (header == null)
                return;

            // Each call adds another subscription, so a header passed twice raises every handler
            // twice.
            header.MouseDown += new MouseEventHandler(SubHeaderMouseDown);
            header.DragEnter += new DragEventHandler(SubHeaderDragEnter);
            header.DragOver += new DragEventHandler(SubHeaderDragOver);
            header.DragLeave += new EventHandler(SubHeaderDragLeave);
            header.DragDrop += new DragEventHandler(SubHeaderDragDrop);
            header.MouseUp += new MouseEventHandler(SubHeaderMouseUp);
        }

        /// <summary>
        /// Resize the sub ctrl.
        /// </summary>
        /// <param name="sender">The sender that asks for resize.</param>
        /// <param name="e"></param>
        public void SubCtrlResize(object sender, EventArgs e)
        {
            // Restacks the entries after the sender, each under the previous one, and sets the
            // height to the last bottom edge. If the sender is not in the list, IndexOf gives -1
            // and every entry is restacked from just under the sender. Example: a sender at Y 50
            // that grows to 120 moves the next entry to Y 170.
            int iIndex = SubCtrlArray.IndexOf(sender);

            System.Windows.Forms.Control prevSender = sender as System.Windows.Forms.Control;
            System.Windows.Forms.Control currentSender = null;

            for (int i = iIndex + 1; i < SubCtrlArray.Count; i++)
            {
                currentSender = (System.Windows.Forms.Control)SubCtrlArray[i];
                currentSender.Location = new System.Drawing.Point(
                    currentSender.Location.X, prevSender.Location.Y + prevSender.Height );

                prevSender = currentSender;
            }

            this.Size = new System.Drawing.Size(this.Size.Width, prevSender.Location.Y + prevSender.Height);
        }

        #region Give for content

        /// <summary>
        /// Set animation velocity.
        /// </summary>
        /// <param name="iVelocity">The value to set.</param>
        public void SetAnimationVelocity(int iVelocity)
        {
            // Only ContainerCtrl entries receive the value; other entries are skipped.
            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl ctrl = SubCtrlArray[i] as ContainerCtrl;

                if (ctrl != null)
                    ctrl.SetAnimationVelocity(iVelocity);
            }
        }

        /// <summary>
        /// Set animation refresh time.
        /// </summary>
        /// <param name="iRefreshTime">The value to set.</param>
        public void SetAnimationRefreshTime(int iRefreshTime)
        {
            // Same forwarding as SetAnimationVelocity, for the refresh time.
            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl ctrl = SubCtrlArray[i] as ContainerCtrl;

                if (ctrl != null)
                    ctrl.SetAnimationRefreshTime(iRefreshTime);
            }
        }

        /// <summary>
        /// Set the standard width.
        /// </summary>
        public virtual void SetWidth(int iWidth)
        {
            // The width is stored even when there are no children, so later ones get it through
            // NewCategoryCtrl or NewGroupCtrl.
            mWidth = iWidth;

            int iCurH = 0;

            // Only ContainerCtrl entries are resized and restacked; the height is their sum and
            // the width is iWidth.
            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl ctrl = SubCtrlArray[i] as ContainerCtrl;

                if (ctrl != null)
                {
                    ctrl.SetWidth(iWidth);

                    ctrl.Location = new Point(ctrl.Location.X, iCurH);
                    iCurH += ctrl.Height;
                }
            }

            this.Size = new Size(iWidth, iCurH);
        }

        /// <summary>
        /// Set the LinkItemTailClicked event handler.
        /// </summary>
        /// <param name="hd">The new event handler.</param>
        public virtual void SetLinkItemTailClicked(LinkItemTailClickedEventHandler hd)
        {
            if (SubCtrlArray == null)
                return;

            // Both checks run on every entry: a LinkItemCtrl gets the handler stored, and a
            // ContainerCtrl passes it down to its own children.
            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                Object obj = SubCtrlArray[i];
                if (obj is LinkItemCtrl)
                    ((LinkItemCtrl)obj).mLinkItemTailClicked = hd;

                if (obj is ContainerCtrl)
                    ((ContainerCtrl)obj).SetLinkItemTailClicked(hd);
            }
        }

        /// <summary>
        /// Remove the old controls that no longer need to be displayed.
        /// </summary>
        public void RemoveOldCtrl()
        {
            // After the old page is removed, the remaining Controls are restacked from Y 0 at X 0.
            // They follow Controls order, not SubCtrlArray order, and the height shrinks to fit;
            // mOldSubCtrlArray itself is not cleared. Example: after AddNextCtrlFromInfo, the new
            // page at Y 300 moves to Y 0.
            RemoveControls(mOldSubCtrlArray);

            int iCurPos = 0;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control ctrl = this.Controls[i];
                ctrl.Location = new System.Drawing.Point(0, iCurPos);
                iCurPos += ctrl.Height;
            }

            this.Size = new System.Drawing.Size(this.Size.Width, iCurPos);
        }

        /// <summary>
        /// Adjust the location, width and height of the link ctrl.
        /// </summary>
        public virtual void ResetFontAndSize()
        {
            // Each container reflows its font and size and is then stacked. The width becomes that
            // of the last container, or 0 when there is none.
            int iCurH = 0;
            int iCurW = 0;

            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl ctrl = SubCtrlArray[i] as ContainerCtrl;

                if (ctrl != null)
                {
                    ctrl.ResetFontAndSize();

                    ctrl.Location = new Point(0, iCurH);
                    iCurH += ctrl.Height;
                    iCurW = ctrl.Width;
                }
            }
            this.Size = new Size(iCurW, iCurH);
        }

        /// <summary>
        /// This function will be called when the favorite icon configuration has changed.
        /// </summary>
        public virtual void ResetFavoriteIcon()
        {
            // Reads the field directly, so a null list is skipped; containers recurse and link
            // items refresh themselves.
            if (mSubCtrlArray != null)
            {
                for (int i = 0; i < mSubCtrlArray.Count; i++)
                {
                    ContainerCtrl container = mSubCtrlArray[i] as ContainerCtrl;
                    if (container != null)
                    {
                        container.ResetFavoriteIcon();
                    }
                    else
                    {
                        LinkItemCtrl link = mSubCtrlArray[i] as LinkItemCtrl;
                        if (link != null)
                        {
                            link.ResetFavoriteIcon();
                        }
                    }
                }
            }
        }

        #endregion Give for content


        #region Drag drop handle

        public void SubHeaderMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            HeaderCtrl header = sender as HeaderCtrl;
            if (header == null)
                return;

            Point pt = new Point(e.X, e.Y);
            Rectangle rectNext = header.GetNextRect();
            Rectangle rectPrev = header.GetPreviousRect();
            Rectangle rectTail = header.GetTailRect();

            // Presses inside the header's next, previous or tail rectangles never start a drag.
            if (!rectNext.Contains(pt) && !rectPrev.Contains(pt) && !rectTail.Contains(pt))
            {
                // The header type picks the source: a group header's parent as GroupCtrl, or a
                // category header's parent as CategoryCtrl. A null source returns before any timer
                // starts.
                if (header is GroupHeaderCtrl)
                    mDragDropSrcCtrl = header.Parent as GroupCtrl;

                if (header is CategoryHeaderCtrl)
                    mDragDropSrcCtrl = header.Parent as CategoryCtrl;

                if (mDragDropSrcCtrl == null)
                    return;

                // The drag begins only if this timer fires before mouse-up; SubHeaderMouseUp
                // cancels it on a short click.
                mDragDropTimer = new Timer();
                mDragDropTimer.Interval = DefaultDragStayTime;
                mDragDropTimer.Tick += new EventHandler(DragBegin);
                mDragDropTimer.Start();
            }
        }

        public void SubHeaderDragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Every drag entering a header is offered a move.
            e.Effect = DragDropEffects.Move;
        }

        public void SubHeaderDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (!(sender is HeaderCtrl))
                return;

            if (mDragDropSrcCtrl == null)
                return;

            // Only headers at this control's own level react: category headers inside a group,
            // group headers inside a panel.
            if (this is GroupRollableCtrl)
            {
                if (!(sender is CategoryHeaderCtrl))
                    return;
            }

            if (this is PanelRollableCtrl)
            {
                if (!(sender is GroupHeaderCtrl))
                    return;
            }

            HeaderCtrl header = sender as HeaderCtrl;
            ContainerCtrl container = header.Parent as ContainerCtrl;
            if (container == null)
                return;

            // The target is marked as being dragged over, and its previous sibling, or the
            // parent's header for the first entry, as the one before it.
            if (container.DragDropState != DragDropState.Draging)
                container.SetDragDropState(DragDropState.Draging);

            SetDDStateToControlBefore(container, DragDropState.BeforeTheDraging);
        }

        public void SubHeaderDragLeave(object sender, System.EventArgs e)
        {
            if (!(sender is HeaderCtrl))
                return;

            if (mDragDropSrcCtrl == null)
                return;

            if (this is GroupRollableCtrl)
            {
                if (!(sender is CategoryHeaderCtrl))
                    return;
            }

            if (this is PanelRollableCtrl)
            {
                if (!(sender is GroupHeaderCtrl))
                    return;
            }

            HeaderCtrl header = sender as HeaderCtrl;
            ContainerCtrl container = header.Parent as ContainerCtrl;
            if (container == null)
                return;

            // Both marks set during drag-over are cleared.
            container.SetDragDropState(DragDropState.NoneBusiness);
            SetDDStateToControlBefore(container, DragDropState.NoneBusiness);
        }

        public void SubHeaderDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (!(sender is HeaderCtrl))
                return;

            if (mDragDropSrcCtrl == null)
                return;

            if (this is GroupRollableCtrl)
            {
                if (!(sender is CategoryHeaderCtrl))
                    return;
            }

            if (this is PanelRollableCtrl)
            {
                if (!(sender is GroupHeaderCtrl))
                    return;
            }

            HeaderCtrl header = sender as HeaderCtrl;
            ContainerCtrl container = header.Parent as ContainerCtrl;

            ContainerCtrl ctrl = null;
            if (this is GroupRollableCtrl)
            {
                // The drag data is the container passed to DoDragDrop, read back by the type this
                // level handles.
                ctrl = (ContainerCtrl)(e.Data.GetData(typeof(CategoryCtrl)));
            }
            else if (this is PanelRollableCtrl)
            {
                ctrl = (ContainerCtrl)(e.Data.GetData(typeof(GroupCtrl)));
            }

            if (ctrl == null || container == null)
                return;

            // A container from another RollableCtrl is refused and that control's pending source
            // cleared, so drops reorder only within one control.
            if (ctrl != mDragDropSrcCtrl)
            {
                if (ctrl.Parent is RollableCtrl)
                {
                    ((RollableCtrl)ctrl.Parent).mDragDropSrcCtrl = null;
                    return;
                }
            }

            container.SetDragDropState(DragDropState.NoneBusiness);
            SetDDStateToControlBefore(container, DragDropState.NoneBusiness);

            int iSrcIndex = InfoTree.IndexOf(ctrl.InfoNode);
            int iDestIndex = InfoTree.IndexOf(container.InfoNode);
            // The source node moves to the destination index, and the nodes in between shift one
            // step toward the source. Example: source 1 and destination 3 give T[1]=T[2],
            // T[2]=T[3], T[3]=old T[1]; source 3 and destination 1 walk the other way.
            int iIncress = (iSrcIndex > iDestIndex) ? -1 : 1;
            int iIndex = iSrcIndex;

            CollectionNode Node = InfoTree[iIndex] as CollectionNode;
            if (Node == null)
                return;

            while (iIndex != iDestIndex)
            {
                InfoTree[iIndex] = InfoTree[iIndex + iIncress];
                iIndex += iIncress;
            }

            InfoTree[iIndex] = Node;

            //
            // Select
            //
            iSrcIndex = SubCtrlArray.IndexOf(ctrl);
            // The same rotation runs on the child controls, with indexes looked up separately in
            // SubCtrlArray. The controls stay in place and trade InfoNode values instead.
            iDestIndex = SubCtrlArray.IndexOf(container);
            iIncress = (iSrcIndex > iDestIndex) ? -1 : 1;
            iIndex = iSrcIndex;

            Node = ((ContainerCtrl)SubCtrlArray[iIndex]).InfoNode;
            if (Node == null)
                return;

            // Each control with a new node rebuilds its content, has handlers attached to its
            // header again and repaints.
            while (iIndex != iDestIndex)
            {
                ((ContainerCtrl)SubCtrlArray[iIndex]).InfoNode = ((ContainerCtrl)SubCtrlArray[iIndex + iIncress]).InfoNode;
                ((ContainerCtrl)SubCtrlArray[iIndex]).GenerateCtrlFromInfo();
                SetHeaderEventHandler(((ContainerCtrl)SubCtrlArray[iIndex]).Header);
                ((ContainerCtrl)SubCtrlArray[iIndex]).Invalidate();
                iIndex += iIncress;
            }

            ((ContainerCtrl)SubCtrlArray[iIndex]).InfoNode = Node;
            ((ContainerCtrl)SubCtrlArray[iIndex]).GenerateCtrlFromInfo();
            SetHeaderEventHandler(((ContainerCtrl)SubCtrlArray[iIndex]).Header);
            ((ContainerCtrl)SubCtrlArray[iIndex]).Invalidate();

            // Reset
            this.PositionSubCtrl();
            // Layout is refreshed for the new heights, the source is cleared, and the order is
            // flagged for IsNeedToSave.
            mDragDropSrcCtrl = null;

            mOrderChanged = true;
        }

        public void SubHeaderMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // With no pending timer, the drag has already started or never began, and the source
            // is left as is.
            if (mDragDropTimer == null)
                return;

            mDragDropTimer.Stop();
            mDragDropTimer = null;

            mDragDropSrcCtrl = null;
        }

        public void DragBegin(object sender, EventArgs e)
        {
            if (mDragDropTimer == null || mDragDropSrcCtrl == null)
                return;

            // Stopping the timer makes the tick fire once. DoDragDrop then runs the whole drag,
            // with the source container as the data.
            mDragDropTimer.Stop();
            mDragDropTimer = null;

            this.DoDragDrop(mDragDropSrcCtrl, DragDropEffects.Move);
        }

        /// <summary>
        /// Set the draging state for the drop before ctrl.
        /// </summary>
        public void SetDDStateToControlBefore(Control thisOne, DragDropState ddState)
        {
            // The entry before thisOne gets the state, and is repainted only when the state
            // changes. For the first entry, or one not in the list (IndexOf gives -1, so -2), the
            // parent ContainerCtrl's header gets it.
            int iIndex = SubCtrlArray.IndexOf(thisOne) - 1;

            if (iIndex >= 0)
            {
                ContainerCtrl ctrl = (ContainerCtrl)SubCtrlArray[iIndex];

                if (ctrl.DragDropState != ddState)
                {
                    ctrl.SetDragDropState(ddState);
                    ctrl.Invalidate();
                }
            }
            else if (this.Parent != null && this.Parent is ContainerCtrl && ((ContainerCtrl)this.Parent).Header != null)
            {
                ((ContainerCtrl)(this.Parent)).Header.SetDragDropState(ddState);
            }
        }

        #endregion Drag drop handle

        /// <summary>
        /// Read information and generate controls.
        /// </summary>
        public virtual void GenerateCtrlFromInfo()
        {
        }

        /// <summary>
        /// Show next information.
        /// </summary>
        public virtual void AddNextCtrlFromInfo()
        {
        }

        /// <summary>
        /// Show previous information.
        /// </summary>
        public virtual void AddPreviousCtrlFromInfo()
        {
        }

        /// <summary>
        /// Go to the next link after the next link.
        /// </summary>
        /// <param name="now">The next link.</param>
        /// <returns>The link after the next link.</returns>
        public virtual LinkItemCtrl GotoNextHyperLink(LinkItemCtrl now)
        {
            if (SubCtrlArray.Count == 0)
                return null;

            bool bIsLastHyperLink = false;
            LinkItemCtrl nextCtrl = null;

            // Each container is asked for the link after now. Once a container reports now as its
            // last link, the following containers are asked for their first link instead; the
            // result is null if none gives one.
            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl container = SubCtrlArray[i] as ContainerCtrl;

                if (container != null)
                {
                    if (bIsLastHyperLink)
                        nextCtrl = container.GotoFirstHyperLink();
                    else
                        nextCtrl = container.GotoNextHyperLink(now);

                    if (nextCtrl != null)
                        return nextCtrl;
                    else if (container.IsLastHyperLink(now))
                        bIsLastHyperLink = true;
                }
            }
            return nextCtrl;
        }

        /// <summary>
        /// Go to the first link.
        /// </summary>
        /// <returns>The first link.</returns>
        public virtual LinkItemCtrl GotoFirstHyperLink()
        {
            // Returns the first link of the earliest container that has any.
            if (SubCtrlArray.Count == 0)
                return null;

            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl container = SubCtrlArray[i] as ContainerCtrl;

                if (container != null)
                {
                    LinkItemCtrl firstLink = container.GotoFirstHyperLink();
                    if (firstLink != null)
                        return firstLink;
                }
            }
            return null;
        }

        /// <summary>
        /// Check if the next link is the last link of the control.
        /// </summary>
        /// <param name="now">The next link.</param>
        /// <returns>Whether the next link is the last link of the control.</returns>
        public virtual bool IsLastHyperLink(LinkItemCtrl now)
        {
            if (now == null || SubCtrlArray == null || SubCtrlArray.Count == 0)
                return false;

            // Scans from the end and skips containers without links; the last container that has
            // links decides whether now is the overall last link.
            for (int i = SubCtrlArray.Count - 1; i >= 0; i--)
            {
                ContainerCtrl ctrl = SubCtrlArray[i] as ContainerCtrl;

                if (ctrl != null)
                {
                    if (ctrl.IsLastHyperLink(now))
                        return true;
                    else if (ctrl.HasHyperLink())
                        return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Check if the control has link.
        /// </summary>
        /// <returns>True for yes. else false.</returns>
        public virtual bool HasHyperLink()
        {
            if (SubCtrlArray == null || SubCtrlArray.Count == 0)
                return false;

            // True as soon as any container child reports a link.
            for (int i = 0; i < SubCtrlArray.Count; i++)
            {
                ContainerCtrl ctrl = SubCtrlArray[i] as ContainerCtrl;

                if (ctrl != null)
                {
                    if (ctrl.HasHyperLink())
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Access the standard width.
        /// </summary>
        public int StandardWidth
        {
            get
            {
                return mWidth;
            }

            set
            {
                // Only stores the width; unlike SetWidth, it neither resizes nor restacks
                // children.
                mWidth = value;
            }
        }

        /// <summary>
        /// Check if the info tree has changed.
        /// </summary>
        public bool IsNeedToSave
        {
            get
            {
                // True when any child's page state changed, or the order changed here or in any
                // child.
                return this.IsPageStateChanged || this.IsOrderChanged;
            }
        }

        /// <summary>
        /// Check if the page state has changed.
        /// </summary>
        public bool IsPageStateChanged
        {
            get
            {
                if (SubCtrlArray == null)
                    return false;

                for (int i = 0; i < SubCtrlArray.Count; i++)
                {
                    ContainerCtrl container = SubCtrlArray[i] as ContainerCtrl;
                    if (container != null)
                    {
                        if (container.IsPageStateChanged)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Check if this rollablectrl must be saved.
        /// </summary>
        public bool IsOrderChanged
        {
            get
            {
                if (SubCtrlArray == null)
                {
                    // mOrderChanged is reported even without a list; otherwise a changed order in
                    // any child container also counts.
                    return mOrderChanged;
                }

                for (int i = 0; i < SubCtrlArray.Count; i++)
                {
                    ContainerCtrl container = SubCtrlArray[i] as ContainerCtrl;
                    if (container != null)
                    {
                        if (container.IsOrderChanged)
                        {
                            return true;
                        }
                    }
                }

                return mOrderChanged;
            }
        }

        /// <summary>
        /// Access the sub control array.
        /// </summary>
        public ArrayList SubCtrlArray
        {
            get
            {
                return mSubCtrlArray;
            }

            set
            {
                mSubCtrlArray = value;
            }
        }

        /// <summary>
        /// Access the page capacity.
        /// </summary>
        public int PageCapacity
        {
            get
            {
                if (mInfoNode != null)
                    return mInfoNode.PageCapacity;

                // Without a node, a page holds 5 entries and starts at 0.
                return 5;
            }
        }

        /// <summary>
        /// Access the current page begin.
        /// </summary>
        public int PageBegin
        {
            get
            {
                if (mInfoNode != null)
                    return mInfoNode.PageBegin;

                return 0;
            }
        }

        /// <summary>
        /// Access the inner info tree.
        /// </summary>
        public ArrayList InfoTree
        {
            get
            {
                if (mInfoNode != null)
                    return mInfoNode.SubInfoTree;

                // Null without a node.
                return null;
            }
        }

        /// <summary>
        /// Access the old sub ctrls.
        /// </summary>
        public ArrayList OldSubCtrlArray
        {
            get
            {
                // Lets outside code read or replace the page waiting for RemoveOldCtrl.
                return mOldSubCtrlArray;
            }

            set
            {
                mOldSubCtrlArray = value;
            }
        }
    };
}
