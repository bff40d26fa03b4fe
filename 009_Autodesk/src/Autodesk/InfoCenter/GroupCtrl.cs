/*
 * Container for a GroupNode that supplies a group header and a GroupRollableCtrl body to the base
 * build steps. It uses the velocity and refresh interval passed in and a fixed light background.
 */
using System.Text;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    internal class GroupCtrl : ContainerCtrl
    {
        public GroupCtrl(GroupNode group, int iVelocity, int iRefreshTime)
        {
            // With no header, GenerateCtrlFromInfo creates one through NewHeaderCtrl whenever the
            // node title is non-empty.
            Header = null;   //!! no header
            mInfoNode = group;
            mAnimationVelocity = iVelocity;
            mRefreshTime = iRefreshTime;
            this.BackColor = Color.FromArgb(227, 227, 237);
        }

        public override void NewHeaderCtrl()
        {
            Header = new GroupHeaderCtrl(mInfoNode.Title);
            Header.SetWidth(mWidth);
            Header.mPalette = mPalette;
            // Titles equal to either of two localized resource strings get a leading icon; other
            // titles get none.
            if (Header.Title == LocalResources.GetString("STR_SUBS_CENTER"))
                    Header.BeginIcon = LocalResources.GetObject("ICON_SUBAWARE") as Icon;
            if (Header.Title == LocalResources.GetString("STR_PANEL_RSS_FEEDS"))
                    Header.BeginIcon = LocalResources.GetObject("ICON_RSS") as Icon;
        }

        public override void NewRollableCtrl()
        {
            mRollableCtrl = new GroupRollableCtrl(mInfoNode);
            mRollableCtrl.SetWidth(mWidth);
            mRollableCtrl.mPalette = mPalette;
        }
    }

}
