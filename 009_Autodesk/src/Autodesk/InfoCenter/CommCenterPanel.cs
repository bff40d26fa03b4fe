/*
 * Edits the communication center settings held in a CommCenterPanelConfiguration: whether results
 * older than a number of days are hidden, and the CAD manager channel location and display name,
 * which are shown read-only. ConfigControl loads the values and, when the channel is enabled,
 * checks the feed through RssSource.ValidateFeed. It then shows a check or unavailable icon with a
 * matching tooltip beside the location box. SaveToConfiguration writes the values back and sets
 * mIsNeedToUpdateFilter when the hide option or day count changed. ValidateDays clamps the day
 * count to 1 through 365 when its box loses focus or when called through ValidateTextBox.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    // CommCenterPanel class to implement the channel and communication center settings
    public class CommCenterPanel : SettingsPanel
    {
        /// <summary>
        /// Square status label placed 3 pixels right of the channel location box; its image and
        /// tooltip are set by SetLabelAvailImage or cleared in ConfigControl.
        /// </summary>
        private Label m_Label_MgrChannelOK;
        private string mRSS = "";
        /// <summary>
        /// Passed to RssSource as the feed name and then overwritten by ValidateFeed's out
        /// parameter, so a second ConfigControl passes the name found by the first.
        /// </summary>
        private string mName = "";
        private string mDescription = "";

        public CommCenterPanel()
        {
        }

        /// <summary>
        /// Stores the configuration used by ConfigControl and SaveToConfiguration, then runs the
        /// base Init.
        /// </summary>
        public CommCenterPanel(CommCenterPanelConfiguration config)
        {
            mConfiguration = config;
            Init();
        }

        public override void ConfigControl()
        {
            if (mConfiguration != null)
            {
                mHideResultsCheckBox.Checked = mConfiguration.IsHideOldResults;
                mDaysTextBox.Text = Convert.ToString(mConfiguration.OldDays);
                mCADMgrChannelTextBox.Text = mConfiguration.CadMgrLocation;
                mDisplayNameTextBox.Text = mConfiguration.CadMgrDisplayName;
            }
            else
            {
                // Without a configuration, old results are hidden after 14 days and the channel
                // fields are blank.
                mHideResultsCheckBox.Checked = true;
                mDaysTextBox.Text = "14";
                mCADMgrChannelTextBox.Text = "";
                mDisplayNameTextBox.Text = "";
            }
            //verify if the rss feed avail
            if (mConfiguration != null && mConfiguration.CadMgrChannelEnabled == true)
            {
                mRSS = mCADMgrChannelTextBox.Text;
                bool isAvail = false;
                // An empty location counts as unavailable without creating an RssSource.
                if (string.IsNullOrEmpty(mRSS))
                {
                    isAvail = false;
                }
                else 
                {
                    RssSource rss = new RssSource(mName, mRSS);
                    isAvail = rss.ValidateFeed(out mName, out mDescription);
                }
                if (isAvail == true)
                {
                    SetLabelAvailImage(true);
                }
                else
                {
                    SetLabelAvailImage(false);
                }
            }
            else
            {
                m_Label_MgrChannelOK.Image = null;
                mTooltip.SetToolTip(m_Label_MgrChannelOK, null);
            }
        }

        public override void SaveToConfiguration()
        {
            if (mConfiguration == null)
            {
                return;
            }
            // Comparing before assigning records whether the result filter is affected; this class
            // only ever sets the flag to true, never back to false.
            if (mConfiguration.IsHideOldResults != mHideResultsCheckBox.Checked)
            {
                mIsNeedToUpdateFilter = true;
            }
            mConfiguration.IsHideOldResults = mHideResultsCheckBox.Checked;

            // A day count such as "abc" fails to parse, is logged, and stores 14 without touching
            // the filter flag.
            try
            {
                int days = Convert.ToInt32(mDaysTextBox.Text);
                if (mConfiguration.OldDays != days)
                {
                    mIsNeedToUpdateFilter = true;
                }
                mConfiguration.OldDays = days;
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                mConfiguration.OldDays = 14;
            }
            // The channel boxes are read-only, so these normally write back the same values
            // ConfigControl loaded.
            mConfiguration.CadMgrDisplayName = mDisplayNameTextBox.Text;

            mConfiguration.CadMgrLocation = mCADMgrChannelTextBox.Text;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (mComponents != null)
                {
                    mComponents.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommCenterPanel));
            this.mHideResultsContainer = new System.Windows.Forms.FlowLayoutPanel();
            this.mHideResultsCheckBox = new System.Windows.Forms.CheckBox();
            this.mDaysTextBox = new InfoNumTextBox();
            this.mDaysOldLabel = new System.Windows.Forms.Label();
            this.mSeperatorGroupBox1 = new System.Windows.Forms.GroupBox();
            this.mCADMgrChannelLabel = new System.Windows.Forms.Label();
            this.mCADMgrChannelTextBox = new System.Windows.Forms.TextBox();
            this.mDisplayNameLabel = new System.Windows.Forms.Label();
            this.mDisplayNameTextBox = new System.Windows.Forms.TextBox();
            this.m_Label_MgrChannelOK = new System.Windows.Forms.Label();
            this.mHideResultsContainer.SuspendLayout();
            this.SuspendLayout();
            //  
            //  mHideResultsCheckBox
            //  
            resources.ApplyResources(this.mHideResultsCheckBox, "mHideResultsCheckBox");
            this.mHideResultsCheckBox.Name = "mHideResultsCheckBox";
            this.mHideResultsCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            //  
            //  mDaysTextBox
            //  
            resources.ApplyResources(this.mDaysTextBox, "mDaysTextBox");
            this.mDaysTextBox.Name = "mDaysTextBox";
            this.mDaysTextBox.MaxLength = 3;
            this.mDaysTextBox.LostFocus += new EventHandler(ValidateDays);
            this.mDaysTextBox.Dock = System.Windows.Forms.DockStyle.Top;

            //  
            //  mDaysOldLabel
            //  
            resources.ApplyResources(this.mDaysOldLabel, "mDaysOldLabel");
            this.mDaysOldLabel.Name = "mDaysOldLabel";
            this.mDaysOldLabel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.mDaysOldLabel.Dock = System.Windows.Forms.DockStyle.Top;
            //  
            //  mHideResultsContainer
            //  
            resources.ApplyResources(this.mHideResultsContainer, "mHideResultsContainer");
            this.mHideResultsContainer.FlowDirection = System.Windows.Forms.FlowDirection.LeftToRight;
            this.mHideResultsContainer.Controls.Add(this.mHideResultsCheckBox);
            this.mHideResultsContainer.Controls.Add(this.mDaysTextBox);
            this.mHideResultsContainer.Controls.Add(this.mDaysOldLabel);

            //  
            //  mSeperatorGroupBox1
            //  
            resources.ApplyResources(this.mSeperatorGroupBox1, "mSeperatorGroupBox1");
            this.mSeperatorGroupBox1.Name = "mSeperatorGroupBox1";
            this.mSeperatorGroupBox1.TabStop = false;
            //  
            //  mCADMgrChannelLabel
            //  
            resources.ApplyResources(this.mCADMgrChannelLabel, "mCADMgrChannelLabel");
            this.mCADMgrChannelLabel.Name = "mCADMgrChannelLabel";
            //  
            //  mCADMgrChannelTextBox
            //  
            resources.ApplyResources(this.mCADMgrChannelTextBox, "mCADMgrChannelTextBox");
            this.mCADMgrChannelTextBox.Name = "mCADMgrChannelTextBox";
            this.mCADMgrChannelTextBox.ReadOnly = true;
            //  
            //  mDisplayNameLabel
            //  
            resources.ApplyResources(this.mDisplayNameLabel, "mDisplayNameLabel");
            this.mDisplayNameLabel.Name = "mDisplayNameLabel";
            //  
            //  mDisplayNameTextBox
            //  
            resources.ApplyResources(this.mDisplayNameTextBox, "mDisplayNameTextBox");
            this.mDisplayNameTextBox.Name = "mDisplayNameTextBox";
            this.mDisplayNameTextBox.ReadOnly = true;
            this.mDisplayNameTextBox.MaxLength = 256;
            //  
            //  CommCenterPanel
            //  
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mHideResultsContainer);
            this.Controls.Add(this.mSeperatorGroupBox1);
            this.Controls.Add(this.mCADMgrChannelLabel);
            this.Controls.Add(this.mCADMgrChannelTextBox);
            this.Controls.Add(this.mDisplayNameLabel);
            this.Controls.Add(this.mDisplayNameTextBox);
            this.Controls.Add(this.m_Label_MgrChannelOK);
            mTooltip = new Autodesk.Windows.ControlToolTip();
            int height = this.mCADMgrChannelTextBox.Height;
            this.m_Label_MgrChannelOK.Size = new System.Drawing.Size(height, height);
            Point p =  mCADMgrChannelTextBox.Location;
            p = new Point( mCADMgrChannelTextBox.Location.X + 
                           mCADMgrChannelTextBox.Width + 3, 
                           mCADMgrChannelTextBox.Location.Y);
            m_Label_MgrChannelOK.Location = p;
            SetLabelAvailImage(true);
            this.Name = "CommCenterPanel";
            this.mHideResultsContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Clamps the day count text on LostFocus: "0" becomes "1" and "400" becomes "365";
        /// MaxLength 3 limits entries to three characters.
        /// </summary>
        private void ValidateDays(object sender, EventArgs e)
        {
            if ((sender is Control) && ((Control)sender).Enabled == true)
            {
                int iDays = 14;
                try
                {
                    iDays = Convert.ToInt32(mDaysTextBox.Text);
                }
                catch (Exception ex)
                {
                    // An unparsable entry is replaced by "5" and the method returns before the
                    // range checks.
                    InfoLog.AppendMessage(ex.ToString());
                    mDaysTextBox.Text = "5";
                    return;
                }

                if (iDays <= 0)
                {
                    mDaysTextBox.Text = "1";
                }
                if (iDays > 365)
                {
                    mDaysTextBox.Text = "365";
                }
            }
        }

        /// <summary>
        /// Only the day count box has a rule; the channel and display-name boxes are read-only and
        /// pass through unchanged.
        /// </summary>
        public override void ValidateTextBox(TextBox tb)
        {
            if (tb == this.mDaysTextBox)
            {
                ValidateDays(tb, null);
            }
            else if (tb == this.mCADMgrChannelTextBox)
            {
            }
            else if (tb == this.mDisplayNameTextBox)
            {
            }
        }

        /// <summary>
        /// Scales the icon to the channel box height so it fits the square label, and sets the
        /// matching localized tooltip. mTooltip must already exist, which is why
        /// InitializeComponent creates it just before its first call here.
        /// </summary>
        private void SetLabelAvailImage(bool IsAvail)
        {
            int height = this.mCADMgrChannelTextBox.Height;
            if (IsAvail)
            {
                System.Drawing.Icon icon =
                    (System.Drawing.Icon)LocalResources.GetObject("ICON_CHECK");
                m_Label_MgrChannelOK.Image =
                    new System.Drawing.Bitmap(icon.ToBitmap(),
                    new Size(height, height));
                this.mTooltip.SetToolTip(this.m_Label_MgrChannelOK,
                    LocalResources.GetString("STR_CHANNEL_AVAIL"));
            }
            else
            {
                System.Drawing.Icon icon =
                    (System.Drawing.Icon)LocalResources.GetObject("ICON_UNAVAIL");
                m_Label_MgrChannelOK.Image =
                    new System.Drawing.Bitmap(icon.ToBitmap(),
                    new Size(height, height));
                this.mTooltip.SetToolTip(this.m_Label_MgrChannelOK,
                    LocalResources.GetString("STR_CHANNEL_UNAVAIL"));
            }
        }

        CommCenterPanelConfiguration mConfiguration;
        
        CheckBox mHideResultsCheckBox;
        InfoNumTextBox mDaysTextBox;
        private System.Windows.Forms.Label mDaysOldLabel;
        private System.Windows.Forms.GroupBox mSeperatorGroupBox1;
        private System.Windows.Forms.Label mCADMgrChannelLabel;
        private System.Windows.Forms.TextBox mCADMgrChannelTextBox;
        private System.Windows.Forms.Label mDisplayNameLabel;
        private System.Windows.Forms.TextBox mDisplayNameTextBox;

        private System.Windows.Forms.FlowLayoutPanel mHideResultsContainer;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer mComponents;

        private Autodesk.Windows.ControlToolTip mTooltip;
        /// <summary>
        /// Public so the owner can read it after saving; set when the hide option or day count
        /// changes.
        /// </summary>
        public bool mIsNeedToUpdateFilter;
    }
}
