/*
 * Lets the user insert a table, export to a file of a chosen output type, or both. InitPanel loads
 * these choices from the output data. TryNext writes them back and rejects the page when neither
 * output is chosen or an export has no file name. An export's file name is stored as a full path.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Insert the data as a table in the drawing, write it to an external file, or both.
    /// </summary>
    public class OutputPanel : WizardPage
    {
        public OutputPanel(WizardManager wManager)
            : base(wManager, PageNames.Output, PageNames.Refine, PageNames.TableStyle, false)
        {
            InitializeComponent();
            // The items are the OutputType names, and InitPanel and TryNext convert between
            // SelectedIndex and the enum by casting. That matches only while the enum's values run
            // 0, 1, 2 in order.
            typeComboBox.Items.AddRange(Enum.GetNames(typeof(AdoOutput.OutputType)));
        }

        /// <summary>
        /// The table style page comes only when a table is inserted.
        /// </summary>
        public override string NavigateNextTarget
        {
            get { return tableCheckBox.Checked ? PageNames.TableStyle : PageNames.Finish; }
        }

        public override void InitPanel()
        {
            OutputPanelData output = Data.OutputPanelData;
            tableCheckBox.Checked = output.IsInsertTable;
            fileCheckBox.Checked = output.IsExportFile;
            fileTextBox.Text = output.OutputFileName;
            typeComboBox.SelectedIndex = (int)output.OutputType;
        }

        public override bool TryNext()
        {
            OutputPanelData output = Data.OutputPanelData;
            output.IsInsertTable = tableCheckBox.Checked;
            output.IsExportFile = fileCheckBox.Checked;
            output.OutputFileName = fileTextBox.Text.Trim();
            // With no item selected SelectedIndex is -1, which Math.Max turns into value 0.
            output.OutputType = (AdoOutput.OutputType)Math.Max(0, typeComboBox.SelectedIndex);
            if (!output.IsInsertTable && !output.IsExportFile)
            {
                Message(LocalResources.GetString("NoOutput"));
                return false;
            }
            if (output.IsExportFile && output.OutputFileName.Length == 0)
            {
                Message(LocalResources.GetString("NoOutputFile"));
                return false;
            }
            // A relative name is resolved against the process's current directory, so "out.csv"
            // becomes a full path inside that folder.
            if (output.IsExportFile)
                output.OutputFileName = Path.GetFullPath(output.OutputFileName);
            return base.TryNext();
        }

        private System.Windows.Forms.CheckBox tableCheckBox;
        private System.Windows.Forms.CheckBox fileCheckBox;
        private System.Windows.Forms.TextBox fileTextBox;
        private System.Windows.Forms.ComboBox typeComboBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputPanel));
            this.tableCheckBox = new System.Windows.Forms.CheckBox();
            this.fileCheckBox = new System.Windows.Forms.CheckBox();
            this.fileTextBox = new System.Windows.Forms.TextBox();
            this.typeComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // tableCheckBox
            // 
            resources.ApplyResources(this.tableCheckBox, "tableCheckBox");
            this.tableCheckBox.Name = "tableCheckBox";
            // 
            // fileCheckBox
            // 
            resources.ApplyResources(this.fileCheckBox, "fileCheckBox");
            this.fileCheckBox.Name = "fileCheckBox";
            // 
            // fileTextBox
            // 
            resources.ApplyResources(this.fileTextBox, "fileTextBox");
            this.fileTextBox.Name = "fileTextBox";
            // 
            // typeComboBox
            // 
            resources.ApplyResources(this.typeComboBox, "typeComboBox");
            this.typeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeComboBox.Name = "typeComboBox";
            // 
            // OutputPanel
            // 
            this.Controls.Add(this.tableCheckBox);
            this.Controls.Add(this.fileCheckBox);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.typeComboBox);
            this.ResumeLayout(false);
        }
    }
}
