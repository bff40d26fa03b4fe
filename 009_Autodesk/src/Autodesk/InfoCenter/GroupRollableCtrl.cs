/*
 * Shows one page of category controls for a collection node and pages through the node's tangible
 * sub-nodes. GenerateCtrlFromInfo builds the page that starts at PageBegin and stacks it
 * vertically. AddNextCtrlFromInfo, and the animated branch of AddPreviousCtrlFromInfo, build the
 * neighbouring page next to the current one and move the current categories into mOldSubCtrlArray,
 * so RemoveOldCtrl in the base class can drop them later. All three builders need a ContainerCtrl
 * parent, whose animation velocity and refresh time are handed to each new CategoryCtrl. None of
 * them moves PageBegin; they only read it through the node.
 */
namespace Autodesk.InfoCenter
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for GroupRollableCtrl.
    /// </summary>
    internal class GroupRollableCtrl: RollableCtrl
    {
        public GroupRollableCtrl(CollectionNode node)
        {
            mInfoNode = node;
            // Base members such as PositionSubCtrl and SubCtrlResize walk this list, so it has to
            // exist before any layout happens.
            SubCtrlArray = new ArrayList();
        }

        /// <summary>
        /// Create a new CategroyCtrl.
        /// </summary>
        /// <param name="ic">The info node.</param>
        /// <returns>The new created category.</returns>
        public CategoryCtrl NewCategoryCtrl(CategoryNode ic, int iVelocity, int iRefreshTime)
        {
            // The palette and width are set before the category builds its content. The header
            // handlers let the category be dragged by its header, and the Resize hook restacks
            // later siblings when its height changes.
            CategoryCtrl categroyCtrl = new CategoryCtrl(ic, iVelocity, iRefreshTime);
            categroyCtrl.mPalette = mPalette;
            categroyCtrl.SetWidth(mWidth);
            categroyCtrl.GenerateCtrlFromInfo();
            SetHeaderEventHandler(categroyCtrl.Header);
            categroyCtrl.Resize += new EventHandler(this.SubCtrlResize);
            categroyCtrl.BoldNewLinkItemHeader();
            return categroyCtrl;
        }

        /// <summary>
        /// Read information and generate controls.
        /// </summary>
        public override void GenerateCtrlFromInfo()
        {
            ContainerCtrl parent = this.Parent as ContainerCtrl;
            // The list is cleared before the checks, so with no node or no parent it ends up
            // empty; controls already in Controls are left as they are.
            SubCtrlArray.Clear();

            if (mInfoNode == null || parent == null)
                return;

            int iPos = 0;
            CategoryCtrl categoryCtrl = null;
            // Starts at PageBegin and stops at the node's end or after PageCapacity categories.
            // Example: PageBegin 5, capacity 5 and 7 sub-nodes give two categories, for sub-nodes
            // 5 and 6.
            for (int i = PageBegin; i < mInfoNode.GetTangibleSubNodeCount(); i++)
            {
                if (SubCtrlArray.Count == PageCapacity)
                    break;

                categoryCtrl = NewCategoryCtrl((CategoryNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                SubCtrlArray.Add(categoryCtrl);
                this.Controls.Add(categoryCtrl);

                // Each category goes under the one before it, so iPos ends up as the total height.
                categoryCtrl.Location = new Point(0, iPos);
                iPos += categoryCtrl.Height;
            }

            // With no category made, the size is left unchanged; otherwise the width follows the
            // last category.
            if (categoryCtrl != null)
                this.Size = new System.Drawing.Size(categoryCtrl.Width, iPos);
        }

        /// <summary>
        /// Show next information.
        /// </summary>
        public override void AddNextCtrlFromInfo()
        {
            ContainerCtrl parent = this.Parent as ContainerCtrl;
            // Returns when there is no later page. Example: PageBegin 5, capacity 5 and 10
            // sub-nodes give 10 >= 10, so nothing happens; with 12 sub-nodes, sub-nodes 10 and 11
            // are built.
            if (PageBegin + PageCapacity >= mInfoNode.GetTangibleSubNodeCount() || parent == null)
                return;

            int iAddPos = PageBegin + PageCapacity;

            //
            // Store the old categories.
            //
            mOldSubCtrlArray = new ArrayList();
            // The current categories are copied into a fresh list because SubCtrlArray is cleared
            // next; they stay in Controls until RemoveOldCtrl takes them out.
            foreach (CategoryCtrl category in SubCtrlArray)
            {
                mOldSubCtrlArray.Add(category);
            }

            SubCtrlArray.Clear();

            //
            // Generate new categories.
            //
            int iPos = this.Height;
            CategoryCtrl categoryCtrl = null;
            // New categories start at this control's current height, below the old ones, so both
            // pages sit in Controls at once.
            for (int i = iAddPos; i < mInfoNode.GetTangibleSubNodeCount(); i++)
            {
                // Returning here ends the method just as leaving the loop would.
                if (SubCtrlArray.Count == PageCapacity)
                    return;

                categoryCtrl = NewCategoryCtrl((CategoryNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                SubCtrlArray.Add(categoryCtrl);
                this.Controls.Add(categoryCtrl);

                categoryCtrl.Location = new Point(0, iPos);
                iPos += categoryCtrl.Height;
            }
        }

        /// <summary>
        /// Show previous information.
        /// </summary>
        public override void AddPreviousCtrlFromInfo()
        {
            ContainerCtrl parent = this.Parent as ContainerCtrl;
            // Returns unless a whole page fits before PageBegin. Example: PageBegin 5 with
            // capacity 5 builds sub-nodes 0 to 4; PageBegin 3 gives -2 and returns.
            if (PageBegin - PageCapacity < 0 || parent == null)
                return;

            int iAddPos = PageBegin - PageCapacity;
            // This is the height before the new page is added; it sizes the control once both
            // pages are present.
            int iOldH = this.Height;

            //
            // Generate new categories
            //
            int iPos = 0;
            int iAddNum = 0;
            CategoryCtrl categoryCtrl = null;
            int i;

            // With animation, the previous page is placed above the current one. Without it, the
            // control is rebuilt holding only the previous page.
            if (mPalette != null && mPalette.mAnimateEffect)
            {
                for (i = iAddPos; i < mInfoNode.GetTangibleSubNodeCount(); i++)
                {
                    if (iAddNum == PageCapacity)
                        break;

                    categoryCtrl = NewCategoryCtrl((CategoryNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                    // Inserting at iAddNum keeps the new categories ahead of the old ones in the
                    // list, in sub-node order.
                    SubCtrlArray.Insert(iAddNum, categoryCtrl);
                    this.Controls.Add(categoryCtrl);

                    categoryCtrl.Location = new Point(0, iPos);
                    iPos += categoryCtrl.Height;
                    iAddNum++;
                }

                //
                // Put the old categories backward.
                //
                mOldSubCtrlArray = new ArrayList();

                // Entries from iAddNum onward are the old categories. Walking from the end lets
                // RemoveAt run without shifting entries not yet visited. Each old category is
                // pushed down by the new page height iPos and saved, in reverse order, in
                // mOldSubCtrlArray.
                for (i = SubCtrlArray.Count - 1; i >= iAddNum; i--)
                {
                    Control ctrl = (Control)SubCtrlArray[i];
                    ctrl.Location = new Point(0, ctrl.Location.Y + iPos);
                    mOldSubCtrlArray.Add(ctrl);
                    SubCtrlArray.RemoveAt(i);
                }

                // Moving this control up by iPos keeps the old categories at the same spot on
                // screen, with the new page above them. Example: old height 300 and a new page of
                // 200 put the new page at 0-200 and the old one at 200-500; Location.Y drops by
                // 200 and the height becomes 500.
                this.Location = new System.Drawing.Point(this.Location.X, this.Location.Y - iPos);

                if (categoryCtrl != null)
                    this.Size = new System.Drawing.Size(categoryCtrl.Width, iOldH + iPos);
            }
            else
            {
                //
                // Clear all the content in this control.
                // And then regenerate all the content
                //
                this.Controls.Clear();
                // On this path the old categories are not kept in mOldSubCtrlArray; Controls.Clear
                // drops them.
                SubCtrlArray.Clear();
                for (i = iAddPos; i < mInfoNode.GetTangibleSubNodeCount(); i++)
                {
                    if (iAddNum == PageCapacity)
                        break;

                    categoryCtrl = NewCategoryCtrl((CategoryNode)(mInfoNode.GetTangibleSubNodeAt(i)), parent.AnimationVelocity, parent.RefreshTime);
                    SubCtrlArray.Add(categoryCtrl);
                    this.Controls.Add(categoryCtrl);

                    categoryCtrl.Location = new Point(0, iPos);
                    iPos += categoryCtrl.Height;
                    iAddNum++;
                }

                this.Size = new System.Drawing.Size(categoryCtrl.Width, iPos);
            }
        }
    };
}
