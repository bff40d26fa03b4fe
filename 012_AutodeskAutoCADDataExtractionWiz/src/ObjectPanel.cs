/*
 * Lists the object types of the wizard data in a grid bound to a DataView over the object table.
 * The view is filtered by the block and non-block radios and two check boxes. InitPanel copies the
 * stored display settings into the controls, binds a new view and applies the filter. Each click
 * on a filter control calls ApplyDisplay, which writes the controls back into the data and
 * rebuilds the row filter. Leaving by Previous or Next reads the checked rows into the selected
 * types. Next also needs at least one type and rebuilds the property table before moving on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The object types found, to check for extraction and to rename; the list can show blocks,
    /// non-blocks or both.
    /// </summary>
    public class ObjectPanel : WizardPage
    {
        private DataView view;
        public ObjectPanel(WizardManager wManager)
            : base(wManager, PageNames.Objects, PageNames.Source, PageNames.Properties, false)
        {
            InitializeComponent();
        }

        private void display_Click(object sender, EventArgs e)
        {
            ApplyDisplay();
        }

        public override void InitPanel()
        {
            ObjectPanelData objects = Data.ObjectPanelData;
            objects.LoadChangedDisplayName();
            allRadio.Checked = objects.DisplayMode == ObjectPanelData.DisplayModeEnum.All;
            blocksRadio.Checked = objects.DisplayMode == ObjectPanelData.DisplayModeEnum.BlockOnly;
            nonBlocksRadio.Checked = objects.DisplayMode == ObjectPanelData.DisplayModeEnum.NonBlockOnly;
            attributesCheckBox.Checked = objects.ExcludeBlock;
            inUseCheckBox.Checked = objects.DisplayUsedTypeOnly;
            view = new DataView(objects.ObjectTable);
            objectsGrid.DataSource = view;
            ApplyDisplay();
        }

        private void ApplyDisplay()
        {
            ObjectPanelData objects = Data.ObjectPanelData;
            // Blocks wins over non-blocks; with neither radio checked the mode is All.
            objects.DisplayMode = blocksRadio.Checked ? ObjectPanelData.DisplayModeEnum.BlockOnly
                : nonBlocksRadio.Checked ? ObjectPanelData.DisplayModeEnum.NonBlockOnly : ObjectPanelData.DisplayModeEnum.All;
            objects.ExcludeBlock = attributesCheckBox.Checked;
            objects.DisplayUsedTypeOnly = inUseCheckBox.Checked;
            // While the box is checked, ExcludeBlockWithoutAttribute runs on every ApplyDisplay,
            // before the filter that hides rows whose IsExcludableBlock is true.
            if (objects.ExcludeBlock)
                objects.ExcludeBlockWithoutAttribute();
            List<string> filters = new List<string>();
            if (objects.DisplayMode == ObjectPanelData.DisplayModeEnum.BlockOnly)
                filters.Add("Type = '" + LocalResources.GetString("Block") + "'");
            if (objects.DisplayMode == ObjectPanelData.DisplayModeEnum.NonBlockOnly)
                filters.Add("Type = '" + LocalResources.GetString("Nonblock") + "'");
            if (objects.ExcludeBlock)
                filters.Add("IsExcludableBlock = false");
            if (objects.DisplayUsedTypeOnly)
                filters.Add("IsInUse = true");
            // The terms are joined with AND, and with none set the filter is empty and every row
            // shows. Blocks only with the in-use box gives "Type = '…' AND IsInUse = true". view
            // stays null until InitPanel has run.
            if (view != null)
                view.RowFilter = string.Join(" AND ", filters.ToArray());
        }

        /// <summary>
        /// The checked types become the selection, so that going back and forth keeps it.
        /// </summary>
        private void SaveSelection()
        {
            ObjectPanelData objects = Data.ObjectPanelData;
            ReadChecked(objectsGrid, view, objects.SelectedTypes);
            objects.SaveCommittedSelection();
            objects.SelectAllType = false;
        }

        public override bool TryPrevious()
        {
            SaveSelection();
            return true;
        }

        public override bool TryNext()
        {
            SaveSelection();
            if (Data.ObjectPanelData.SelectedTypes.Count == 0)
            {
                Message(LocalResources.GetString("NoObjectTypes"));
                return false;
            }
            // An empty property selection means no selection has been saved yet, so every property
            // is selected; otherwise Merge is called instead.
            bool firstTime = Data.PropertyPanelData.SelectedProperties.Count == 0;
            // The property table is rebuilt from the newly saved type selection before SelectAll
            // or Merge use it.
            Manager.PopulatePropertyTable(false);
            if (firstTime)
                Data.PropertyPanelData.SelectAll();
            else
                Data.PropertyPanelData.Merge();
            return base.TryNext();
        }

        private System.Windows.Forms.DataGridView objectsGrid;
        private System.Windows.Forms.DataGridViewCheckBoxColumn checkBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn objectColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn displayNameColumn;
        private System.Windows.Forms.RadioButton allRadio;
        private System.Windows.Forms.RadioButton blocksRadio;
        private System.Windows.Forms.RadioButton nonBlocksRadio;
        private System.Windows.Forms.CheckBox attributesCheckBox;
        private System.Windows.Forms.CheckBox inUseCheckBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPanel));
            this.objectsGrid = new System.Windows.Forms.DataGridView();
            this.checkBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.objectColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displayNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.allRadio = new System.Windows.Forms.RadioButton();
            this.blocksRadio = new System.Windows.Forms.RadioButton();
            this.nonBlocksRadio = new System.Windows.Forms.RadioButton();
            this.attributesCheckBox = new System.Windows.Forms.CheckBox();
            this.inUseCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // objectsGrid
            // 
            resources.ApplyResources(this.objectsGrid, "objectsGrid");
            this.objectsGrid.AllowUserToAddRows = false;
            this.objectsGrid.AllowUserToDeleteRows = false;
            this.objectsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.checkBoxColumn,
                this.objectColumn,
                this.typeColumn,
                this.displayNameColumn});
            this.objectsGrid.AutoGenerateColumns = false;
            this.objectsGrid.RowHeadersVisible = false;
            this.objectsGrid.CurrentCellDirtyStateChanged += new System.EventHandler(this.grid_CurrentCellDirtyStateChanged);
            this.objectsGrid.Name = "objectsGrid";
            // 
            // checkBoxColumn
            // 
            resources.ApplyResources(this.checkBoxColumn, "checkBoxColumn");
            this.checkBoxColumn.DataPropertyName = "CheckBox";
            this.checkBoxColumn.Name = "CheckBox";
            this.checkBoxColumn.ReadOnly = false;
            // 
            // objectColumn
            // 
            resources.ApplyResources(this.objectColumn, "objectColumn");
            this.objectColumn.DataPropertyName = "Object";
            this.objectColumn.Name = "Object";
            this.objectColumn.ReadOnly = true;
            // 
            // typeColumn
            // 
            resources.ApplyResources(this.typeColumn, "typeColumn");
            this.typeColumn.DataPropertyName = "Type";
            this.typeColumn.Name = "Type";
            this.typeColumn.ReadOnly = true;
            // 
            // displayNameColumn
            // 
            resources.ApplyResources(this.displayNameColumn, "displayNameColumn");
            this.displayNameColumn.DataPropertyName = "DisplayName";
            this.displayNameColumn.Name = "DisplayName";
            this.displayNameColumn.ReadOnly = false;
            // 
            // allRadio
            // 
            resources.ApplyResources(this.allRadio, "allRadio");
            this.allRadio.Click += new System.EventHandler(this.display_Click);
            this.allRadio.Name = "allRadio";
            // 
            // blocksRadio
            // 
            resources.ApplyResources(this.blocksRadio, "blocksRadio");
            this.blocksRadio.Click += new System.EventHandler(this.display_Click);
            this.blocksRadio.Name = "blocksRadio";
            // 
            // nonBlocksRadio
            // 
            resources.ApplyResources(this.nonBlocksRadio, "nonBlocksRadio");
            this.nonBlocksRadio.Click += new System.EventHandler(this.display_Click);
            this.nonBlocksRadio.Name = "nonBlocksRadio";
            // 
            // attributesCheckBox
            // 
            resources.ApplyResources(this.attributesCheckBox, "attributesCheckBox");
            this.attributesCheckBox.Click += new System.EventHandler(this.display_Click);
            this.attributesCheckBox.Name = "attributesCheckBox";
            // 
            // inUseCheckBox
            // 
            resources.ApplyResources(this.inUseCheckBox, "inUseCheckBox");
            this.inUseCheckBox.Click += new System.EventHandler(this.display_Click);
            this.inUseCheckBox.Name = "inUseCheckBox";
            // 
            // ObjectPanel
            // 
            this.Controls.Add(this.objectsGrid);
            this.Controls.Add(this.allRadio);
            this.Controls.Add(this.blocksRadio);
            this.Controls.Add(this.nonBlocksRadio);
            this.Controls.Add(this.attributesCheckBox);
            this.Controls.Add(this.inUseCheckBox);
            this.ResumeLayout(false);
        }
    }
}
