/*
 * Shows the property table of the wizard data in a grid through a DataView, beside a checked list
 * of the table's distinct categories; unchecking a category hides its rows. InitPanel rebuilds the
 * list and checks each category not in UnSelectedCategories. ApplyFilter stores the unchecked
 * categories and rebuilds the row filter. Leaving by Previous or Next commits the checked rows.
 * Next also needs at least one property and stays on the page if building the report table fails.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The properties of the chosen types, by category, to check for extraction and to rename.
    /// Next extracts the data.
    /// </summary>
    public class PropertyPanel : WizardPage
    {
        private DataView view;

        public PropertyPanel(WizardManager wManager)
            : base(wManager, PageNames.Properties, PageNames.Objects, PageNames.Refine, false)
        {
            InitializeComponent();
        }

        private void categoriesListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the checked state changes, so the filter is queued with
            // BeginInvoke to run after GetItemChecked reports the new state. Without a window
            // handle BeginInvoke cannot be used, so it runs at once.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(ApplyFilter));
            else
                ApplyFilter();
        }

        public override void InitPanel()
        {
            PropertyPanelData properties = Data.PropertyPanelData;
            view = new DataView(properties.PropertyTable);
            propertiesGrid.DataSource = view;
            categoriesListBox.Items.Clear();
            foreach (string category in properties.PropertyTable.Rows.Cast<DataRow>().Select(r => (string)r["Category"]).Distinct())
                categoriesListBox.Items.Add(category, !properties.UnSelectedCategories.Contains(category));
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            List<string> unselected = new List<string>();
            for (int i = 0; i < categoriesListBox.Items.Count; i++)
            {
                if (!categoriesListBox.GetItemChecked(i))
                    unselected.Add((string)categoriesListBox.Items[i]);
            }
            Data.PropertyPanelData.UnSelectedCategories = unselected;
            if (view != null)
                view.RowFilter = string.Join(" AND ", unselected.Select(c => "Category <> '" + c.Replace("'", "''") + "'").ToArray());
        }

        private void SaveSelection()
        {
            ReadChecked(propertiesGrid, view, Data.PropertyPanelData.SelectedProperties);
            Data.PropertyPanelData.SaveCommittedSelection();
        }

        public override bool TryPrevious()
        {
            SaveSelection();
            return true;
        }

        public override bool TryNext()
        {
            SaveSelection();
            if (Data.PropertyPanelData.SelectedProperties.Count == 0)
            {
                Message(LocalResources.GetString("NoProperties"));
                return false;
            }
            // When the report table cannot be built, false keeps the user on this page.
            if (!Manager.PopulateReportTable(false))
                return false;
            return base.TryNext();
        }

        private System.Windows.Forms.DataGridView propertiesGrid;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn propertyColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn displayNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn categoryColumn;
        private System.Windows.Forms.Label categoryLabel;
        private System.Windows.Forms.CheckedListBox categoriesListBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertyPanel));
            this.propertiesGrid = new System.Windows.Forms.DataGridView();
            this.checkBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.propertyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.categoriesListBox = new System.Windows.Forms.CheckedListBox();
            this.SuspendLayout();
            // 
            // propertiesGrid
            // 
            resources.ApplyResources(this.propertiesGrid, "propertiesGrid");
            this.propertiesGrid.AllowUserToAddRows = false;
            this.propertiesGrid.AllowUserToDeleteRows = false;
            this.propertiesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.checkBoxColumn,
                this.propertyColumn,
                this.displayNameColumn,
                this.categoryColumn});
            this.propertiesGrid.AutoGenerateColumns = false;
            this.propertiesGrid.RowHeadersVisible = false;
            this.propertiesGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.grid_CurrentCellDirtyStateChanged);
            this.propertiesGrid.Name = "propertiesGrid";
            // 
            // checkBoxColumn
            // 
            resources.ApplyResources(this.checkBoxColumn, "checkBoxColumn");
            this.checkBoxColumn.DataPropertyName = "CheckBox";
            this.checkBoxColumn.Name = "CheckBox";
            this.checkBoxColumn.ReadOnly = false;
            // 
            // propertyColumn
            // 
            resources.ApplyResources(this.propertyColumn, "propertyColumn");
            this.propertyColumn.DataPropertyName = "Property";
            this.propertyColumn.Name = "Property";
            this.propertyColumn.ReadOnly = true;
            // 
            // displayNameColumn
            // 
            resources.ApplyResources(this.displayNameColumn, "displayNameColumn");
            this.displayNameColumn.DataPropertyName = "DisplayName";
            this.displayNameColumn.Name = "DisplayName";
            this.displayNameColumn.ReadOnly = false;
            // 
            // categoryColumn
            // 
            resources.ApplyResources(this.categoryColumn, "categoryColumn");
            this.categoryColumn.DataPropertyName = "Category";
            this.categoryColumn.Name = "Category";
            this.categoryColumn.ReadOnly = true;
            // 
            // categoryLabel
            // 
            resources.ApplyResources(this.categoryLabel, "categoryLabel");
            this.categoryLabel.Name = "categoryLabel";
            // 
            // categoriesListBox
            // 
            resources.ApplyResources(this.categoriesListBox, "categoriesListBox");
            this.categoriesListBox.CheckOnClick = true;
            this.categoriesListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.categoriesListBox_ItemCheck);
            this.categoriesListBox.Name = "categoriesListBox";
            // 
            // PropertyPanel
            // 
            this.Controls.Add(this.propertiesGrid);
            this.Controls.Add(this.categoryLabel);
            this.Controls.Add(this.categoriesListBox);
            this.ResumeLayout(false);
        }
    }
}
