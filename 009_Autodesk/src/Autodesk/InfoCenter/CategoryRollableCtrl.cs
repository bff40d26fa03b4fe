/*
 * Shows one page of a category's link items as a vertical stack of LinkItemCtrl children, one for
 * each LinkItemNode in InfoTree, starting at PageBegin and holding at most PageCapacity entries.
 * GenerateCtrlFromInfo builds the page from scratch, and SetWidth and ResetFontAndSize re-stack
 * the children already there and resize this control to their total height. AddNextCtrlFromInfo
 * and AddPreviousCtrlFromInfo build the neighbouring page for rolling. The page being replaced
 * goes into mOldSubCtrlArray, and SubCtrlArray keeps only the newest page. The hyperlink methods
 * walk SubCtrlArray, so keyboard navigation only sees the current page.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace Autodesk.InfoCenter
{
    internal class CategoryRollableCtrl:RollableCtrl
    {
        /// <summary>
        /// Created per instance; every rebuild in GenerateCtrlFromInfo removes all its entries.
        /// </summary>
        public InfoToolTip mToolTip;

        /// <summary>
        /// SubCtrlArray starts empty, so the hyperlink methods return null or false until a page is
        /// generated.
        /// </summary>
        public CategoryRollableCtrl (CollectionNode node)
        {
            mInfoNode = node;
            SubCtrlArray = new ArrayList();
            mToolTip = new InfoToolTip();
        }

        /// <summary>
        /// mWidth is stored so that children created later by NewCtrlLinkItem get the same width.
        /// Children keep their X and are stacked from Y = 0; entries that are not LinkItemCtrl are
        /// skipped and add no height. Example: heights 20, 24, 20 give Y = 0, 20, 44 and a control
        /// height of 64.
        /// </summary>
        public override void SetWidth (int iWidth)
        {
            mWidth = iWidth;
            int iY = 0;

            for (int i = 0; i < SubCtrlArray.Count;++i)
            {
                LinkItemCtrl objLinkItemCtrl = SubCtrlArray[i] as LinkItemCtrl;
                if (objLinkItemCtrl != null)
                {
                    objLinkItemCtrl.SetWidth(iWidth);
                    objLinkItemCtrl.Location = new Point(objLinkItemCtrl.Location.X, iY);
                    iY += objLinkItemCtrl.Height;
                }
            }
            //set size for LinkItemCtrlCollection
            this.Size = new Size(iWidth, iY);
        }

        /// <summary>
        /// Each child first recomputes its own font and size, then is placed at X = 0. The
        /// control's width comes from the last LinkItemCtrl in the array, not the widest one, and
        /// an empty array gives a size of 0 by 0.
        /// </summary>
        public override void ResetFontAndSize ()
        {
            int iY = 0;
            int iWidth = 0;

            for (int i = 0; i < SubCtrlArray.Count; ++i)
            {
                LinkItemCtrl objLinkItemCtrl = SubCtrlArray[i] as LinkItemCtrl;
                if (objLinkItemCtrl != null)
                {
                    objLinkItemCtrl.ResetFontAndSize();

                    objLinkItemCtrl.Location = new Point(0, iY);
                    iY += objLinkItemCtrl.Height;
                    iWidth = objLinkItemCtrl.Width;
                }
            }
            this.Size = new Size(iWidth, iY);
        }

        /// <summary>
        /// The new item shares this control's palette, and it gets the palette's tail-click handler
        /// only when a palette is set. Its width is applied before its own GenerateCtrlFromInfo
        /// runs.
        /// </summary>
        public LinkItemCtrl NewCtrlLinkItem(LinkItemNode li)
        {
            LinkItemCtrl objLinkItemCtrl = new LinkItemCtrl(li);

            objLinkItemCtrl.mPalette = mPalette;
            if (mPalette != null)
            {
                objLinkItemCtrl.mLinkItemTailClicked = mPalette.mLinkItemTailClicked;
            }

            objLinkItemCtrl.SetWidth(mWidth);
            objLinkItemCtrl.GenerateCtrlFromInfo();

            return objLinkItemCtrl;
        }

        /// <summary>
        /// Clears the page list and the tooltip entries before rebuilding, so a repeated call does
        /// not add a second set of entries to SubCtrlArray.
        /// </summary>
        public override void GenerateCtrlFromInfo()
        {
            SubCtrlArray.Clear();
            mToolTip.RemoveAll();

            // With no InfoTree the page stays empty and the control keeps its previous size.
            if (InfoTree == null)
            {
                return;
            }

            int iY = 0;
            LinkItemCtrl objLinkItemCtrl = null;

            CategoryCtrl objCategory = this.Parent as CategoryCtrl;
            string strCategoryName = null;
            if (objCategory != null)
            {
                strCategoryName = objCategory.InfoNode.Title;
            }

            // The loop stops at PageCapacity children or at the end of the tree. Example:
            // PageBegin 10, PageCapacity 5 and Count 12 create only items 10 and 11.
            for (int i = PageBegin; i < InfoTree.Count; ++i)
            {
                if (SubCtrlArray.Count == PageCapacity)
                {
                    break;
                }
                objLinkItemCtrl = NewCtrlLinkItem((LinkItemNode)InfoTree[i]);
                SubCtrlArray.Add(objLinkItemCtrl);
                Controls.Add(objLinkItemCtrl);
                objLinkItemCtrl.Location = new Point(0, iY);
                iY += objLinkItemCtrl.Height;
            }

            //set size for LinkItemCtrlCollection
            if (objLinkItemCtrl != null)
            {
                // The size is set only when at least one item was created; an empty page leaves
                // the old size in place.
                this.Size = new Size(objLinkItemCtrl.Width, iY);
            }
        }

        public override void AddNextCtrlFromInfo()
        {
            // Returns when there is no item after the current page. Example: PageBegin 0,
            // PageCapacity 5 and Count 5 give 5 >= 5, so nothing is added.
            if (( PageBegin + PageCapacity ) >= InfoTree.Count)
            {
                return;
            }
            int iBegin = PageBegin + PageCapacity;
            // The current children are copied into mOldSubCtrlArray but stay in Controls, so both
            // pages are children while rolling.
            mOldSubCtrlArray = new ArrayList();
            //page rolling
            foreach (object o in SubCtrlArray)
            {
                mOldSubCtrlArray.Add(o);
            }
            SubCtrlArray.Clear();
            // New rows start at the current Height, below the existing rows. This method changes
            // neither PageBegin nor this control's Size.
            int iY = this.Height;

            LinkItemCtrl objLinkItemCtrl = null;

            CategoryCtrl objCategory = this.Parent as CategoryCtrl;
            string strCategoryName = null;
            if (objCategory != null)
            {
                strCategoryName = objCategory.InfoNode.Title;
            }

            for (int i = iBegin; i < InfoTree.Count; ++i)
            {
                if (SubCtrlArray.Count == PageCapacity)
                {
                    break;
                }
                objLinkItemCtrl = NewCtrlLinkItem((LinkItemNode)InfoTree[i]);
                SubCtrlArray.Add(objLinkItemCtrl);
                Controls.Add(objLinkItemCtrl);
                objLinkItemCtrl.Location = new Point(0, iY);
                iY += objLinkItemCtrl.Height;
            }
        }

        public override void AddPreviousCtrlFromInfo ()
        {
            // Returns unless a full page fits before PageBegin. Example: PageBegin 3 and
            // PageCapacity 5 give -2, so nothing is added.
            if ((PageBegin - PageCapacity) < 0)
            {
                return;
            }
            int iBegin = PageBegin - PageCapacity;
            // The height is captured before any change so that the final size can add the new rows
            // on top of it.
            int iHeight = this.Height;

            int iY = 0;
            int iNum = 0;
            LinkItemCtrl objLinkItemCtrl = null;
            CategoryCtrl objCategory = this.Parent as CategoryCtrl;
            string strCategoryName = null;
            if (objCategory != null)
            {
                strCategoryName = objCategory.InfoNode.Title;
            }

            if (mPalette != null && mPalette.mAnimateEffect)
            {
                for (int i = iBegin; i < InfoTree.Count; ++i)
                {
                    if (iNum == PageCapacity)
                    {
                        break;
                    }
                    objLinkItemCtrl = NewCtrlLinkItem((LinkItemNode)InfoTree[i]);
                    // Each new item is inserted at the front of SubCtrlArray, ahead of the old
                    // page, and laid out from Y = 0.
                    SubCtrlArray.Insert(iNum, objLinkItemCtrl);
                    Controls.Add(objLinkItemCtrl);
                    objLinkItemCtrl.Location = new Point(0, iY);
                    iY += objLinkItemCtrl.Height;
                    ++iNum;
                }

                // The control moves up by the new rows' total height, and the old rows below are
                // shifted down by the same amount, so the old rows keep their screen position
                // while the new page sits above them.
                Location = new Point(Location.X, Location.Y - iY);
                mOldSubCtrlArray = new ArrayList();
                // Walking backwards keeps RemoveAt indices valid; the old page ends up in
                // mOldSubCtrlArray in reverse order.
                for (int i = SubCtrlArray.Count - 1; i >= iNum; --i)
                {
                    Control ctl = (Control)SubCtrlArray[i];
                    ctl.Location = new Point(0, ctl.Location.Y + iY);
                    mOldSubCtrlArray.Add(ctl);
                    SubCtrlArray.RemoveAt(i);
                }

                //set size for LinkItemCtrlCollection
                if (objLinkItemCtrl != null)
                {
                    // Example: old height 100 and 60 pixels of new rows move Location.Y up by 60,
                    // put the old rows at Y 60 and beyond, and give a height of 160.
                    this.Size = new Size(objLinkItemCtrl.Width, iHeight + iY);
                }
            }
            else
            {
                // Without animation, every child control is removed and the previous page is
                // rebuilt in place from Y = 0.
                this.Controls.Clear();
                SubCtrlArray.Clear();

                // The loop is bounded by mInfoNode.GetTangibleSubNodeCount() rather than
                // InfoTree.Count.
                for (int i = iBegin; i < mInfoNode.GetTangibleSubNodeCount(); ++i)
                {
                    if (iNum == PageCapacity)
                    {
                        break;
                    }
                    objLinkItemCtrl = NewCtrlLinkItem((LinkItemNode)InfoTree[i]);
                    SubCtrlArray.Add(objLinkItemCtrl);
                    Controls.Add(objLinkItemCtrl);
                    objLinkItemCtrl.Location = new Point(0, iY);
                    iY += objLinkItemCtrl.Height;
                    ++iNum;
                }
                // The width is taken from the parent CategoryCtrl.
                this.Size = new Size(objCategory.Width, iY);
            }
        }

        /// <summary>
        /// Returns the entry after `now` on the current page. It returns null when `now` is the
        /// last entry, is not on the page, or the page is empty, and it never moves into another
        /// page.
        /// </summary>
        public override LinkItemCtrl GotoNextHyperLink(LinkItemCtrl now)
        {
            if (SubCtrlArray == null || SubCtrlArray.Count == 0)
            {
                return null;
            }
            for(int i = 0; i < SubCtrlArray.Count; i ++)
            {
                LinkItemCtrl item = SubCtrlArray[i] as LinkItemCtrl;
                if(item != null && item == now)
                {
                    if (i + 1 < SubCtrlArray.Count)
                    {
                        return SubCtrlArray[i + 1] as LinkItemCtrl;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        public override LinkItemCtrl GotoFirstHyperLink()
        {
            if (SubCtrlArray == null || SubCtrlArray.Count == 0)
            {
                return null;
            }
            return SubCtrlArray[0] as LinkItemCtrl;
        }

        /// <summary>
        /// Compares by reference with the final entry; a null `now` or an empty page gives false.
        /// </summary>
        public override bool IsLastHyperLink(LinkItemCtrl now)
        {
            if (now == null || SubCtrlArray == null || SubCtrlArray.Count == 0)
            {
                return false;
            }

            return (SubCtrlArray[SubCtrlArray.Count-1] == now);
        }

        /// <summary>
        /// True when the current page holds any entry.
        /// </summary>
        public override bool HasHyperLink()
        {
            if (SubCtrlArray == null || SubCtrlArray.Count == 0)
            {
                return false;
            }
            return true;
        }
    }
}
