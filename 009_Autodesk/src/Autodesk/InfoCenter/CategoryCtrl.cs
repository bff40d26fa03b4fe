/*
 * Presents a CategoryNode as a ContainerCtrl. The NewHeaderCtrl and NewRollableCtrl overrides
 * build the category-specific header and rollable body, and each copies the current width and
 * palette into the new control. BoldNewLinkItemHeader switches the header title between bold and
 * regular, depending on whether the category reports a new link item.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters.Binary;
#endregion

namespace Autodesk.InfoCenter
{
    class CategoryCtrl : ContainerCtrl
    {
        public CategoryCtrl(CategoryNode category, int iVelocity, int iRefreshTime)
        {
            // Header is left null here; NewHeaderCtrl is what assigns it.
            Header = null;
            mInfoNode = category;
            mAnimationVelocity = iVelocity;
            mRefreshTime = iRefreshTime;
            this.BackColor = Color.White;
        }
        
        public override void NewHeaderCtrl()
        {
            Header = new CategoryHeaderCtrl(mInfoNode.Title);
            Header.SetWidth(mWidth);
            Header.mPalette = mPalette;
        }
        public override void NewRollableCtrl()
        {
            mRollableCtrl = new CategoryRollableCtrl(mInfoNode);
            mRollableCtrl.SetWidth(mWidth);
            mRollableCtrl.mPalette = mPalette;
        }
        public void BoldNewLinkItemHeader()
        {
            // Returns without changes if no header has been built yet.
            if (mHeader == null)
                return;
            // If InfoNode is not a CategoryNode, the cast yields null and the title falls through
            // to regular style.
            CategoryNode node = InfoNode as CategoryNode;
            if (node!=null && node.HasNewLinkItem())
            {
                // A new Font is built from the current name and size, so only the style changes.
                mHeader.TitleFont = new Font(mHeader.TitleFont.Name, mHeader.TitleFont.Size, FontStyle.Bold);
                return;
            }
            mHeader.TitleFont = new Font(mHeader.TitleFont.Name, mHeader.TitleFont.Size, FontStyle.Regular);
        }
    }
}
