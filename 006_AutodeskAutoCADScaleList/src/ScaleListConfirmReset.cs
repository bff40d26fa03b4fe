/*
 * Asks before a scale list reset; Yes and No close the dialog with those results, Enter and Escape
 * press them, and Yes with the box checked stores the setting that hides this warning.
 */
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ScaleList
{
	/// <summary>
	/// Asks before the scale list is reset. Yes confirms; with the check box set, later resets
	/// no longer ask (ScaleListHelpers.getHideScaleListResetConfirmWarning).
	/// </summary>
	public class ScaleListConfirmReset : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.CheckBox hideCheckBox;
		private System.Windows.Forms.Button yesButton;
		private System.Windows.Forms.Button noButton;

		public ScaleListConfirmReset()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleListConfirmReset));
			this.messageLabel = new System.Windows.Forms.Label();
			this.hideCheckBox = new System.Windows.Forms.CheckBox();
			this.yesButton = new System.Windows.Forms.Button();
			this.noButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			resources.ApplyResources(this.messageLabel, "messageLabel");
			this.messageLabel.Name = "messageLabel";
			resources.ApplyResources(this.hideCheckBox, "hideCheckBox");
			this.hideCheckBox.Name = "hideCheckBox";
			resources.ApplyResources(this.yesButton, "yesButton");
			this.yesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.yesButton.Name = "yesButton";
			this.yesButton.Click += new System.EventHandler(this.yes_click);
			resources.ApplyResources(this.noButton, "noButton");
			this.noButton.DialogResult = System.Windows.Forms.DialogResult.No;
			this.noButton.Name = "noButton";
			this.AcceptButton = this.yesButton;
			this.CancelButton = this.noButton;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.hideCheckBox);
			this.Controls.Add(this.yesButton);
			this.Controls.Add(this.noButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleListConfirmReset";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}

		private void yes_click(object sender, System.EventArgs e)
		{
			// Only Yes stores the setting; No leaves it unchanged even when the box is checked.
			if (hideCheckBox.Checked)
				Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.setHideScaleListResetConfirmWarning(true);
		}
	}
}
