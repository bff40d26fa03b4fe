/*
 * Two modal dialogs that each collect a location from the user. The first reads a feed address and
 * passes it to an RssSource for validation. On success it keeps the returned name and description,
 * which the caller reads through properties once the result is OK. The second takes a file path,
 * either typed or picked in a multiselect open-file dialog, and checks that the file exists. For
 * large files it asks a yes/no question whose answer becomes the result, and the caller then reads
 * LocationNames. Both dialogs enable Add only while the text box is non-empty.
 */
using System;
using System.Windows;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    internal class AddRSSSubscriptionDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblEnterLocation;
        private System.Windows.Forms.Label lblExample;
        private System.Windows.Forms.TextBox txtRssLocation;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;

        // Local variables
        private string mLocation = "";
        private string mName = "";
        private string mDescription = "";

        // Container for all design-time components
        private System.ComponentModel.IContainer mComponents = null;

        public AddRSSSubscriptionDlg()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRSSSubscriptionDlg));
            this.lblEnterLocation = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.txtRssLocation = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEnterLocation
            // 
            resources.ApplyResources(this.lblEnterLocation, "lblEnterLocation");
            this.lblEnterLocation.Name = "lblEnterLocation";
            // 
            // lblExample
            // 
            this.lblExample.AutoEllipsis = true;
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.Name = "lblExample";
            // 
            // txtRssLocation
            // 
            resources.ApplyResources(this.txtRssLocation, "txtRssLocation");
            this.txtRssLocation.Name = "txtRssLocation";
            this.txtRssLocation.TextChanged += new System.EventHandler(this.txtRssLocation_TextChanged);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // AddRSSSubscriptionDlg
            // 
            this.AcceptButton = this.btnAdd;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtRssLocation);
            this.Controls.Add(this.lblExample);
            this.Controls.Add(this.lblEnterLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRSSSubscriptionDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            PaletteMgr.InvokeHelp(null, "SpecifyInfoCenterSettings");
        }


        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            // If RSS Feed is valid then return OK otherwise inform the user that there is no RSS feed
            mLocation = txtRssLocation.Text;
            // Any name set through RSSName before showing becomes the source's initial name.
            // ValidateFeed's out parameters then overwrite mName and mDescription whether it
            // succeeds or fails.
            RssSource curSrc = new RssSource(mName, mLocation);

            if(curSrc.ValidateFeed(out mName, out mDescription) == true)
            {
                // The caller should check for OK before trusting RSSLocation, RSSName and
                // RSSDescription.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // On failure the dialog stays open so the user can correct the address.
                string msg = LocalResources.GetString("STR_NO_RSS_FOUND") + " " + mLocation;
                System.Windows.Forms.MessageBox.Show(msg, PaletteMgr.ProductName());
            }
        }

        private void txtRssLocation_TextChanged(System.Object sender, System.EventArgs e)
        {
            // No code sets btnAdd.Enabled before the first text change, so until then it keeps the
            // state ApplyResources gave it.
            if ((txtRssLocation.Text != null) && (txtRssLocation.Text != ""))
            {
                btnAdd.Enabled = true;
            }
            else
            {	// otherwise, disable the OK button
                btnAdd.Enabled = false;
            }
        }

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
        /// A value set here is not shown in the text box, and it is replaced by the typed text on
        /// every Add click.
        /// </summary>
        public string RSSLocation
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        public string RSSName
        {
            get { return mName; }
            set { mName = value; }
        }

        public string RSSDescription
        {
            get { return mDescription; }
            set { mDescription = value; }
        }
    }

    internal class AddSearchLocationDlg : System.Windows.Forms.Form
    {

        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.OpenFileDialog mBrowseDlg;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label lblSpecifyLabel;
        private System.Windows.Forms.TextBox txtLocation;
        /// <summary>
        /// Set on every Add click, even when the typed path names no existing file.
        /// </summary>
        public string mLocation = "";

        public AddSearchLocationDlg()
        {
            InitializeComponent();

            // The filter must be set after InitializeComponent, which is what creates mBrowseDlg.
            mBrowseDlg.Filter = LocalResources.GetString("STR_FILE_FILTER");
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddSearchLocationDlg));
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.mBrowseDlg = new System.Windows.Forms.OpenFileDialog();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.lblSpecifyLabel = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // mBrowseDlg
            // 
            this.mBrowseDlg.Multiselect = true;
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // lblSpecifyLabel
            // 
            this.lblSpecifyLabel.AutoEllipsis = true;
            resources.ApplyResources(this.lblSpecifyLabel, "lblSpecifyLabel");
            this.lblSpecifyLabel.Name = "lblSpecifyLabel";
            // 
            // txtLocation
            // 
            this.txtLocation.AcceptsReturn = true;
            resources.ApplyResources(this.txtLocation, "txtLocation");
            this.txtLocation.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.txtLocation.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.TextChanged += new System.EventHandler(this.txtLocation_TextChanged);
            // 
            // AddSearchLocationDlg
            // 
            this.AcceptButton = this.btnAdd;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblSpecifyLabel);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddSearchLocationDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void btnAdd_Click(System.Object sender, System.EventArgs e)
        {
            mLocation = this.txtLocation.Text;

            if (System.IO.File.Exists(mLocation)) // make sure user input is actually a file
            {
                // Setting DialogResult on a modal form ends it once the handler returns, so
                // smaller files finish with Yes.
                DialogResult = DialogResult.Yes;

                System.IO.FileInfo fInfo = new System.IO.FileInfo(mLocation);

                // display message box if the file size is large (>5MB)
                if (fInfo == null || (fInfo != null && fInfo.Length >= 5242880L))
                {
                    string msg = LocalResources.GetString("STR_ADDSEARCH_INDEXNOW_1");
                    msg += "\n\n" + LocalResources.GetString("STR_ADDSEARCH_INDEXNOW_2");

                    // The user's Yes or No replaces the preset Yes as the dialog's result.
                    DialogResult = System.Windows.Forms.MessageBox.Show(msg, PaletteMgr.ProductName(), MessageBoxButtons.YesNo);
                    Close();
                }
            }
            else
            {
                string msg = LocalResources.GetString("STR_ADDSEARCH_CANNOT");
                msg = msg + " " + mLocation;
                System.Windows.Forms.MessageBox.Show(msg, PaletteMgr.ProductName());

            }
        }

        internal string[] LocationNames
        {
            get
            {
                string[] strArray;

                // Files returned by the browse dialog take precedence over the text box, even if
                // the text was edited afterwards. Returns null when neither source has a value.
                if ((mBrowseDlg != null) && mBrowseDlg.FileNames.Length > 0)
                {
                    return mBrowseDlg.FileNames;
                }
                else if(!string.IsNullOrEmpty(txtLocation.Text))
                {
                    strArray = new string[1];
                    strArray[0] = txtLocation.Text;
                    return strArray;
                }
                else
                {
                    return null;
                }
            }
        }
        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            PaletteMgr.InvokeHelp(null, "SpecifyInfoCenterSettings");
        }


        private void btnBrowse_Click(System.Object sender, System.EventArgs e)
        {
            // The browse dialog starts in the typed location only when it names an existing file
            // or directory.
            if (this.txtLocation.Text != String.Empty)
            {
                if (System.IO.File.Exists(this.txtLocation.Text) || System.IO.Directory.Exists(this.txtLocation.Text))
                {
                    this.mBrowseDlg.InitialDirectory = this.txtLocation.Text;
                }
            }

            if (this.mBrowseDlg.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected file is shown in the text box, although LocationNames
                // returns every selected file.
                this.txtLocation.Text = this.mBrowseDlg.FileName;
            }
        }

        private void txtLocation_TextChanged(System.Object sender, System.EventArgs e)
        {
            if ((txtLocation.Text != null) && (txtLocation.Text != String.Empty))
            {
                btnAdd.Enabled = true;
            }
            else
            {	// otherwise, disable the OK button
                btnAdd.Enabled = false;
            }
        }
    }
}
