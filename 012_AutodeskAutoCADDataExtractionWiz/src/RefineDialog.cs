/*
 * A fixed-size dialog base with OK and Cancel buttons. Subclasses override Accept to check and
 * store their choices, and OK closes the form with the constructor's result only when Accept
 * returns true. Cancel closes through the form's CancelButton.
 */
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Small dialog base: a content area over OK and Cancel buttons.
    /// </summary>
    public class RefineDialog : Form
    {
        private DialogResult m_okResult;

        /// <summary>
        /// The dialog's own InitializeComponent places the buttons and sizes the form.
        /// </summary>

        protected RefineDialog(DialogResult okResult)
        {
            InitializeComponent();
            m_okResult = okResult;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Assigning DialogResult ends a modal ShowDialog; leaving it as it is keeps the dialog
            // open so the user can correct the input.
            if (Accept())
                DialogResult = m_okResult;
        }

        /// <summary>
        /// Checks and takes the choices; false keeps the dialog open.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }

        protected System.Windows.Forms.Button okButton;
        protected System.Windows.Forms.Button cancelButton;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefineDialog));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // RefineDialog
            // 
            this.CancelButton = this.cancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.ResumeLayout(false);
        }
    }
}
