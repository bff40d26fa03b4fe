using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Names of the wizard pages; each page names its previous and next page.
    /// </summary>
    public static class PageNames
    {
        public const string Begin = "Begin";
        public const string Source = "Define Data Source";
        public const string Objects = "Select Objects";
        public const string Properties = "Select Properties";
        public const string Refine = "Refine Data";
        public const string Output = "Choose Output";
        public const string TableStyle = "Table Style";
        public const string Finish = "Finish";
    }

    /// <summary>
    /// A wizard page built in code: a title line on top, controls placed by helper methods, and
    /// the shared wizard data at hand.
    /// </summary>
    public class WizardPage : WizardPanelWithNavigation
    {
        public WizardPage(WizardManager wManager, string name, string previous, string next, bool finish)
            : base(wManager, name, previous, next, finish)
        {
            Size = new System.Drawing.Size(700, 440);
        }

        protected ExtractionManager Manager
        {
            get { return wizardManager.DataExtractionManager; }
        }

        protected WizardData Data
        {
            get { return Manager.WizardData; }
        }

        protected T Add<T>(T control, string name, string text, int x, int y, int w, int h) where T : Control
        {
            control.Name = name;
            if (text != null)
                control.Text = text;
            control.SetBounds(x, y, w, h);
            Controls.Add(control);
            return control;
        }

        /// <summary>
        /// A grid over a table showing the named columns: a check box column, then text columns,
        /// each read-only as asked.
        /// </summary>
        protected DataGridView AddGrid(string name, int x, int y, int w, int h, string[] columns, string[] headers, bool[] readOnly)
        {
            DataGridView grid = Add(new DataGridView(), name, null, x, y, w, h);
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewColumn column = i == 0 ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.DataPropertyName = columns[i];
                column.Name = columns[i];
                column.HeaderText = headers[i];
                column.ReadOnly = readOnly[i];
                column.Width = i == 0 ? 30 : 200;
                grid.Columns.Add(column);
            }
            grid.CurrentCellDirtyStateChanged += delegate { if (grid.IsCurrentCellDirty) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            return grid;
        }

        /// <summary>
        /// The global names of the grid's checked rows become the selection.
        /// </summary>
        protected static void ReadChecked(DataGridView grid, DataView view, List<string> selection)
        {
            grid.EndEdit();
            selection.Clear();
            foreach (DataRowView row in view)
            {
                if ((bool)row["CheckBox"])
                    selection.Add((string)row["GlobalName"]);
            }
        }

        protected void Message(string text)
        {
            MessageBox.Show(text, LocalResources.GetString("ExtractAlert"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public override bool TryNext()
        {
            wizardManager.Dirty = true;
            return true;
        }
    }

    /// <summary>
    /// Create a new data extraction (optionally from an earlier one as template) saved to a .dxe
    /// file, or edit an existing .dxe file.
    /// </summary>
    public class BeginPanel : WizardPage
    {
        private RadioButton createRadio;
        private RadioButton editRadio;
        private CheckBox templateCheckBox;
        private TextBox templateTextBox;
        private TextBox saveTextBox;
        private TextBox editTextBox;
        private string m_loaded = "";

        public BeginPanel(WizardManager wManager)
            : base(wManager, PageNames.Begin, null, PageNames.Source, false)
        {
            Add(new Label(), "beginLabel", "This wizard extracts object data from drawings to a table or an external file.", 10, 10, 680, 20);
            createRadio = Add(new RadioButton(), "createRadio", "Create a new data extraction", 10, 40, 400, 20);
            templateCheckBox = Add(new CheckBox(), "templateCheckBox", "Use a previous extraction as a template (.dxe or .blk):", 30, 64, 400, 20);
            templateTextBox = Add(new TextBox(), "templateTextBox", null, 50, 88, 500, 20);
            Add(new Label(), "saveLabel", "Save data extraction as (.dxe):", 30, 116, 400, 20);
            saveTextBox = Add(new TextBox(), "saveTextBox", null, 50, 138, 500, 20);
            editRadio = Add(new RadioButton(), "editRadio", "Edit an existing data extraction (.dxe):", 10, 176, 400, 20);
            editTextBox = Add(new TextBox(), "editTextBox", null, 30, 200, 520, 20);
            createRadio.Checked = true;
        }

        public override bool TryNext()
        {
            BeginPanelData begin = Data.BeginPanelData;
            begin.IsCreate = createRadio.Checked;
            begin.IsUsingTemplate = begin.IsCreate && templateCheckBox.Checked;
            begin.CreateTemplateFileName = templateTextBox.Text.Trim();
            begin.EditTemplateFileName = editTextBox.Text.Trim();
            string dxFileName = begin.IsCreate ? saveTextBox.Text.Trim() : begin.EditTemplateFileName;
            if (dxFileName.Length == 0 || (!begin.IsCreate && !File.Exists(dxFileName)))
            {
                Message(string.Format(LocalResources.GetString("FileNotFound"), dxFileName));
                return false;
            }
            if (begin.IsCreate && !dxFileName.EndsWith(DxExtractionSettings.Extension(), StringComparison.OrdinalIgnoreCase))
                dxFileName += DxExtractionSettings.Extension();
            string source = begin.IsCreate ? (begin.IsUsingTemplate ? begin.CreateTemplateFileName : "") : dxFileName;
            // The settings are loaded again only when another file is chosen, so that going back
            // to this page keeps what the later pages hold.
            if (source != m_loaded || begin.DxFileName == null)
            {
                DxExtractionSettings settings = source.Length == 0 ? new DxExtractionSettings() : Manager.LoadDxFile(source);
                if (settings == null)
                {
                    Message(string.Format(LocalResources.GetString("FileNotFound"), source));
                    return false;
                }
                Manager.ExtractionSettings = settings;
                Data.IsUsingTemplate = source.Length > 0;
                Data.IsEditMode = !begin.IsCreate;
                Data.Load(settings);
                Data.ObjectPanelData.SelectAllType = !Data.IsUsingTemplate;
                m_loaded = source;
            }
            Data.IsCreateDxeFile = begin.IsCreate;
            begin.DxFileName = Path.GetFullPath(dxFileName);
            Manager.OpenStream(begin.DxFileName);
            return base.TryNext();
        }
    }

    /// <summary>
    /// The drawings (files, folders and the current drawing) or the objects selected in the current
    /// drawing to extract from. Next discovers the object types.
    /// </summary>
    public class SourcePanel : WizardPage
    {
        private RadioButton drawingsRadio;
        private RadioButton objectsRadio;
        private CheckBox currentCheckBox;
        private ListBox drawingsListBox;
        private TextBox addTextBox;
        private Label selectedLabel;

        public SourcePanel(WizardManager wManager)
            : base(wManager, PageNames.Source, PageNames.Begin, PageNames.Objects, false)
        {
            drawingsRadio = Add(new RadioButton(), "drawingsRadio", "Drawings", 10, 10, 300, 20);
            objectsRadio = Add(new RadioButton(), "objectsRadio", "Select objects in the current drawing", 10, 34, 300, 20);
            Button selectButton = Add(new Button(), "selectButton", "Select Objects", 320, 32, 120, 24);
            selectedLabel = Add(new Label(), "selectedLabel", "", 450, 36, 240, 20);
            currentCheckBox = Add(new CheckBox(), "currentCheckBox", "Include current drawing", 10, 62, 300, 20);
            Add(new Label(), "drawingsLabel", "Drawing files and folders:", 10, 90, 300, 20);
            drawingsListBox = Add(new ListBox(), "drawingsListBox", null, 10, 112, 560, 200);
            addTextBox = Add(new TextBox(), "addTextBox", null, 10, 320, 560, 20);
            Button addButton = Add(new Button(), "addButton", "Add", 580, 318, 100, 24);
            Button removeButton = Add(new Button(), "removeButton", "Remove", 580, 112, 100, 24);
            selectButton.Click += delegate
            {
                objectsRadio.Checked = true;
                ObjectIdCollection ids = ExtractionManager.SelectEntities();
                Data.SourcePanelData.SelectedObjects.Clear();
                if (ids != null)
                    Data.SourcePanelData.SelectedObjects.AddRange(ids.Cast<ObjectId>().Select(id => id.Handle));
                selectedLabel.Text = Data.SourcePanelData.SelectedObjects.Count + " objects selected";
            };
            addButton.Click += delegate
            {
                if (addTextBox.Text.Trim().Length > 0 && !drawingsListBox.Items.Contains(addTextBox.Text.Trim()))
                    drawingsListBox.Items.Add(addTextBox.Text.Trim());
                addTextBox.Text = "";
            };
            removeButton.Click += delegate
            {
                if (drawingsListBox.SelectedIndex >= 0)
                    drawingsListBox.Items.RemoveAt(drawingsListBox.SelectedIndex);
            };
        }

        /// <summary>
        /// Shows the source that the wizard data holds (new, or loaded from a settings file).
        /// </summary>
        public override void InitPanel()
        {
            SourcePanelData source = Data.SourcePanelData;
            drawingsRadio.Checked = source.DataSource == SourcePanelData.DataSourceEnum.Drawings;
            objectsRadio.Checked = !drawingsRadio.Checked;
            currentCheckBox.Checked = source.IncludingCurrentDrawing;
            drawingsListBox.Items.Clear();
            string current = WizardManager.CurrentDwgFileName;
            foreach (IDxFileReference file in source.QueryDrawingList.Files)
            {
                if (!Autodesk.AutoCAD.Internal.Utils.AreFilesSame(file.Resolve(Data.GetRootDirectory()), current))
                    drawingsListBox.Items.Add(file.ToString());
            }
            foreach (IDxFolder folder in source.QueryDrawingList.Folders)
                drawingsListBox.Items.Add(folder.Folder.ToString());
            selectedLabel.Text = source.SelectedObjects.Count + " objects selected";
        }

        public override bool TryNext()
        {
            SourcePanelData source = Data.SourcePanelData;
            source.DataSource = objectsRadio.Checked ? SourcePanelData.DataSourceEnum.Objects : SourcePanelData.DataSourceEnum.Drawings;
            source.IncludingCurrentDrawing = currentCheckBox.Checked;
            List<IDxFileReference> files = new List<IDxFileReference>();
            List<IDxFolder> folders = new List<IDxFolder>();
            if (source.DataSource == SourcePanelData.DataSourceEnum.Objects)
            {
                if (source.SelectedObjects.Count == 0)
                {
                    Message("Select objects in the current drawing.");
                    return false;
                }
                files.Add(Data.NewFileReference(WizardManager.CurrentDwgFileName));
            }
            else
            {
                source.SelectedObjects.Clear();
                if (source.IncludingCurrentDrawing)
                    files.Add(Data.NewFileReference(WizardManager.CurrentDwgFileName));
                foreach (string item in drawingsListBox.Items)
                {
                    if (Directory.Exists(Path.Combine(Data.GetRootDirectory(), item)))
                        folders.Add(new DxFolder(Data.NewFileReference(item), false));
                    else
                        files.Add(Data.NewFileReference(item));
                }
                if (files.Count + folders.Count == 0)
                {
                    Message("Add drawings or folders, or include the current drawing.");
                    return false;
                }
            }
            source.QueryDrawingList = new DxFileList { Files = files.ToArray(), Folders = folders.ToArray() };
            List<string> missing = Manager.ValidateDxDrawingList();
            if (missing.Count > 0)
            {
                Message(string.Format(LocalResources.GetString("FileNotFound"), string.Join(", ", missing.ToArray())));
                return false;
            }
            if (!Manager.PopulateTypeTable(false))
                return false;
            return base.TryNext();
        }
    }

    /// <summary>
    /// The object types found, to check for extraction and to rename; the list can show blocks,
    /// non-blocks or both.
    /// </summary>
    public class ObjectPanel : WizardPage
    {
        private DataGridView grid;
        private DataView view;
        private RadioButton allRadio;
        private RadioButton blocksRadio;
        private RadioButton nonBlocksRadio;
        private CheckBox attributesCheckBox;
        private CheckBox inUseCheckBox;

        public ObjectPanel(WizardManager wManager)
            : base(wManager, PageNames.Objects, PageNames.Source, PageNames.Properties, false)
        {
            grid = AddGrid("objectsGrid", 10, 10, 680, 300, new string[] { "CheckBox", "Object", "Type", "DisplayName" },
                new string[] { "", "Object", "Type", "Display Name" }, new bool[] { false, true, true, false });
            allRadio = Add(new RadioButton(), "allRadio", "Display all object types", 10, 320, 300, 20);
            blocksRadio = Add(new RadioButton(), "blocksRadio", "Display blocks only", 10, 344, 300, 20);
            nonBlocksRadio = Add(new RadioButton(), "nonBlocksRadio", "Display non-blocks only", 10, 368, 300, 20);
            attributesCheckBox = Add(new CheckBox(), "attributesCheckBox", "Display blocks with attributes only", 340, 320, 340, 20);
            inUseCheckBox = Add(new CheckBox(), "inUseCheckBox", "Display objects currently in-use only", 340, 344, 340, 20);
            foreach (Control c in new Control[] { allRadio, blocksRadio, nonBlocksRadio, attributesCheckBox, inUseCheckBox })
                c.Click += delegate { ApplyDisplay(); };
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
            grid.DataSource = view;
            ApplyDisplay();
        }

        private void ApplyDisplay()
        {
            ObjectPanelData objects = Data.ObjectPanelData;
            objects.DisplayMode = blocksRadio.Checked ? ObjectPanelData.DisplayModeEnum.BlockOnly
                : nonBlocksRadio.Checked ? ObjectPanelData.DisplayModeEnum.NonBlockOnly : ObjectPanelData.DisplayModeEnum.All;
            objects.ExcludeBlock = attributesCheckBox.Checked;
            objects.DisplayUsedTypeOnly = inUseCheckBox.Checked;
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
            if (view != null)
                view.RowFilter = string.Join(" AND ", filters.ToArray());
        }

        /// <summary>
        /// The checked types become the selection, so that going back and forth keeps it.
        /// </summary>
        private void SaveSelection()
        {
            ObjectPanelData objects = Data.ObjectPanelData;
            ReadChecked(grid, view, objects.SelectedTypes);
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
                Message("Select at least one object type to extract.");
                return false;
            }
            bool firstTime = Data.PropertyPanelData.SelectedProperties.Count == 0;
            Manager.PopulatePropertyTable(false);
            if (firstTime)
                Data.PropertyPanelData.SelectAll();
            else
                Data.PropertyPanelData.Merge();
            return base.TryNext();
        }
    }

    /// <summary>
    /// The properties of the chosen types, by category, to check for extraction and to rename.
    /// Next extracts the data.
    /// </summary>
    public class PropertyPanel : WizardPage
    {
        private DataGridView grid;
        private DataView view;
        private CheckedListBox categoriesListBox;

        public PropertyPanel(WizardManager wManager)
            : base(wManager, PageNames.Properties, PageNames.Objects, PageNames.Refine, false)
        {
            grid = AddGrid("propertiesGrid", 10, 10, 480, 400, new string[] { "CheckBox", "Property", "DisplayName", "Category" },
                new string[] { "", "Property", "Display Name", "Category" }, new bool[] { false, true, false, true });
            Add(new Label(), "categoryLabel", "Category filter:", 500, 10, 190, 20);
            categoriesListBox = Add(new CheckedListBox(), "categoriesListBox", null, 500, 32, 190, 200);
            categoriesListBox.CheckOnClick = true;
            categoriesListBox.ItemCheck += delegate { BeginInvokeFilter(); };
        }

        private void BeginInvokeFilter()
        {
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(ApplyFilter));
            else
                ApplyFilter();
        }

        public override void InitPanel()
        {
            PropertyPanelData properties = Data.PropertyPanelData;
            view = new DataView(properties.PropertyTable);
            grid.DataSource = view;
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
            ReadChecked(grid, view, Data.PropertyPanelData.SelectedProperties);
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
                Message("Select at least one property to extract.");
                return false;
            }
            if (!Manager.PopulateReportTable(false))
                return false;
            return base.TryNext();
        }
    }

    /// <summary>
    /// Insert the data as a table in the drawing, write it to an external file, or both.
    /// </summary>
    public class OutputPanel : WizardPage
    {
        private CheckBox tableCheckBox;
        private CheckBox fileCheckBox;
        private TextBox fileTextBox;
        private ComboBox typeComboBox;

        public OutputPanel(WizardManager wManager)
            : base(wManager, PageNames.Output, PageNames.Refine, PageNames.TableStyle, false)
        {
            tableCheckBox = Add(new CheckBox(), "tableCheckBox", "Insert data extraction table into drawing", 10, 10, 400, 20);
            fileCheckBox = Add(new CheckBox(), "fileCheckBox", "Output data to external file:", 10, 40, 400, 20);
            fileTextBox = Add(new TextBox(), "fileTextBox", null, 30, 64, 500, 20);
            typeComboBox = Add(new ComboBox(), "typeComboBox", null, 540, 64, 140, 20);
            typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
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
            output.OutputType = (AdoOutput.OutputType)Math.Max(0, typeComboBox.SelectedIndex);
            if (!output.IsInsertTable && !output.IsExportFile)
            {
                Message("Choose a table in the drawing, an external file, or both.");
                return false;
            }
            if (output.IsExportFile && output.OutputFileName.Length == 0)
            {
                Message("Name the external file.");
                return false;
            }
            if (output.IsExportFile)
                output.OutputFileName = Path.GetFullPath(output.OutputFileName);
            return base.TryNext();
        }
    }

    /// <summary>
    /// The table's style, title, cell styles and whether the property names head its columns.
    /// </summary>
    public class TStylePanel : WizardPage
    {
        private ComboBox styleComboBox;
        private TextBox titleTextBox;
        private ComboBox titleStyleComboBox;
        private ComboBox headerStyleComboBox;
        private ComboBox dataStyleComboBox;
        private CheckBox headerCheckBox;

        public TStylePanel(WizardManager wManager)
            : base(wManager, PageNames.TableStyle, PageNames.Output, PageNames.Finish, false)
        {
            Add(new Label(), "styleLabel", "Table style:", 10, 12, 150, 20);
            styleComboBox = Add(new ComboBox(), "styleComboBox", null, 170, 10, 250, 20);
            Add(new Label(), "titleLabel", "Title:", 10, 42, 150, 20);
            titleTextBox = Add(new TextBox(), "titleTextBox", null, 170, 40, 400, 20);
            Add(new Label(), "titleStyleLabel", "Title cell style:", 10, 72, 150, 20);
            titleStyleComboBox = Add(new ComboBox(), "titleStyleComboBox", null, 170, 70, 250, 20);
            Add(new Label(), "headerStyleLabel", "Header cell style:", 10, 102, 150, 20);
            headerStyleComboBox = Add(new ComboBox(), "headerStyleComboBox", null, 170, 100, 250, 20);
            Add(new Label(), "dataStyleLabel", "Data cell style:", 10, 132, 150, 20);
            dataStyleComboBox = Add(new ComboBox(), "dataStyleComboBox", null, 170, 130, 250, 20);
            headerCheckBox = Add(new CheckBox(), "headerCheckBox", "Use property names as additional column headers", 10, 166, 400, 20);
            foreach (ComboBox box in new ComboBox[] { styleComboBox, titleStyleComboBox, headerStyleComboBox, dataStyleComboBox })
                box.DropDownStyle = ComboBoxStyle.DropDownList;
            titleStyleComboBox.Items.AddRange(new object[] { "Title", "Header", "Data" });
            headerStyleComboBox.Items.AddRange(new object[] { "Title", "Header", "Data" });
            dataStyleComboBox.Items.AddRange(new object[] { "Title", "Header", "Data" });
        }

        public override void InitPanel()
        {
            IDxOutputSettings settings = Data.TStylePanelData.OutputSettings;
            Database db = HostApplicationServices.WorkingDatabase;
            styleComboBox.Items.Clear();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                foreach (DBDictionaryEntry entry in (DBDictionary)tr.GetObject(db.TableStyleDictionaryId, OpenMode.ForRead))
                    styleComboBox.Items.Add(entry.Key);
            }
            styleComboBox.SelectedItem = settings.TableStyleName.Length > 0 && styleComboBox.Items.Contains(settings.TableStyleName) ? settings.TableStyleName : "Standard";
            titleTextBox.Text = settings.TableTitle;
            titleStyleComboBox.SelectedItem = settings.TitleCellStyle.Length > 0 ? settings.TitleCellStyle : "Title";
            headerStyleComboBox.SelectedItem = settings.HeaderCellStyle.Length > 0 ? settings.HeaderCellStyle : "Header";
            dataStyleComboBox.SelectedItem = settings.DataCellStyle.Length > 0 ? settings.DataCellStyle : "Data";
            headerCheckBox.Checked = settings.UsePropertyNameAsColumnHeader || settings.TableStyleName.Length == 0;
        }

        public override bool TryNext()
        {
            IDxOutputSettings settings = Data.TStylePanelData.OutputSettings;
            Database db = HostApplicationServices.WorkingDatabase;
            settings.TableStyleName = (string)styleComboBox.SelectedItem;
            using (Transaction tr = db.TransactionManager.StartTransaction())
                settings.TableStyleId = ((DBDictionary)tr.GetObject(db.TableStyleDictionaryId, OpenMode.ForRead)).GetAt(settings.TableStyleName);
            settings.TableTitle = titleTextBox.Text;
            settings.TitleCellStyle = (string)titleStyleComboBox.SelectedItem;
            settings.HeaderCellStyle = (string)headerStyleComboBox.SelectedItem;
            settings.DataCellStyle = (string)dataStyleComboBox.SelectedItem;
            settings.UsePropertyNameAsColumnHeader = headerCheckBox.Checked;
            return base.TryNext();
        }
    }

    /// <summary>
    /// Last page: Finish writes the settings file; the command then writes the outputs.
    /// </summary>
    public class FinishPanel : WizardPage
    {
        public FinishPanel(WizardManager wManager)
            : base(wManager, PageNames.Finish, PageNames.TableStyle, null, true)
        {
            Add(new Label(), "finishLabel", "Click Finish to save the data extraction and write its output. A table is placed after the wizard closes.", 10, 10, 680, 40);
        }

        /// <summary>
        /// Without a table the table style page is skipped, back as well as forward.
        /// </summary>
        public override string NavigatePreviousTarget
        {
            get { return Data.OutputPanelData.IsInsertTable ? PageNames.TableStyle : PageNames.Output; }
        }

        public override bool TryFinish()
        {
            IDxExtractionSettings settings = Manager.ExtractionSettings;
            Data.Save(settings);
            // The settings record where the drawings are relative to the settings file.
            if (Manager.Stream == null)
                Manager.OpenStream(Data.BeginPanelData.DxFileName);
            ((DxExtractionSettings)settings).Save(Manager.Stream);
            Manager.CloseStream();
            return true;
        }
    }
}
