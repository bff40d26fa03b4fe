/*
 * Lists every value passed in as a checked item, all checked at start. On accept it turns the
 * checked set into one OR expression over the column. Checked positions map back to the value list
 * by index, so display order and value order must match.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The values of a column to keep. Filter is a row filter over the column, or empty when all
    /// values are kept.
    /// </summary>
    public class FilterOptionsDialog : RefineDialog
    {
        private string m_colName;
        /// <summary>
        /// Values in list-box order. Index i of the list box maps to m_values[i].
        /// </summary>
        private List<object> m_values;

        public FilterOptionsDialog(DxReport report, string header, string colName, Type dataType, List<object> values)
            : base(DialogResult.OK)
        {
            InitializeComponent();
            Text = string.Format(LocalResources.GetString("FilterTitle"), header);
            m_colName = colName;
            m_values = values;
            foreach (object value in values)
            {
                // Null and DBNull show as the EmptyValue text. Other values use invariant
                // formatting, so 2.5 shows as "2.5" whatever the user's locale.
                valuesListBox.Items.Add(value == null || value is DBNull ? LocalResources.GetString("EmptyValue") : Convert.ToString(value, CultureInfo.InvariantCulture), true);
            }
        }

        public string Filter { get; private set; }

        protected override bool Accept()
        {
            // When every value stays checked the filter is empty and keeps all rows, rather than
            // listing every value.
            if (valuesListBox.CheckedIndices.Count == m_values.Count)
            {
                Filter = "";
                return true;
            }
            List<string> terms = new List<string>();
            foreach (int i in valuesListBox.CheckedIndices)
            {
                object value = m_values[i];
                // With colName Layer and the checked values "0" and null, the filter is [Layer] =
                // '0' OR [Layer] IS NULL. Quotes inside strings are doubled, so it's becomes
                // 'it''s'.
                if (value == null || value is DBNull)
                    terms.Add("[" + m_colName + "] IS NULL");
                else if (value is string)
                    terms.Add("[" + m_colName + "] = '" + ((string)value).Replace("'", "''") + "'");
                else
                    terms.Add("[" + m_colName + "] = " + Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            // With nothing checked, "1 = 0" matches no row, which differs from the empty filter
            // that keeps all rows.
            Filter = terms.Count == 0 ? "1 = 0" : string.Join(" OR ", terms.ToArray());
            return true;
        }

        private System.Windows.Forms.Label valuesLabel;
        private System.Windows.Forms.CheckedListBox valuesListBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterOptionsDialog));
            this.valuesLabel = new System.Windows.Forms.Label();
            this.valuesListBox = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // valuesLabel
            // 
            resources.ApplyResources(this.valuesLabel, "valuesLabel");
            this.valuesLabel.Name = "valuesLabel";
            // 
            // valuesListBox
            // 
            resources.ApplyResources(this.valuesListBox, "valuesListBox");
            this.valuesListBox.CheckOnClick = true;
            this.valuesListBox.Name = "valuesListBox";
            resources.ApplyResources(this.okButton, "okButton");
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // FilterOptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.valuesLabel);
            this.Controls.Add(this.valuesListBox);
            this.ResumeLayout(false);
        }
    }
}
