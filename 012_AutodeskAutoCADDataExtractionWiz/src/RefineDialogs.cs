using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Small dialog base: a content area over OK and Cancel buttons.
    /// </summary>
    public class RefineDialog : Form
    {
        protected Button okButton = new Button();
        protected Button cancelButton = new Button();

        protected RefineDialog(string title, int width, int height, DialogResult okResult)
        {
            Text = title;
            ClientSize = new Size(width, height);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            okButton.SetBounds(width - 172, height - 33, 80, 25);
            okButton.Text = "OK";
            okButton.Name = "okButton";
            okButton.Click += delegate { if (Accept()) DialogResult = okResult; };
            cancelButton.SetBounds(width - 88, height - 33, 80, 25);
            cancelButton.Text = "Cancel";
            cancelButton.Name = "cancelButton";
            cancelButton.DialogResult = DialogResult.Cancel;
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Checks and takes the choices; false keeps the dialog open.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }

        protected T Add<T>(T control, string name, int x, int y, int w, int h) where T : Control
        {
            control.Name = name;
            control.SetBounds(x, y, w, h);
            Controls.Add(control);
            return control;
        }
    }

    /// <summary>
    /// Name and formula of a formula column. The formula names columns by display name in
    /// brackets, e.g. [Length]*2; Equation holds it over the columns' global names.
    /// </summary>
    public class InsertFormulaDialog : RefineDialog
    {
        private DxReport m_report;
        private string m_oldName;
        private TextBox nameTextBox;
        private TextBox formulaTextBox;
        private ListBox columnsListBox;

        public InsertFormulaDialog(DxReport report, DataGridView grid, int columnIndex)
            : this(report, grid, columnIndex, "", "")
        {
        }

        public InsertFormulaDialog(DxReport report, DataGridView grid, int columnIndex, string name, string formula)
            : base("Formula Column", 420, 260, DialogResult.Yes)
        {
            m_report = report;
            m_oldName = name;
            Add(new Label { Text = "Column name:" }, "nameLabel", 8, 10, 100, 20);
            nameTextBox = Add(new TextBox { Text = name }, "nameTextBox", 110, 8, 300, 20);
            Add(new Label { Text = "Columns (double-click to insert):" }, "columnsLabel", 8, 36, 250, 20);
            columnsListBox = Add(new ListBox(), "columnsListBox", 8, 56, 402, 100);
            columnsListBox.Items.AddRange(report.GetDisplayingFieldsDispName());
            columnsListBox.DoubleClick += delegate { if (columnsListBox.SelectedItem != null) formulaTextBox.SelectedText = "[" + columnsListBox.SelectedItem + "]"; };
            Add(new Label { Text = "Formula:" }, "formulaLabel", 8, 166, 100, 20);
            formulaTextBox = Add(new TextBox { Text = formula }, "formulaTextBox", 110, 164, 300, 20);
        }

        public string NewColumnName { get; private set; }
        public string Equation { get; private set; }
        public string DisplayedEquation { get; private set; }

        protected override bool Accept()
        {
            string name = nameTextBox.Text.Trim();
            string[] names = m_report.GetDisplayingFieldsDispName();
            string[] globals = m_report.GetDisplayingFieldsGlobalName();
            if (name.Length == 0 || name.IndexOfAny(DxReport.GetInvalidCharsForDispName()) >= 0
                || (name != m_oldName && names.Any(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase))))
            {
                MessageBox.Show("The column name is empty, in use or holds characters that are not allowed.", Text);
                return false;
            }
            bool known = true;
            string equation = Regex.Replace(formulaTextBox.Text, @"\[([^\]]*)\]", m =>
            {
                int i = Array.FindIndex(names, n => string.Equals(n, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
                known &= i >= 0;
                return i >= 0 ? "[" + globals[i] + "]" : m.Value;
            });
            if (formulaTextBox.Text.Trim().Length == 0 || !known || !m_report.IsValidFormula(equation))
            {
                MessageBox.Show("The formula is not valid.", Text);
                return false;
            }
            NewColumnName = name;
            Equation = equation;
            DisplayedEquation = formulaTextBox.Text;
            return true;
        }
    }

    /// <summary>
    /// The values of a column to keep. Filter is a row filter over the column, or empty when all
    /// values are kept.
    /// </summary>
    public class FilterOptionsDialog : RefineDialog
    {
        private string m_colName;
        private CheckedListBox valuesListBox;
        private List<object> m_values;

        public FilterOptionsDialog(DxReport report, string header, string colName, Type dataType, List<object> values)
            : base("Filter - " + header, 300, 300, DialogResult.OK)
        {
            m_colName = colName;
            m_values = values;
            Add(new Label { Text = "Show rows with these values:" }, "valuesLabel", 8, 8, 280, 20);
            valuesListBox = Add(new CheckedListBox { CheckOnClick = true }, "valuesListBox", 8, 30, 284, 220);
            foreach (object value in values)
            {
                valuesListBox.Items.Add(value == null || value is DBNull ? "(empty)" : Convert.ToString(value, CultureInfo.InvariantCulture), true);
            }
        }

        public string Filter { get; private set; }

        protected override bool Accept()
        {
            if (valuesListBox.CheckedIndices.Count == m_values.Count)
            {
                Filter = "";
                return true;
            }
            List<string> terms = new List<string>();
            foreach (int i in valuesListBox.CheckedIndices)
            {
                object value = m_values[i];
                if (value == null || value is DBNull)
                    terms.Add("[" + m_colName + "] IS NULL");
                else if (value is string)
                    terms.Add("[" + m_colName + "] = '" + ((string)value).Replace("'", "''") + "'");
                else
                    terms.Add("[" + m_colName + "] = " + Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            Filter = terms.Count == 0 ? "1 = 0" : string.Join(" OR ", terms.ToArray());
            return true;
        }
    }

    /// <summary>
    /// Up to three sort columns, each ascending or descending. Sort is a sort expression over the
    /// columns' global names, e.g. "[Width] DESC, [Name] ASC".
    /// </summary>
    public class SortColumnsDialog : RefineDialog
    {
        private string[] m_globalNames;
        private ComboBox[] m_columns = new ComboBox[3];
        private ComboBox[] m_orders = new ComboBox[3];

        public SortColumnsDialog(string sort, string[] globalNames, string[] displayNames)
            : base("Sort Columns", 360, 150, DialogResult.OK)
        {
            m_globalNames = globalNames;
            string[] terms = (sort ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < 3; i++)
            {
                Add(new Label { Text = i == 0 ? "Sort by:" : "Then by:" }, "label" + i, 8, 12 + i * 30, 70, 20);
                m_columns[i] = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "column" + i, 80, 8 + i * 30, 170, 20);
                m_columns[i].Items.Add("");
                m_columns[i].Items.AddRange(displayNames);
                m_orders[i] = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "order" + i, 256, 8 + i * 30, 96, 20);
                m_orders[i].Items.AddRange(new object[] { "Ascending", "Descending" });
                m_columns[i].SelectedIndex = 0;
                m_orders[i].SelectedIndex = 0;
                if (i < terms.Length)
                {
                    string term = terms[i].Trim();
                    int at = Array.IndexOf(globalNames, term.Substring(1, term.IndexOf(']') - 1));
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
                if (m_columns[i].SelectedIndex > 0)
                    terms.Add("[" + m_globalNames[m_columns[i].SelectedIndex - 1] + "] " + (m_orders[i].SelectedIndex == 1 ? "DESC" : "ASC"));
            }
            Sort = string.Join(", ", terms.ToArray());
            return true;
        }
    }

    /// <summary>
    /// The output table as it will be: a read-only grid.
    /// </summary>
    public class FullDxPreviewDialog : Form
    {
        private DataGridView dataGridView = new DataGridView();

        public FullDxPreviewDialog()
        {
            Text = "Data Extraction - Full Preview";
            ClientSize = new Size(700, 420);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            dataGridView.Dock = DockStyle.Fill;
            dataGridView.ReadOnly = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.RowHeadersVisible = false;
            dataGridView.BindingContext = new BindingContext();
            Controls.Add(dataGridView);
        }

        public DataGridView DataGridView
        {
            get { return dataGridView; }
        }
    }

    /// <summary>
    /// An external data file joined to the report: a comma separated file whose key column matches
    /// a report column. MergeSetting is null when no file is named, which removes the link.
    /// </summary>
    public class ExternalLinkDialog : RefineDialog
    {
        private DxReport m_report;
        private TextBox fileTextBox;
        private ComboBox columnComboBox;
        private TextBox keyTextBox;

        public ExternalLinkDialog(DxReport report)
            : base("Link External Data", 420, 140, DialogResult.OK)
        {
            m_report = report;
            Add(new Label { Text = "Data file (CSV):" }, "fileLabel", 8, 10, 120, 20);
            fileTextBox = Add(new TextBox(), "fileTextBox", 130, 8, 280, 20);
            Add(new Label { Text = "Report column:" }, "columnLabel", 8, 38, 120, 20);
            columnComboBox = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, "columnComboBox", 130, 36, 280, 20);
            columnComboBox.Items.AddRange(report.GetDisplayingFieldsDispName());
            Add(new Label { Text = "File key column:" }, "keyLabel", 8, 66, 120, 20);
            keyTextBox = Add(new TextBox(), "keyTextBox", 130, 64, 280, 20);
        }

        public DxExternalLink MergeSetting { get; private set; }

        protected override bool Accept()
        {
            if (fileTextBox.Text.Trim().Length == 0)
            {
                MergeSetting = null;
                return true;
            }
            if (!System.IO.File.Exists(fileTextBox.Text) || columnComboBox.SelectedIndex < 0 || keyTextBox.Text.Trim().Length == 0)
            {
                MessageBox.Show("Name an existing file, a report column and the file's key column.", Text);
                return false;
            }
            MergeSetting = new DxExternalLink();
            MergeSetting.FileName = fileTextBox.Text;
            MergeSetting.ReportColumn = m_report.GetDisplayingFieldsGlobalName()[columnComboBox.SelectedIndex];
            MergeSetting.ExternalColumn = keyTextBox.Text.Trim();
            return true;
        }
    }

    /// <summary>
    /// A text column whose header can show images.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
    }

    /// <summary>
    /// A column header showing its text and, right of it, the images added by name (filter,
    /// formula, external data).
    /// </summary>
    public class TextAndMultiImageHeaderCell : DataGridViewColumnHeaderCell
    {
        private Dictionary<string, Image> m_images = new Dictionary<string, Image>();

        public void AddImage(string name, Image image)
        {
            m_images[name] = image;
        }

        public void RemoveImage(string name)
        {
            m_images.Remove(name);
        }

        public override object Clone()
        {
            TextAndMultiImageHeaderCell cell = (TextAndMultiImageHeaderCell)base.Clone();
            cell.m_images = new Dictionary<string, Image>(m_images);
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            int x = cellBounds.Right - 2;
            foreach (Image image in m_images.Values)
            {
                if (image == null)
                    continue;
                x -= image.Width + 2;
                graphics.DrawImage(image, x, cellBounds.Top + (cellBounds.Height - image.Height) / 2);
            }
        }
    }
}
