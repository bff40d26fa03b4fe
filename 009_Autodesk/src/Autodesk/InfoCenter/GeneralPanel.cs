/*
 * Edits the general settings: the region is stored on a CommCntrSource, while the polling
 * frequency and animation effect go on a GeneralPanelConfiguration. ConfigControl fills the region
 * list from the keys of CountryHash.Countries and selects the key whose value equals the source's
 * country code. It then rebuilds the frequency list from localized strings and selects the one for
 * the stored PollingFrequency. SaveToConfiguration maps the selections back by looking up the
 * selected key and comparing the selected text with those same strings. IsNeedToUpdatePollTimer
 * reports whether the last save changed the frequency, and IsNeedToChangeanimate whether the
 * animation box raised CheckedChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

namespace Autodesk.InfoCenter
{
    // GeneralPanel class to implement the general settings
    class GeneralPanel : SettingsPanel
    {
        public GeneralPanel()
        {
        }

        /// <summary>
        /// Keeps the settings object and the source that holds the country code, then runs the base
        /// Init; SaveToConfiguration writes nothing unless both are non-null.
        /// </summary>
        public GeneralPanel(GeneralPanelConfiguration config, CommCntrSource ccSrc)
        {
            mConfiguration = config;
            mCommCntrSource = ccSrc;
            Init();
        }

        public override void ConfigControl()
        {
            // Reset on every load so the flag reflects only a save made after it.
            mNeedToUpdatePollTimer = false;
            if (mCommCntrSource == null) return;
            // Cleared first so repeated loads do not duplicate entries; the box is Sorted, so
            // items appear alphabetically whatever the dictionary order.
            this.mRegionComboBox.Items.Clear();
            foreach (string s in CountryHash.Countries.Keys)
            {
                this.mRegionComboBox.Items.Add(s);
            }
            string countryCode = mCommCntrSource.CountryCode;
            // A null code leaves no region selected; otherwise the first key whose value matches
            // is selected.
            if (countryCode != null)
            {
                foreach (System.Collections.Generic.KeyValuePair<string, string> pair in CountryHash.Countries)
                {
                    if (countryCode == pair.Value)
                    {
                        mRegionComboBox.SelectedItem = pair.Key;
                        break;
                    }
                }
            }
            // Replaces the three items the designer loaded from resources with the six localized
            // choices.
            mCheckTimeComboBox.Items.Clear();
            this.mCheckTimeComboBox.Items.AddRange(new object[] {
                LocalResources.GetString("STR_EVERY_1HOUR"), 
                LocalResources.GetString("STR_EVERY_4HOUR"),
                LocalResources.GetString("STR_DAILY"),
                LocalResources.GetString("STR_WEEKLY"),
                LocalResources.GetString("STR_MONTHLY"),
                LocalResources.GetString("STR_NEVER")});
            // SelectedItem only takes effect for a string equal to one added above, so each case
            // uses the same resource key; an unknown frequency clears the selection.
            switch (mConfiguration.PollingFrequency)
            {
                case PollingFrequency.EveryHour:
                    mCheckTimeComboBox.SelectedItem = LocalResources.GetString("STR_EVERY_1HOUR");
                    break;
                case PollingFrequency.EveryFourHours:
                    mCheckTimeComboBox.SelectedItem = LocalResources.GetString("STR_EVERY_4HOUR");
                    break;
                case PollingFrequency.Daily:
                    mCheckTimeComboBox.SelectedItem = LocalResources.GetString("STR_DAILY");
                    break;
                case PollingFrequency.Weekly:
                    mCheckTimeComboBox.SelectedItem = LocalResources.GetString("STR_WEEKLY");
                    break;
                case PollingFrequency.Monthly:
                    mCheckTimeComboBox.SelectedItem = LocalResources.GetString("STR_MONTHLY");
                    break;
                case PollingFrequency.Never:
                    mCheckTimeComboBox.SelectedItem = LocalResources.GetString("STR_NEVER");
                    break;
                default:
                    mCheckTimeComboBox.SelectedIndex = -1;
                    break;
            }
            // Setting Checked raises CheckedChanged when the value differs, so loading alone can
            // set mNeedToChangeAnimate.
            mAnimateCheckBox.Checked = mConfiguration.AnimateEffect;
        }

        public override void SaveToConfiguration()
        {
            if (mConfiguration == null || mCommCntrSource == null) return;
            // With nothing selected the stored country code is left as it was; selected items are
            // keys of CountryHash.Countries added by ConfigControl.
            if(mRegionComboBox.SelectedItem != null)
            {
                mCommCntrSource.CountryCode = CountryHash.Countries[mRegionComboBox.SelectedItem as string];
            }
            // Anything not matched, including no selection, saves as every four hours. For
            // example, a stored Daily changed to Weekly saves Weekly and sets the poll timer flag,
            // while saving Daily again leaves the flag false.
            PollingFrequency pf = PollingFrequency.EveryFourHours;
            if ((string)mCheckTimeComboBox.SelectedItem == LocalResources.GetString("STR_EVERY_1HOUR"))
            {
                pf = PollingFrequency.EveryHour;
            }
            else if ((string)mCheckTimeComboBox.SelectedItem == LocalResources.GetString("STR_EVERY_4HOUR"))
            {
                pf = PollingFrequency.EveryFourHours;
            }
            else if ((string)mCheckTimeComboBox.SelectedItem == LocalResources.GetString("STR_DAILY"))
            {
                pf = PollingFrequency.Daily;
            }
            else if ((string)mCheckTimeComboBox.SelectedItem == LocalResources.GetString("STR_WEEKLY"))
            {
                pf = PollingFrequency.Weekly;
            }
            else if ((string)mCheckTimeComboBox.SelectedItem == LocalResources.GetString("STR_MONTHLY"))
            {
                pf = PollingFrequency.Monthly;
            }
            else if ((string)mCheckTimeComboBox.SelectedItem == LocalResources.GetString("STR_NEVER"))
            {
                pf = PollingFrequency.Never;
            }
            if (pf != mConfiguration.PollingFrequency)
            {
                mConfiguration.PollingFrequency = pf;
                mNeedToUpdatePollTimer = true;
            }
            mConfiguration.AnimateEffect = mAnimateCheckBox.Checked;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralPanel));
            this.SuspendLayout();
            //  
            //  mRegionLabel
            //  
            this.mRegionLabel = new System.Windows.Forms.Label();
            resources.ApplyResources(this.mRegionLabel, "mRegionLabel");
            this.mRegionLabel.Name = "mRegionLabel";
            this.Controls.Add(this.mRegionLabel);
            //  
            //  mRegionComboBox
            //  
            this.mRegionComboBox = new System.Windows.Forms.ComboBox();
            this.mRegionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mRegionComboBox.FormattingEnabled = true;
            this.mRegionComboBox.Sorted = true;
            resources.ApplyResources(this.mRegionComboBox, "mRegionComboBox");
            this.mRegionComboBox.Name = "mRegionComboBox";
            this.Controls.Add(this.mRegionComboBox);
            //  
            //  mCheckTimeLabel
            //  
            this.mCheckTimeLabel = new System.Windows.Forms.Label();
            resources.ApplyResources(this.mCheckTimeLabel, "mCheckTimeLabel");
            this.mCheckTimeLabel.Name = "mCheckTimeLabel";
            this.Controls.Add(this.mCheckTimeLabel);
            //  
            //  mCheckTimeComboBox
            //  
            this.mCheckTimeComboBox = new System.Windows.Forms.ComboBox();
            this.mCheckTimeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mCheckTimeComboBox.FormattingEnabled = true;
            this.mCheckTimeComboBox.Items.AddRange(new object[] {
                resources.GetString("mCheckTimeComboBox.Items"), 
                resources.GetString("mCheckTimeComboBox.Items1"), 
                resources.GetString("mCheckTimeComboBox.Items2")});
            resources.ApplyResources(this.mCheckTimeComboBox, "mCheckTimeComboBox");
            this.mCheckTimeComboBox.Name = "mCheckTimeComboBox";
            this.Controls.Add(this.mCheckTimeComboBox);
            //  
            //  mAnimateCheckBox
            //
            this.mAnimateCheckBox = new System.Windows.Forms.CheckBox();
            resources.ApplyResources(this.mAnimateCheckBox, "mAnimateCheckBox");
            this.Controls.Add(this.mAnimateCheckBox);
            this.mAnimateCheckBox.CheckedChanged += new EventHandler(AnimateCheckChange);
            //  
            //  GeneralPanel
            //  
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "GeneralPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs on every CheckedChanged, so ticking and then unticking still leaves the flag true;
        /// nothing in this class clears it.
        /// </summary>
        public void AnimateCheckChange(Object sender, EventArgs e)
        {
            mNeedToChangeAnimate = true;
        }

        /// <summary>
        /// True only when a SaveToConfiguration since the last ConfigControl changed the polling
        /// frequency.
        /// </summary>
        public bool IsNeedToUpdatePollTimer
        {
            get { return mNeedToUpdatePollTimer; }
        }

        public bool IsNeedToChangeanimate
        {
            get { return mNeedToChangeAnimate; }
        }

        GeneralPanelConfiguration mConfiguration;
        private System.Windows.Forms.Label mRegionLabel;
        private System.Windows.Forms.ComboBox mRegionComboBox;
        private System.Windows.Forms.Label mCheckTimeLabel;
        private System.Windows.Forms.ComboBox mCheckTimeComboBox;

        CommCntrSource mCommCntrSource;
        private CheckBox mAnimateCheckBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer mComponents;

        private bool mNeedToUpdatePollTimer;
        private bool mNeedToChangeAnimate;
    }
}
