/*
 * Collects a column name and a formula for a report and lists the report's displayed columns;
 * double-clicking one inserts it in brackets at the caret. Accept checks the name, rewrites each
 * bracketed display name to the matching global name, and asks the report whether the result is a
 * valid formula. Only when every check passes are NewColumnName, Equation and DisplayedEquation
 * set. Otherwise a message is shown and false is returned.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Name and formula of a formula column. The formula names columns by display name in
    /// brackets, e.g. [Length]*2; Equation holds it over the columns' global names.
    /// </summary>
    public class InsertFormulaDialog : RefineDialog
    {
        private DxReport m_report;
        private string m_oldName;

        public InsertFormulaDialog(DxReport report, DataGridView grid, int columnIndex)
            : this(report, grid, columnIndex, "", "")
        {
        }

        public InsertFormulaDialog(DxReport report, DataGridView grid, int columnIndex, string name, string formula)
            : base(DialogResult.Yes)
        {
            InitializeComponent();
            m_report = report;
            // The old name lets an edited column keep its own name without failing the duplicate
            // check below.
            m_oldName = name;
            nameTextBox.Text = name;
            columnsListBox.Items.AddRange(report.GetDisplayingFieldsDispName());
            formulaTextBox.Text = formula;
        }

        private void columnsListBox_DoubleClick(object sender, EventArgs e)
        {
            if (columnsListBox.SelectedItem != null)
                formulaTextBox.SelectedText = "[" + columnsListBox.SelectedItem + "]";
        }

        public string NewColumnName { get; private set; }
        public string Equation { get; private set; }
        public string DisplayedEquation { get; private set; }

        protected override bool Accept()
        {
            string name = nameTextBox.Text.Trim();
            string[] names = m_report.GetDisplayingFieldsDispName();
            string[] globals = m_report.GetDisplayingFieldsGlobalName();
            // Names clash with any existing display name regardless of case, but the edited
            // column's old name is exempt only when it is typed exactly the same. Renaming
            // "Length" to "length" therefore fails when "Length" is displayed.
            if (name.Length == 0 || name.IndexOfAny(DxReport.GetInvalidCharsForDispName()) >= 0
                || (name != m_oldName && names.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))))
            {
                MessageBox.Show(LocalResources.GetString("InvalidColumnName"), Text);
                return false;
            }
            bool known = true;
            // Each bracketed text is looked up among the display names regardless of case. With
            // names {"Length"} and globals {"G1"}, "[length]*2" becomes "[G1]*2". An unknown name
            // stays as typed and clears known.
            string equation = Regex.Replace(formulaTextBox.Text, @"\[([^\]]*)\]", m =>
            {
                int i = Array.FindIndex(names, n => string.Equals(n, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                known &= i >= 0;
                return i >= 0 ? "[" + globals[i] + "]" : m.Value;
            });
            if (formulaTextBox.Text.Trim().Length == 0 || !known || !m_report.IsValidFormula(equation))
            {
                MessageBox.Show(LocalResources.GetString("InvalidFormula"), Text);
                return false;
            }
            NewColumnName = name;
            Equation = equation;
            DisplayedEquation = formulaTextBox.Text;
            return true;
        }

        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.Label columnsLabel;
        private System.Windows.Forms.ListBox columnsListBox;
        private System.Windows.Forms.Label formulaLabel;
        private System.Windows.Forms.TextBox formulaTextBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertFormulaDialog));
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.columnsLabel = new System.Windows.Forms.Label();
            this.columnsListBox = new System.Windows.Forms.ListBox();
            this.formulaLabel = new System.Windows.Forms.Label();
            this.formulaTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            resources.ApplyResources(this.nameLabel, "nameLabel");
            this.nameLabel.Name = "nameLabel";
            // 
            // nameTextBox
            // 
            resources.ApplyResources(this.nameTextBox, "nameTextBox");
            this.nameTextBox.Name = "nameTextBox";
            // 
            // columnsLabel
            // 
            resources.ApplyResources(this.columnsLabel, "columnsLabel");
            this.columnsLabel.Name = "columnsLabel";
            // 
            // columnsListBox
            // 
            resources.ApplyResources(this.columnsListBox, "columnsListBox");
            this.columnsListBox.DoubleClick += new System.EventHandler(this.columnsListBox_DoubleClick);
            this.columnsListBox.Name = "columnsListBox";
            // 
            // formulaLabel
            // 
            resources.ApplyResources(this.formulaLabel, "formulaLabel");
            this.formulaLabel.Name = "formulaLabel";
            // 
            // formulaTextBox
            // 
            resources.ApplyResources(this.formulaTextBox, "formulaTextBox");
            this.formulaTextBox.Name = "formulaTextBox";
            resources.ApplyResources(this.okButton, "okButton");
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // InsertFormulaDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.columnsLabel);
            this.Controls.Add(this.columnsListBox);
            this.Controls.Add(this.formulaLabel);
            this.Controls.Add(this.formulaTextBox);
            this.ResumeLayout(false);
        }
    }
}
