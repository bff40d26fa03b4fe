/*
 * Shows a read-only grid that fills the form and that callers reach through the DataGridView
 * property to fill with preview data; Escape closes the form.
 */
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The output table as it will be: a read-only grid.
    /// </summary>
    public class FullDxPreviewDialog : Form
    {
        public FullDxPreviewDialog()
        {
            InitializeComponent();
            // The grid gets its own binding context, so its current position is kept apart from
            // other controls bound to the same source.
            dataGridView.BindingContext = new BindingContext();
        }

        public DataGridView DataGridView
        {
            get { return dataGridView; }
        }

        /// <summary>
        /// The dialog has no Cancel button: Escape closes it.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private System.Windows.Forms.DataGridView dataGridView;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FullDxPreviewDialog));
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Name = "dataGridView";
            // 
            // FullDxPreviewDialog
            // 
            this.ShowInTaskbar = false;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.dataGridView);
            this.ResumeLayout(false);
        }
    }
}
