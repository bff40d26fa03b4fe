/*
 * Collects a comma-separated file, a report column and a key column name. Accept clears the link
 * when the file box is blank. Otherwise it checks the file and its header, then builds a
 * DxExternalLink.
 */
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// An external data file joined to the report: a comma separated file whose key column matches
    /// a report column. MergeSetting is null when no file is named, which removes the link.
    /// </summary>
    public class ExternalLinkDialog : RefineDialog
    {
        /// <summary>
        /// The combo box shows this report's display names. The global name at the same index is
        /// what the link stores, so both lists must share an order.
        /// </summary>
        private DxReport m_report;

        public ExternalLinkDialog(DxReport report)
            : base(DialogResult.OK)
        {
            InitializeComponent();
            m_report = report;
            columnComboBox.Items.AddRange(report.GetDisplayingFieldsDispName());
        }

        public DxExternalLink MergeSetting { get; private set; }

        protected override bool Accept()
        {
            // A blank file name is a valid answer meaning that no link is wanted.
            if (fileTextBox.Text.Trim().Length == 0)
            {
                MergeSetting = null;
                return true;
            }
            // The file must exist, a column must be chosen, and the key must appear among the
            // fields of the file's first non-empty line. With header "Tag,Cost", the key "Cost"
            // passes, but "cost" fails, and so does "Cost" against a header written as "Tag,
            // Cost".
            if (!System.IO.File.Exists(fileTextBox.Text) || columnComboBox.SelectedIndex < 0 || keyTextBox.Text.Trim().Length == 0
                || !(System.IO.File.ReadLines(fileTextBox.Text).FirstOrDefault(l => l.Length > 0) ?? "").Split(',').Contains(keyTextBox.Text.Trim()))
            {
                MessageBox.Show(LocalResources.GetString("InvalidLink"), Text);
                return false;
            }
            MergeSetting = new DxExternalLink();
            // The file name is stored as typed, untrimmed, while the key is stored trimmed.
            MergeSetting.FileName = fileTextBox.Text;
            MergeSetting.ReportColumn = m_report.GetDisplayingFieldsGlobalName()[columnComboBox.SelectedIndex];
            MergeSetting.ExternalColumn = keyTextBox.Text.Trim();
            return true;
        }

        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.Label columnLabel;
        private System.Windows.Forms.ComboBox columnComboBox;
        private System.Windows.Forms.Label keyLabel;
        private System.Windows.Forms.TextBox keyTextBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExternalLinkDialog));
            this.fileLabel = new System.Windows.Forms.Label();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.columnLabel = new System.Windows.Forms.Label();
            this.columnComboBox = new System.Windows.Forms.ComboBox();
            this.keyLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // fileLabel
            // 
            resources.ApplyResources(this.fileLabel, "fileLabel");
            this.fileLabel.Name = "fileLabel";
            // 
            // fileTextBox
            // 
            resources.ApplyResources(this.fileTextBox, "fileTextBox");
            this.fileTextBox.Name = "fileTextBox";
            // 
            // columnLabel
            // 
            resources.ApplyResources(this.columnLabel, "columnLabel");
            this.columnLabel.Name = "columnLabel";
            // 
            // columnComboBox
            // 
            resources.ApplyResources(this.columnComboBox, "columnComboBox");
            this.columnComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.columnComboBox.Name = "columnComboBox";
            // 
            // keyLabel
            // 
            resources.ApplyResources(this.keyLabel, "keyLabel");
            this.keyLabel.Name = "keyLabel";
            // 
            // keyTextBox
            // 
            resources.ApplyResources(this.keyTextBox, "keyTextBox");
            this.keyTextBox.Name = "keyTextBox";
            resources.ApplyResources(this.okButton, "okButton");
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // ExternalLinkDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.columnLabel);
            this.Controls.Add(this.columnComboBox);
            this.Controls.Add(this.keyLabel);
            this.Controls.Add(this.keyTextBox);
            this.ResumeLayout(false);
        }
    }
}
