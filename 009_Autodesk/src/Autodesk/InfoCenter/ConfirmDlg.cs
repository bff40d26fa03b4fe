/*
 * A fixed-size notice dialog with a single OK button that closes it with DialogResult OK. One
 * constructor fills the caption and three labels from the caller's strings. The parameterless
 * constructor leaves them with their resource text.
 */
using System.Windows;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
	public class ConfirmDlg : System.Windows.Forms.Form
	{
		#region Private Variables
		private System.ComponentModel.IContainer components;
		#endregion
        private System.Windows.Forms.Label lblLineTop;
		private System.Windows.Forms.Label lblFeesTitle;
		private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.Button btnOk;

		public ConfirmDlg()
		{
			InitializeComponent();
		}

		public ConfirmDlg(string strTitle, string strFirstLine, string strGroup, string strLocation)
		{
			InitializeComponent();
			// These assignments must follow InitializeComponent, because its ApplyResources calls
			// would otherwise replace them.
			Text = strTitle;
			lblLineTop.Text = strFirstLine;
			lblFeesTitle.Text = strGroup; 
			lblUrl.Text = strLocation;
		}

		#region Private Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmDlg));
            this.lblFeesTitle = new System.Windows.Forms.Label();
            this.lblUrl = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblLineTop = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFeesTitle
            // 
            resources.ApplyResources(this.lblFeesTitle, "lblFeesTitle");
            this.lblFeesTitle.Name = "lblFeesTitle";
            // 
            // lblUrl
            // 
            resources.ApplyResources(this.lblUrl, "lblUrl");
            this.lblUrl.Name = "lblUrl";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // lblLineTop
            // 
            resources.ApplyResources(this.lblLineTop, "lblLineTop");
            this.lblLineTop.Name = "lblLineTop";
            // 
            // ConfirmDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblLineTop);
            this.Controls.Add(this.lblFeesTitle);
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmDlg";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
	}
}
