/*
 * Shows the group controls for a collection node, one GroupCtrl per tangible sub-node, stacked
 * vertically under a ContainerCtrl parent. The constructor writes a page capacity of 100 into the
 * node. The paging code otherwise mirrors the category version, so while the node keeps that
 * capacity, AddNextCtrlFromInfo does nothing unless PageBegin + 100 is below the sub-node count.
 * Likewise, AddPreviousCtrlFromInfo does nothing unless PageBegin is at least 100.
 */
namespace Autodesk.InfoCenter
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for PanelRollableCtrl.
    /// </summary>
    internal class PanelRollableCtrl: RollableCtrl
    {
        /// <summary>
        /// This is the page size forced onto the node by the constructor; the base PageCapacity
        /// property reads it back from the node.
        /// </summary>
        private static int UnlimitedPageCapacity = 100;

        public PanelRollableCtrl(CollectionNode node)
        {
            mInfoNode = node;
            // The value is written into the node itself, so every reader of node.PageCapacity,
            // including the base PageCapacity property, sees 100. The node must not be null.
            node.PageCapacity = PanelRollableCtrl.UnlimitedPageCapacity;
            SubCtrlArray = new ArrayList();
        }

        /// <summary>
        /// Create a new group ctrl and add it to this.SubCtrlArray.
        /// </summary>
        /// <param name="ig">The GroupNode Info.</param>
        /// <returns>The group ctrl.</returns>
        private GroupCtrl NewGroupCtrl(GroupNode ig, int iVelocity, int iRefreshTime)
        {
            // Same setup as a new category, without the bold-header step: palette and width first,
            // then content, header drag handlers and the Resize hook that restacks later siblings.
            GroupCtrl group = new GroupCtrl(ig, iVelocity, iRefreshTime);
            group.mPalette = mPalette;
            group.SetWidth(mWidth);
            group.GenerateCtrlFromInfo();
            SetHeaderEventHandler(group.Header);
            group.Resize += new EventHandler(this.SubCtrlResize);
            return group;
        }

        /// <summary>
        /// Read information and generate controls.
        /// </summary>
        public override void GenerateCtrlFromInfo()
        {
            // The list is cleared before the checks, so without a node or a ContainerCtrl parent
            // it stays empty.
            SubCtrlArray.Clear();

            ContainerCtrl parent = this.Parent as ContainerCtrl;
            if (mInfoNode == null || parent == null)
                return;

            int iPos = 0;
            GroupCtrl groupCtrl = null;
            // Starts at PageBegin and stops at the node's end, or after 100 groups while the
            // constructor's capacity holds.
            for ( int i = PageBegin; i < mInfoNode.GetTangibleSubNodeCount(); i++)
            {
                if (SubCtrlArray.Count == PageCapacity)
                    break;

                groupCtrl = NewGroupCtrl((GroupNode)mInfoNode.GetTangibleSubNodeAt(i), parent.AnimationVelocity, parent.RefreshTime);
                SubCtrlArray.Add(groupCtrl);
                this.Controls.Add(groupCtrl);

                groupCtrl.Location = new Point(0, iPos);
                iPos += groupCtrl.Height;
            }

            // The size is only set when a group was made; the width comes from the last group.
            if (groupCtrl != null)
                this.Size = new System.Drawing.Size(groupCtrl.Width, iPos);
        }

        /// <summary>
        /// Show next information.
        /// </summary>
        public override void AddNextCtrlFromInfo()
        {
            ContainerCtrl parent = this.Parent as ContainerCtrl;
            // Example: PageBegin 0 with 150 groups gives 100 < 150, so groups 100 to 149 are built
            // below the current ones.
            if (PageBegin + PageCapacity >= mInfoNode.GetTangibleSubNodeCount() || parent == null)
                return;

            int iAddPos = PageBegin + PageCapacity;

            //
            // Store the old groups.
            //
            mOldSubCtrlArray = new ArrayList();
            // The groups are copied before SubCtrlArray is cleared; they stay in Controls until
            // RemoveOldCtrl removes them.
            foreach (GroupCtrl group in SubCtrlArray)
            {
                mOldSubCtrlArray.Add(group);
            }

            SubCtrlArray.Clear();

            //
            // Generate new groups.
            //
            int iPos = this.Height;
            GroupCtrl groupCtrl = null;
            // New groups start at the current height, under the old groups.
            for (int i = iAddPos; i < mInfoNode.GetTangibleSubNodeCount(); i++)
            {
                if (SubCtrlArray.Count == PageCapacity)
                    return;

                groupCtrl = NewGroupCtrl((GroupNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                SubCtrlArray.Add(groupCtrl);
                this.Controls.Add(groupCtrl);

                groupCtrl.Location = new Point(0, iPos);
                iPos += groupCtrl.Height;
            }
        }

        /// <summary>
        /// Show previous information.
        /// </summary>
        public override void AddPreviousCtrlFromInfo()
        {
            ContainerCtrl parent = this.Parent as ContainerCtrl;
            // Proceeds only when PageBegin is at least one page in. Example: PageBegin 100 builds
            // groups 0 to 99.
            if (PageBegin - PageCapacity < 0 || parent == null)
                return;

            int iAddPos = PageBegin - PageCapacity;

            //
            // Store the old group position and size.
            //
            int iOldH = this.Height;


            //
            // Generate new group and insert it into SubCtrlArray.
            //
            int iPos = 0;
            int iAddNum = 0;
            GroupCtrl groupCtrl = null;
            int i;
            //
            // Generate new groups.
            //
            if (mPalette != null && mPalette.mAnimateEffect)
            {
                // On the animated path, the previous page's groups are inserted ahead of the old
                // ones, and the old ones are then pushed down by the new height iPos.
                for (i = iAddPos; i < mInfoNode.GetTangibleSubNodeCount(); i++)
                {
                    if (iAddNum == PageCapacity)
                        break;

                    groupCtrl = NewGroupCtrl((GroupNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                    SubCtrlArray.Insert(iAddNum, groupCtrl);
                    this.Controls.Add(groupCtrl);

                    groupCtrl.Location = new Point(0, iPos);
                    iPos += groupCtrl.Height;
                    iAddNum++;
                }

                //
                // Put the old groups backward.
                //
                mOldSubCtrlArray = new ArrayList();

                // Old groups move to mOldSubCtrlArray from the end backwards, so RemoveAt leaves
                // the indexes still to be visited unchanged.
                for (i = SubCtrlArray.Count - 1; i >= iAddNum; i--)
                {
                    Control ctrl = (Control)SubCtrlArray[i];
                    ctrl.Location = new Point(0, ctrl.Location.Y + iPos);
                    mOldSubCtrlArray.Add(ctrl);
                    SubCtrlArray.RemoveAt(i);
                }

                // Shifting the control up by iPos and growing it to iOldH + iPos leaves the old
                // groups where they were on screen.
                this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y - iPos);

                if (groupCtrl != null)
                    this.Size = new System.Drawing.Size(groupCtrl.Width, iOldH + iPos);
            }
            else
            {
                //
                // Clear all the content in this control.
                // And then regenerate all the content
                //
                this.Controls.Clear();
                // Without animation, the old groups are discarded outright instead of being saved
                // for RemoveOldCtrl.
                SubCtrlArray.Clear();
                for (i = iAddPos; i < mInfoNode.GetTangibleSubNodeCount(); i++)
                {
                    if (iAddNum == PageCapacity)
                        break;

                    groupCtrl = NewGroupCtrl((GroupNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                    SubCtrlArray.Add(groupCtrl);
                    this.Controls.Add(groupCtrl);

                    groupCtrl.Location = new Point(0, iPos);
                    iPos += groupCtrl.Height;
                    iAddNum++;
                }

                this.Size = new System.Drawing.Size(groupCtrl.Width, iPos);
            }
        }
    };
}
