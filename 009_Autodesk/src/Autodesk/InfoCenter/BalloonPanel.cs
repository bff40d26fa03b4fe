/*
 * Edits the balloon notification settings held in a BalloonPanelConfiguration. These are a master
 * enable box, five per-source boxes, a display time in seconds, and a transparency shown both as a
 * number and on a track bar. ConfigControl copies the configuration into the controls, or fixed
 * defaults when there is none, and SaveToConfiguration copies the controls back. While the user
 * edits, CheckedChanged greys the source boxes in and out, Scroll mirrors the track bar into the
 * text box, and LostFocus on each number box clamps its text; ValidateTextBox runs the same clamps
 * on demand. Unparsable numbers are logged through InfoLog and replaced by 2 seconds or 20
 * transparency.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Autodesk.InfoCenter
{
    // BalloonPanel class to implement the balloon settings widgets
    public class BalloonPanel : SettingsPanel
    {
        /// <summary>
        /// Leaves mConfiguration null, so ConfigControl falls back to its defaults and
        /// SaveToConfiguration returns without writing anything.
        /// </summary>
        public BalloonPanel()
        {
        }

        /// <summary>
        /// Stores the configuration that ConfigControl reads and SaveToConfiguration writes, then
        /// runs the base Init.
        /// </summary>
        public BalloonPanel(BalloonPanelConfiguration config)
        {
            mConfiguration = config;
            Init();
        }

        public override void ConfigControl()
        {
            // With no configuration every box is ticked, the time is 2 seconds and transparency is
            // 20, the same fallbacks the parse handlers use.
            if (mConfiguration != null)
            {
                mEnableBalloonCheckBox.Checked = mConfiguration.IsEnableBalloon;
                mCADMgrChannelCheckBox.Checked = mConfiguration.IsBalloonForCADManChannel;
                mNewUpdatesCheckBox.Checked = mConfiguration.IsBalloonForNewSoftwareUpdates;
                mProductSupportCheckBox.Checked = mConfiguration.IsBalloonForProductSupport;
                mRSSFeedsCheckBox.Checked = mConfiguration.IsBalloonForRSSFeeds;
                mDidYouKnowMessageCheckBox.Checked = mConfiguration.IsBalloonForDidYouKnowMessage;

                mBalloonSecondsTextBox.Text =
                    Convert.ToString(mConfiguration.DisplaySecond);
                mBalloonTransparencyTextBox.Text =
                    Convert.ToString(mConfiguration.Transparency);

                // Puts the track bar at the same transparency as the text box so both controls
                // start in step.
                mTransparencyTrackBar.Value = mConfiguration.Transparency;
            }
            else
            {
                mEnableBalloonCheckBox.Checked = true;
                mNewUpdatesCheckBox.Checked = true;
                mProductSupportCheckBox.Checked = true;
                mCADMgrChannelCheckBox.Checked = true;
                mRSSFeedsCheckBox.Checked = true;
                mDidYouKnowMessageCheckBox.Checked = true;

                mBalloonSecondsTextBox.Text = "2";
                mBalloonTransparencyTextBox.Text = "20";
                mTransparencyTrackBar.Value = 20;
            }
        }

        public override void SaveToConfiguration()
        {
            // Nothing is saved without a configuration; the controls keep whatever the user
            // entered.
            if (mConfiguration == null) return;
            mConfiguration.IsEnableBalloon = mEnableBalloonCheckBox.Checked;
            mConfiguration.IsBalloonForCADManChannel =
                mCADMgrChannelCheckBox.Checked;
            mConfiguration.IsBalloonForNewSoftwareUpdates =
                mNewUpdatesCheckBox.Checked;
            mConfiguration.IsBalloonForProductSupport =
                mProductSupportCheckBox.Checked;
            mConfiguration.IsBalloonForRSSFeeds =
                mRSSFeedsCheckBox.Checked;
            mConfiguration.IsBalloonForDidYouKnowMessage =
                mDidYouKnowMessageCheckBox.Checked;

            // A text such as "abc" throws in Convert.ToInt32; the exception text is logged and the
            // display time falls back to 2 seconds.
            try
            {
                mConfiguration.DisplaySecond =
                    Convert.ToInt32(mBalloonSecondsTextBox.Text);
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                mConfiguration.DisplaySecond = 2;
            }

            // Same parse-or-fallback pattern for transparency, with 20 as the fallback.
            try
            {
                mConfiguration.Transparency =
                    Convert.ToInt32(mBalloonTransparencyTextBox.Text);
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(ex.ToString());
                mConfiguration.Transparency = 20;
            }
            mConfiguration.Transparency = mTransparencyTrackBar.Value;
        }



        /// <summary>
        /// Runs on the track bar Scroll event, so dragging to 45 puts "45" in the transparency text
        /// box; the opposite direction is handled in ValidateTransparency.
        /// </summary>
        private void TransparencyScroll(object sender, EventArgs e)
        {
            string s = mTransparencyTrackBar.Value.ToString();
            this.mBalloonTransparencyTextBox.Text = s;
        }

        /// <summary>
        /// Wired to CheckedChanged, so it also runs when ConfigControl sets Checked to a different
        /// value. Clearing the master box disables the five per-source boxes without changing their
        /// checked state, so their choices survive and are still saved.
        /// </summary>
        private void EnableBalloonChecked(object sender, EventArgs e)
        {
            if (this.mEnableBalloonCheckBox.Checked)
            {
                this.mCADMgrChannelCheckBox.Enabled = true;
                this.mNewUpdatesCheckBox.Enabled = true;
                this.mProductSupportCheckBox.Enabled = true;
                this.mRSSFeedsCheckBox.Enabled = true;
                this.mDidYouKnowMessageCheckBox.Enabled = true;
            }
            else
            {
                this.mCADMgrChannelCheckBox.Enabled = false;
                this.mNewUpdatesCheckBox.Enabled = false;
                this.mProductSupportCheckBox.Enabled = false;
                this.mRSSFeedsCheckBox.Enabled = false;
                this.mDidYouKnowMessageCheckBox.Enabled = false;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the Dispose path; the finalizer path goes
            // straight to the base class.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BalloonPanel));
            this.SuspendLayout();
            //  
            //  mEnableBalloonCheckBox
            //  
            this.mEnableBalloonCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mEnableBalloonCheckBox, "mEnableBalloonCheckBox");
            this.mEnableBalloonCheckBox.Name = "mEnableBalloonCheckBox";
            this.Controls.Add(this.mEnableBalloonCheckBox);
            this.mEnableBalloonCheckBox.TabIndex = 0;
            this.mEnableBalloonCheckBox.CheckedChanged += new System.EventHandler(this.EnableBalloonChecked);
            //  
            //  mNewUpdatesCheckBox
            //  
            this.mNewUpdatesCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mNewUpdatesCheckBox, "mNewUpdatesCheckBox");
            this.mNewUpdatesCheckBox.Name = "mNewUpdatesCheckBox";
            this.Controls.Add(this.mNewUpdatesCheckBox);
            this.mNewUpdatesCheckBox.TabIndex = 1;
            //  
            //  mProductSupportCheckBox
            //  
            this.mProductSupportCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mProductSupportCheckBox, "mProductSupportCheckBox");
            this.mProductSupportCheckBox.Name = "mProductSupportCheckBox";
            this.Controls.Add(this.mProductSupportCheckBox);
            this.mProductSupportCheckBox.AutoSize = true;
            this.mProductSupportCheckBox.TabIndex = 2;
            //  
            //  mCADMgrChannelCheckBox
            //  
            this.mCADMgrChannelCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mCADMgrChannelCheckBox, "mCADMgrChannelCheckBox");
            this.mCADMgrChannelCheckBox.Name = "mCADMgrChannelCheckBox";
            this.Controls.Add(this.mCADMgrChannelCheckBox);
            this.mCADMgrChannelCheckBox.TabIndex = 3;
            //  
            //  mRSSFeedsCheckBox
            //  
            this.mRSSFeedsCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mRSSFeedsCheckBox, "mRSSFeedsCheckBox");
            this.mRSSFeedsCheckBox.Name = "mRSSFeedsCheckBox";
            this.Controls.Add(this.mRSSFeedsCheckBox);
            this.mRSSFeedsCheckBox.TabIndex = 4;
            //  
            //  mDidYouKnowMessageCheckBox
            //  
            this.mDidYouKnowMessageCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mDidYouKnowMessageCheckBox, "mDidYouKnowMessageCheckBox");
            this.mDidYouKnowMessageCheckBox.Name = "mDidYouKnowMessageCheckBox";
            this.Controls.Add(this.mDidYouKnowMessageCheckBox);
            this.mDidYouKnowMessageCheckBox.TabIndex = 5;
            //  
            //  mBalloonSecondsTextBox
            //  
            this.mBalloonSecondsTextBox = new InfoNumTextBox();
            resources.ApplyResources(this.mBalloonSecondsTextBox, "mBalloonSecondsTextBox");
            this.mBalloonSecondsTextBox.Name = "mBalloonSecondsTextBox";
            this.Controls.Add(this.mBalloonSecondsTextBox);
            this.mBalloonSecondsTextBox.TabIndex = 6;
            this.mBalloonSecondsTextBox.LostFocus += new System.EventHandler(this.ValidateSecond);
            //  
            //  mBalloonTransparencyTextBox
            //  
            this.mBalloonTransparencyTextBox = new InfoNumTextBox();
            resources.ApplyResources(this.mBalloonTransparencyTextBox, "mBalloonTransparencyTextBox");
            this.mBalloonTransparencyTextBox.Name = "mBalloonTransparencyTextBox";
            this.Controls.Add(this.mBalloonTransparencyTextBox);
            this.mBalloonTransparencyTextBox.TabIndex = 7;
            this.mBalloonTransparencyTextBox.MaxLength = 3;
            this.mBalloonTransparencyTextBox.LostFocus +=
                        new System.EventHandler(this.ValidateTransparency);
            //  
            //  mBalloonSecondsLabel
            //  
            this.mBalloonSecondsLabel = new System.Windows.Forms.Label();
            resources.ApplyResources(this.mBalloonSecondsLabel, "mBalloonSecondsLabel");
            this.mBalloonSecondsLabel.Name = "mBalloonSecondsLabel";
            this.Controls.Add(this.mBalloonSecondsLabel);
            this.mBalloonSecondsLabel.TabIndex = 8;
            //  
            //  mBalloonTransparencyLabel
            //  
            this.mBalloonTransparencyLabel = new System.Windows.Forms.Label();
            resources.ApplyResources(this.mBalloonTransparencyLabel, "mBalloonTransparencyLabel");
            this.mBalloonTransparencyLabel.Name = "mBalloonTransparencyLabel";
            this.Controls.Add(this.mBalloonTransparencyLabel);
            this.mBalloonTransparencyLabel.TabIndex = 9;
            //  
            //  mTransparencyTrackBar
            //  
            this.mTransparencyTrackBar = new System.Windows.Forms.TrackBar();
            resources.ApplyResources(this.mTransparencyTrackBar, "mTransparencyTrackBar");
            this.mTransparencyTrackBar.Name = "mTransparencyTrackBar";
            this.Controls.Add(this.mTransparencyTrackBar);
            ((System.ComponentModel.ISupportInitialize)(this.mTransparencyTrackBar)).BeginInit();
            this.mTransparencyTrackBar.Maximum = 80;
            this.mTransparencyTrackBar.TabIndex = 10;
            this.mTransparencyTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            this.mTransparencyTrackBar.Scroll += new System.EventHandler(this.TransparencyScroll);
            ((System.ComponentModel.ISupportInitialize)(this.mTransparencyTrackBar)).EndInit();
            //  
            //  mSolidLabel
            //  
            this.mSolidLabel = new System.Windows.Forms.Label();
            resources.ApplyResources(this.mSolidLabel, "mSolidLabel");
            this.mSolidLabel.Name = "mSolidLabel";
            this.Controls.Add(this.mSolidLabel);
            this.mSolidLabel.TabIndex = 11;
            //  
            //  mClearLabel
            //  
            this.mClearLabel = new System.Windows.Forms.Label();
            resources.ApplyResources(this.mClearLabel, "mClearLabel");
            this.mClearLabel.Name = "mClearLabel";
            this.Controls.Add(this.mClearLabel);
            this.mClearLabel.TabIndex = 12;
            //  
            //  BalloonPanel
            //  
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BalloonPanel";
            this.ResumeLayout(false);
            this.PerformLayout();

            mInitialized = true;
        }

        /// <summary>
        /// LostFocus handler that clamps the seconds text into 1 through 10: "0" or "-3" becomes
        /// "1" and "15" becomes "10".
        /// </summary>
        private void ValidateSecond(object sender, EventArgs e)
        {
            // Disabled controls are skipped, so nothing is rewritten while the box cannot be
            // edited.
            if ((sender is Control) &&
                (((Control)sender).Enabled == true))
            {
                int iBalloonSeconds = 2;
                // If parsing fails the text is reset to "2" and iBalloonSeconds keeps its starting
                // 2, which passes both range checks untouched.
                try
                {
                    iBalloonSeconds = Convert.ToInt32(mBalloonSecondsTextBox.Text);
                }
                catch (Exception ex)
                {
                    InfoLog.AppendMessage(ex.ToString());
                    mBalloonSecondsTextBox.Text = "2";
                }

                if (iBalloonSeconds <= 0)
                {
                    mBalloonSecondsTextBox.Text = "1";
                }
                if (iBalloonSeconds > 10)
                {
                    mBalloonSecondsTextBox.Text = "10";
                }
            }
        }

        /// <summary>
        /// LostFocus handler that clamps the transparency text to 0 through 80 and moves the track
        /// bar to the result; "95" becomes 80 in both controls and an unparsable entry becomes 20.
        /// </summary>
        private void ValidateTransparency(object sender, EventArgs e)
        {
            if ((sender is Control) &&
                (((Control)sender).Enabled == true))
            {
                int iTransparency = 20;
                try
                {
                    iTransparency = Convert.ToInt32(mBalloonTransparencyTextBox.Text);
                }
                catch (Exception ex)
                {
                    InfoLog.AppendMessage(ex.ToString());
                    mBalloonTransparencyTextBox.Text = "20";
                }

                // Keeps the value inside the 0 to 80 span, whose upper end matches the track bar
                // Maximum set in InitializeComponent, before it is assigned to Value below.
                if (iTransparency <= 0)
                {
                    iTransparency = 0;
                    mBalloonTransparencyTextBox.Text = "0";
                }
                if (iTransparency > 80)
                {
                    iTransparency = 80;
                    mBalloonTransparencyTextBox.Text = "80";
                }
                mTransparencyTrackBar.Value = iTransparency;
            }
        }

        /// <summary>
        /// Lets the caller validate a given box without waiting for it to lose focus. The box
        /// itself is passed as sender so the Enabled check still applies; any other text box is
        /// ignored.
        /// </summary>
        public override void ValidateTextBox(TextBox tb)
        {
            if (tb == this.mBalloonTransparencyTextBox)
            {
                ValidateTransparency(tb, null);
            }
            else if (tb == this.mBalloonSecondsTextBox)
            {
                ValidateSecond(tb, null);
            }
        }
        
        /// <summary>
        /// Null when built with the parameterless constructor; both ConfigControl and
        /// SaveToConfiguration check for that before touching it.
        /// </summary>
        BalloonPanelConfiguration mConfiguration;

        CheckBox mEnableBalloonCheckBox;
        CheckBox mNewUpdatesCheckBox;
        CheckBox mProductSupportCheckBox;
        CheckBox mCADMgrChannelCheckBox;
        CheckBox mRSSFeedsCheckBox;
        CheckBox mDidYouKnowMessageCheckBox;
        /// <summary>
        /// Hold the seconds and transparency as text; both are parsed with Convert.ToInt32 wherever
        /// they are read, with a logged fallback on failure.
        /// </summary>
        InfoNumTextBox mBalloonSecondsTextBox;
        InfoNumTextBox mBalloonTransparencyTextBox;
        
        private System.Windows.Forms.Label mBalloonSecondsLabel;
        private System.Windows.Forms.Label mBalloonTransparencyLabel;
        /// <summary>
        /// Maximum is 80, and the transparency text box is kept in step with it by
        /// TransparencyScroll and ValidateTransparency.
        /// </summary>
        private System.Windows.Forms.TrackBar mTransparencyTrackBar;
        private System.Windows.Forms.Label mSolidLabel;
        private System.Windows.Forms.Label mClearLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer mComponents;
    }
}
