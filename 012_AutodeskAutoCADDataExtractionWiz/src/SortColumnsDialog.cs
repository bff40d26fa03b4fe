/*
 * A dialog that parses a sort expression into three rows of column and order combo boxes, and on
 * OK rebuilds the expression from those rows. Column entries are offset by one: index 0 is a blank
 * meaning no sort, and index k stands for globalNames[k-1], so displayNames must line up with
 * globalNames. Order index 0 means ASC and 1 means DESC. Callers read Sort after the dialog closes
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Up to three sort columns, each ascending or descending. Sort is a sort expression over the
    /// columns' global names, e.g. "[Width] DESC, [Name] ASC".
    /// </summary>
    public class SortColumnsDialog : RefineDialog
    {
        private string[] m_globalNames;
        private ComboBox[] m_columns;
        private ComboBox[] m_orders;

        public SortColumnsDialog(string sort, string[] globalNames, string[] displayNames)
            : base(DialogResult.OK)
        {
            // This runs after the base constructor's InitializeComponent, so okButton and
            // cancelButton already exist when this dialog's resources are applied to them.
            InitializeComponent();
            m_columns = new ComboBox[] { column0, column1, column2 };
            m_orders = new ComboBox[] { order0, order1, order2 };
            m_globalNames = globalNames;
            // A null sort is treated as empty, and any terms after the third are ignored.
            string[] terms = (sort ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < 3; i++)
            {
                m_columns[i].Items.Add("");
                m_columns[i].Items.AddRange(displayNames);
                m_columns[i].SelectedIndex = 0;
                m_orders[i].SelectedIndex = 0;
                if (i < terms.Length)
                {
                    string term = terms[i].Trim();
                    // Takes the text between position 1 and the first ']'. For "[Width] DESC",
                    // IndexOf(']') is 6, so Substring(1, 5) gives "Width".
                    int at = Array.IndexOf(globalNames, term.Substring(1, term.IndexOf(']') - 1));
                    // A name not in globalNames gives -1, so the selection falls back to 0, the
                    // blank entry.
                    m_columns[i].SelectedIndex = at + 1;
                    m_orders[i].SelectedIndex = term.EndsWith("DESC") ? 1 : 0;
                }
            }
        }

        public string Sort { get; private set; }

        protected override bool Accept()
        {
            List<string> terms = new List<string>();
            for (int i = 0; i < 3; i++)
            {
                // Blank rows are skipped. For example, rows (Width, DESC), (blank), (Name, ASC)
                // give "[Width] DESC, [Name] ASC", and three blank rows give an empty string.
                if (m_columns[i].SelectedIndex > 0)
                    terms.Add("[" + m_globalNames[m_columns[i].SelectedIndex - 1] + "] " + (m_orders[i].SelectedIndex == 1 ? "DESC" : "ASC"));
            }
            Sort = string.Join(", ", terms.ToArray());
            return true;
        }

        private System.Windows.Forms.Label label0;
        private System.Windows.Forms.ComboBox column0;
        private System.Windows.Forms.ComboBox order0;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox column1;
        private System.Windows.Forms.ComboBox order1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox column2;
        private System.Windows.Forms.ComboBox order2;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SortColumnsDialog));
            this.label0 = new System.Windows.Forms.Label();
            this.column0 = new System.Windows.Forms.ComboBox();
            this.order0 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.column1 = new System.Windows.Forms.ComboBox();
            this.order1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.column2 = new System.Windows.Forms.ComboBox();
            this.order2 = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // label0
            // 
            resources.ApplyResources(this.label0, "label0");
            this.label0.Name = "label0";
            // 
            // column0
            // 
            resources.ApplyResources(this.column0, "column0");
            this.column0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.column0.Name = "column0";
            // 
            // order0
            // 
            resources.ApplyResources(this.order0, "order0");
            this.order0.Items.AddRange(new object[] {
                resources.GetString("order0.Items"),
                resources.GetString("order0.Items1")});
            this.order0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.order0.Name = "order0";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // column1
            // 
            resources.ApplyResources(this.column1, "column1");
            this.column1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.column1.Name = "column1";
            // 
            // order1
            // 
            resources.ApplyResources(this.order1, "order1");
            this.order1.Items.AddRange(new object[] {
                resources.GetString("order1.Items"),
                resources.GetString("order1.Items1")});
            this.order1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.order1.Name = "order1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // column2
            // 
            resources.ApplyResources(this.column2, "column2");
            this.column2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.column2.Name = "column2";
            // 
            // order2
            // 
            resources.ApplyResources(this.order2, "order2");
            this.order2.Items.AddRange(new object[] {
                resources.GetString("order2.Items"),
                resources.GetString("order2.Items1")});
            this.order2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.order2.Name = "order2";
            resources.ApplyResources(this.okButton, "okButton");
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // SortColumnsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label0);
            this.Controls.Add(this.column0);
            this.Controls.Add(this.order0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.column1);
            this.Controls.Add(this.order1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.column2);
            this.Controls.Add(this.order2);
            this.ResumeLayout(false);
        }
    }
}
