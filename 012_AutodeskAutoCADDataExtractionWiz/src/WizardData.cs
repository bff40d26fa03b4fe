/*
 * Holds the data-extraction wizard's state as one data object per panel plus three mode flags, and
 * maps that state to and from an IDxExtractionSettings. Load resets every panel and copies the
 * settings in, but only when IsUsingTemplate is already true. Save writes the panel state back,
 * setting or clearing single DisplayOptions and OuputFlags bits so that unrelated bits survive.
 * GetRootDirectory derives a base folder from the begin panel's file name, and that folder is used
 * to resolve drawing references. ObjectPanelData keeps a DataTable of object types addressed by
 * fixed column positions, and moves check states and renamed display names between it and its type
 * list and alias dictionary.
 */
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.DataExtraction;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using System.Data;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
	/// <summary>
	/// The seven panel objects are created once here and have no setters, so Reset and Load change
	/// their contents while references handed out earlier stay valid.
	/// </summary>
	public class WizardData
	{
		public WizardData()
		{
			m_beginPanel = new BeginPanelData();
			m_sourcePanel = new SourcePanelData();
			m_objectPanel = new ObjectPanelData();
			m_propertyPanel = new PropertyPanelData();
			m_refinePanel = new RefinePanelData();
			m_outputPanel = new OutputPanelData();
			m_tstylePanel = new TStylePanelData();
			m_isUsingTemplate = false;
			m_isCreateDxeFile = false;
			m_isEditMode = false;
		}

		public BeginPanelData BeginPanelData
		{
			get
			{
				return m_beginPanel;
			}
		}

		public SourcePanelData SourcePanelData
		{
			get
			{
				return m_sourcePanel;
			}
		}

		public ObjectPanelData ObjectPanelData
		{
			get
			{
				return m_objectPanel;
			}
		}

		public PropertyPanelData PropertyPanelData
		{
			get
			{
				return m_propertyPanel;
			}
		}

		public RefinePanelData RefinePanelData
		{
			get
			{
				return m_refinePanel;
			}
		}

		public OutputPanelData OutputPanelData
		{
			get
			{
				return m_outputPanel;
			}
		}

		public TStylePanelData TStylePanelData
		{
			get
			{
				return m_tstylePanel;
			}
		}

		public bool IsUsingTemplate
		{
			get
			{
				return m_isUsingTemplate;
			}
			set
			{
				m_isUsingTemplate = value;
			}
		}

		public bool IsCreateDxeFile
		{
			get
			{
				return m_isCreateDxeFile;
			}
			set
			{
				m_isCreateDxeFile = value;
			}
		}

		public bool IsEditMode
		{
			get
			{
				return m_isEditMode;
			}
			set
			{
				m_isEditMode = value;
			}
		}

		/// <summary>
		/// These shortcuts read through to the current panel objects, so after Load or Reset swaps
		/// a list they return the new one.
		/// </summary>
		public IDxFileList QueryDrawingList
		{
			get
			{
				return m_sourcePanel.QueryDrawingList;
			}
		}

		public List<Handle> SelectedObjects
		{
			get
			{
				return m_sourcePanel.SelectedObjects;
			}
		}

		public DataTable ObjectTable
		{
			get
			{
				return m_objectPanel.ObjectTable;
			}
		}

		public DataTable PropertyTable
		{
			get
			{
				return m_propertyPanel.PropertyTable;
			}
		}

		public DataTable ReportTable
		{
			get
			{
				return m_refinePanel.RawReportTable;
			}
		}

		/// <summary>
		/// Reads and writes go straight to the refine panel's AcDbTable; WizardData keeps no copy.
		/// </summary>
		public DataTable AcDbTable
		{
			get
			{
                return m_refinePanel.AcDbTable;
			}
			set
			{
				m_refinePanel.AcDbTable = value;
			}
		}

		/// <summary>
		/// Each panel resets in place; IsUsingTemplate, IsCreateDxeFile and IsEditMode are left as
		/// they are, which Load needs because it resets before testing IsUsingTemplate.
		/// </summary>
		public void Reset()
		{
			m_beginPanel.Reset();
			m_sourcePanel.Reset();
			m_objectPanel.Reset();
			m_propertyPanel.Reset();
			m_refinePanel.Reset();
			m_outputPanel.Reset();
			m_tstylePanel.Reset();
		}

		public void Load(IDxExtractionSettings es)
		{
            // Nothing is reset or read unless the non-null check passes DebugUtil.Verify.
            if (!DebugUtil.Verify(!(es == null)))
			{
				return;
			}

			// Because the reset comes first, a call with IsUsingTemplate false still clears every
			// panel to its defaults.
			Reset();

			if (IsUsingTemplate)
			{
				//1. Source Panel
				if (es.DrawingDataExtractor.Settings.SelectedObjects.Count == 0)
				{
					// No saved handles means the template extracted whole drawings; any saved
					// handle makes the source Objects.
					SourcePanelData.DataSource = SourcePanelData.DataSourceEnum.Drawings;
				}
				else
				{
					SourcePanelData.DataSource = SourcePanelData.DataSourceEnum.Objects;
				}

				// Reset already set IncludingCurrentDrawing to true, so a missing
				// ShowInMemoryDrawing bit leaves it true.
				if ((es.WizardSettings.DisplayOptions & DisplayOptions.ShowInMemoryDrawing) == DisplayOptions.ShowInMemoryDrawing)
				{
					SourcePanelData.IncludingCurrentDrawing = true;
				}
	
				// QueryDrawingList takes whatever object the settings' DrawingList returns,
				// replacing the empty list Reset created.
				SourcePanelData.QueryDrawingList = es.DrawingDataExtractor.Settings.DrawingList;
                DxFileList dwgList = es.DrawingDataExtractor.Settings.DrawingList as DxFileList;
                string curDrawingPath = DxUtil.GetDatabaseFilename(HostApplicationServices.WorkingDatabase);
                // Saved handles are taken only when the template's recorded current file, resolved
                // against the working drawing's path, is the same file as the working drawing;
                // otherwise SelectedObjects stays the empty list from Reset.
                if ((dwgList.CurrentFile != null) && (dwgList.CurrentFile).ToString() != "" && Utils.AreFilesSame(dwgList.CurrentFile.Resolve(curDrawingPath), curDrawingPath))
                {
                    SourcePanelData.SelectedObjects = es.DrawingDataExtractor.Settings.SelectedObjects;
                }
				SourcePanelData.ExtractFlags = es.DrawingDataExtractor.Settings.ExtractFlags;

				// 2. Object Panel
				if ((es.WizardSettings.DisplayOptions & DisplayOptions.BlockTypeOnly) == DisplayOptions.BlockTypeOnly)
				{
					// Both bits give All, and BlockTypeOnly alone gives BlockOnly.
					if ((es.WizardSettings.DisplayOptions & DisplayOptions.NonBlockTypeOnly) == DisplayOptions.NonBlockTypeOnly)
					{
                        ObjectPanelData.DisplayMode = ObjectPanelData.DisplayModeEnum.All;
					}
					else
					{
                        ObjectPanelData.DisplayMode = ObjectPanelData.DisplayModeEnum.BlockOnly;
					}
				}
				else
				{
                    // Without BlockTypeOnly the mode is NonBlockOnly whether or not
                    // NonBlockTypeOnly is set; Save always sets at least one of the two bits.
                    ObjectPanelData.DisplayMode = ObjectPanelData.DisplayModeEnum.NonBlockOnly;
				}

				// Each of these booleans mirrors exactly one DisplayOptions bit, the same bits
				// Save sets or clears.
				ObjectPanelData.ExcludeBlock = ((es.WizardSettings.DisplayOptions & DisplayOptions.ExcludeBlockWithoutAttribute) == DisplayOptions.ExcludeBlockWithoutAttribute);
				ObjectPanelData.DisplayUsedTypeOnly = ((es.WizardSettings.DisplayOptions & DisplayOptions.DisplayUsedTypeOnly) == DisplayOptions.DisplayUsedTypeOnly);

				// The type list and alias dictionary replace the fresh ones created by Reset.
				ObjectPanelData.SelectedTypes = es.WizardSettings.SelectedTypeNames;
				ObjectPanelData.ObjectDisplayNamePair = es.WizardSettings.TypeNameAlias;

				// 3. Property Panel
				PropertyPanelData.UnSelectedCategories = es.WizardSettings.UnselectedCategories;
				PropertyPanelData.SelectedProperties = es.WizardSettings.SelectedPropertyNames;
				PropertyPanelData.PropertyDisplayPair = es.WizardSettings.PropertyNameAlias;

				// 4. Refine Panel
				RefinePanelData.TableLook = es.Report as DxReport;

				// 5. OutputPanel
				OutputPanelData.IsInsertTable = ((es.OutputSettings.OuputFlags & DxOuputFlags.InsertIntoTable) == DxOuputFlags.InsertIntoTable);
				// Insert and export are read independently, so both can be on at once.
				OutputPanelData.IsExportFile = ((es.OutputSettings.OuputFlags & DxOuputFlags.ExportToFile) == DxOuputFlags.ExportToFile);
				OutputPanelData.OutputFileName = es.OutputSettings.FileName;
				OutputPanelData.OutputType = es.OutputSettings.FileOutputType;

				// 6. TStyle
				TStylePanelData.OutputSettings = es.OutputSettings;
			}

		}//Load()

		/// <summary>
		/// Unlike Load, Save does not look at IsUsingTemplate. DataSource and
		/// IncludingCurrentDrawing are not written, so the ShowInMemoryDrawing bit keeps whatever
		/// value the settings already held.
		/// </summary>
		public void Save(IDxExtractionSettings es)
		{
            if (!DebugUtil.Verify(!(es == null)))
			{
				return;
			}

            // Saving the current file path
            DxFileList dwgList = es.DrawingDataExtractor.Settings.DrawingList as DxFileList;
            string db = DxUtil.GetDatabaseFilename(HostApplicationServices.WorkingDatabase);
            // Records the working drawing's file name as the current file of the drawing list the
            // settings hold at this point; Load compares against this entry to decide whether
            // saved handles still apply.
            dwgList.CurrentFile.Set(db, db);

			//1. Object Panel
			if (ObjectPanelData.DisplayMode == ObjectPanelData.DisplayModeEnum.BlockOnly)
			{
				// Each mode writes both type bits so no bit from an earlier mode survives:
				// BlockOnly gives Block 1 and NonBlock 0, NonBlockOnly gives 0 and 1, and All
				// gives 1 and 1.
				es.WizardSettings.DisplayOptions |= DisplayOptions.BlockTypeOnly;
				es.WizardSettings.DisplayOptions &= ~DisplayOptions.NonBlockTypeOnly;
			}
			else if (ObjectPanelData.DisplayMode == ObjectPanelData.DisplayModeEnum.NonBlockOnly)
			{
				es.WizardSettings.DisplayOptions |= DisplayOptions.NonBlockTypeOnly;
				es.WizardSettings.DisplayOptions &= ~DisplayOptions.BlockTypeOnly;
			}
			else
			{
				es.WizardSettings.DisplayOptions |= DisplayOptions.BlockTypeOnly;
				es.WizardSettings.DisplayOptions |= DisplayOptions.NonBlockTypeOnly;
			}

			if (ObjectPanelData.ExcludeBlock)
			{
				es.WizardSettings.DisplayOptions |= DisplayOptions.ExcludeBlockWithoutAttribute;
			}
			else
			{
				es.WizardSettings.DisplayOptions &= ~DisplayOptions.ExcludeBlockWithoutAttribute;
			}

			if (ObjectPanelData.DisplayUsedTypeOnly)
			{
				es.WizardSettings.DisplayOptions |= DisplayOptions.DisplayUsedTypeOnly;
			}
			else
			{
				es.WizardSettings.DisplayOptions &= ~DisplayOptions.DisplayUsedTypeOnly;
			}

			es.WizardSettings.SelectedTypeNames = this.ObjectPanelData.SelectedTypes;
			es.WizardSettings.TypeNameAlias = this.ObjectPanelData.ObjectDisplayNamePair;

			//2. Property Panel
			es.WizardSettings.UnselectedCategories = this.PropertyPanelData.UnSelectedCategories;
			es.WizardSettings.SelectedPropertyNames = this.PropertyPanelData.SelectedProperties;
			es.WizardSettings.PropertyNameAlias = this.PropertyPanelData.PropertyDisplayPair;

			//3. Refine Panel
			es.Report = this.RefinePanelData.TableLook;
			// This replaces es.OutputSettings with the table-style panel's object before the
			// output steps below, so the flag, file name and type changes land on that object, not
			// on the one es held before.
			es.OutputSettings = this.TStylePanelData.OutputSettings;

			//4. Output Panel
			if (this.OutputPanelData.IsExportFile)
			{
				// Only the ExportToFile bit changes; the other OuputFlags bits keep their values.
				es.OutputSettings.OuputFlags |= DxOuputFlags.ExportToFile;
			}
			else
			{
				es.OutputSettings.OuputFlags &= ~DxOuputFlags.ExportToFile;
			}

			if (this.OutputPanelData.IsInsertTable)
			{
				es.OutputSettings.OuputFlags |= DxOuputFlags.InsertIntoTable;
			}
			else
			{
				es.OutputSettings.OuputFlags &= ~DxOuputFlags.InsertIntoTable;
			}

			es.OutputSettings.FileName = this.OutputPanelData.OutputFileName;
			es.OutputSettings.FileOutputType = this.OutputPanelData.OutputType;

			//5. Source Panel
			es.DrawingDataExtractor.Settings.DrawingList = this.SourcePanelData.QueryDrawingList;
			// Handles are written whatever DataSource says; Load later infers the source from
			// whether this list is empty.
			es.DrawingDataExtractor.Settings.SelectedObjects = this.SourcePanelData.SelectedObjects;
			es.DrawingDataExtractor.Settings.ExtractFlags = this.SourcePanelData.ExtractFlags;

		}//Save()

		/// <summary>
		/// Example: a DxFileName of C:\jobs\out.dxe gives C:\jobs. A null or empty name, or one
		/// whose FileInfo has no parent directory, falls back to the process's current directory.
		/// </summary>
		public string GetRootDirectory()
		{
			string directoryname = this.BeginPanelData.DxFileName;
			if ((directoryname != null) && (directoryname.Length > 0))
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(directoryname);
				if (fi.Directory == null)
				{
					directoryname = "";
				}
				else
				{
					directoryname = fi.Directory.FullName; 
				}
			}

			if (directoryname == null || directoryname.Length == 0)
			{
				directoryname = System.Environment.CurrentDirectory;
			}

			return directoryname;
		}//GetRootDirectory()

		/// <summary>
		/// The reference is built with GetRootDirectory as its first argument, the same base folder
		/// that IsCurrentDrawingInDrawingList passes to Resolve.
		/// </summary>
		public IDxFileReference NewFileReference(string filename)
		{
			return new DxFileReference(this.GetRootDirectory(), filename);
		}

		private BeginPanelData m_beginPanel;
		private SourcePanelData m_sourcePanel;
		private ObjectPanelData m_objectPanel;
		private PropertyPanelData m_propertyPanel;
		private RefinePanelData m_refinePanel;
		private OutputPanelData m_outputPanel;
		private TStylePanelData m_tstylePanel;
		private bool m_isUsingTemplate;
		private bool m_isCreateDxeFile;
		private bool m_isEditMode;
	}

	/// <summary>
	/// Only holds a Dirty flag; none of the Reset methods in the derived panel classes here clear
	/// it.
	/// </summary>
	public class PanelData
	{
		public bool Dirty
		{
			get
			{
				return m_dirty;
			}
			set
			{
				m_dirty = value;
			}
		}
		private bool m_dirty;
	}

	public class BeginPanelData : PanelData
	{
		public BeginPanelData()
		{
			Reset();
		}

		public void Reset()
		{
			this.m_IsCreate = true;
			this.m_IsUsingTemplate = false;
			this.m_createTemplateFileName = "";
			this.m_editTemplateFileName = "";
			// DxFileName starts null while the template names start empty; GetRootDirectory treats
			// null and empty alike.
			this.m_dxFileName = null;
		}

		public bool IsCreate
		{
			get
			{
				return this.m_IsCreate;
			}
			set
			{
				this.m_IsCreate = value;
			}
		}

		public bool IsUsingTemplate
		{
			get
			{
				return this.m_IsUsingTemplate;
			}
			set
			{
				this.m_IsUsingTemplate = value;
			}
		}

		public string CreateTemplateFileName
		{
			get
			{
				return this.m_createTemplateFileName;
			}
			set
			{
				this.m_createTemplateFileName = value;
			}
		}

		public string EditTemplateFileName
		{
			get
			{
				return this.m_editTemplateFileName;
			}
			set
			{
				this.m_editTemplateFileName = value;
			}
		}

		public string DxFileName
		{
			get
			{
				return this.m_dxFileName;
			}
			set
			{
				this.m_dxFileName = value;
			}
		}

		private bool m_IsCreate;
		private bool m_IsUsingTemplate;
		private string m_createTemplateFileName;
		private string m_editTemplateFileName;
		private string m_dxFileName;
	}

	public class SourcePanelData : PanelData
	{
		public SourcePanelData()
		{
			Reset();
		}

		/// <summary>
		/// The drawing list and the selected-handle list are replaced with new objects, so anyone
		/// holding the previous lists, including settings whose list was assigned in Load, keeps
		/// their contents.
		/// </summary>
		public void Reset()
		{
			// Reset gives the source and IncludingCurrentDrawing the same values as the field
			// initializers, so a new panel and a reset panel start alike.
			this.m_dataSource = DataSourceEnum.Drawings;
			this.m_includingCurrentDrawing = true;
			this.m_extractFlags = ExtractFlags.DefaultData;
			this.m_queryDwgList = new DxFileList();
			this.m_selectedObjects = new List<Handle>();
		}

		public DataSourceEnum DataSource
		{
			get
			{
				return this.m_dataSource;
			}
			set
			{
				this.m_dataSource = value;
			}
		}

		public bool IncludingCurrentDrawing
		{
			get
			{
				return this.m_includingCurrentDrawing;
			}
			set
			{
				this.m_includingCurrentDrawing = value;
			}
		}

		public ExtractFlags ExtractFlags
		{
			get
			{
				return this.m_extractFlags;
			}
			set
			{
				this.m_extractFlags = value;
			}
		}

		public List<Handle> SelectedObjects
		{
			get
			{
				return this.m_selectedObjects;
			}
			set
			{
				this.m_selectedObjects = value;
			}
		}

		public IDxFileList QueryDrawingList
		{
			get
			{
				return this.m_queryDwgList;
			}
			set
			{
				this.m_queryDwgList = value;
			}
		}

		/// <summary>
		/// Returns false when the current drawing's file does not exist on disk; otherwise each
		/// list entry is resolved against the wizard's root directory and compared with
		/// Utils.AreFilesSame, stopping at the first match.
		/// </summary>
		public bool IsCurrentDrawingInDrawingList()
		{
			string currentDrawingName = WizardManager.CurrentDwgFileName;
			System.IO.FileInfo currentDrawingInfo = new System.IO.FileInfo(currentDrawingName);
			if (false == currentDrawingInfo.Exists)
			{
				return false;
			}
			currentDrawingName = currentDrawingInfo.FullName;

			// The base folder is read through WizardManager.Instance, not from the WizardData that
			// holds this panel.
			string directoryname = WizardManager.Instance.DataExtractionManager.WizardData.GetRootDirectory();
			IDxFileReference[] fileReferencies = QueryDrawingList.Files;
			foreach (IDxFileReference qurreydrawing in fileReferencies)
			{
				string queryDrawingName = qurreydrawing.Resolve(directoryname);
				if (Utils.AreFilesSame(queryDrawingName, currentDrawingName))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Objects is 0 and Drawings is 1; Load picks Objects only when the settings list saved
		/// handles.
		/// </summary>
		public enum DataSourceEnum
		{
			Objects = 0,
			Drawings,
		};
		private DataSourceEnum m_dataSource = DataSourceEnum.Drawings;
		private bool m_includingCurrentDrawing = true;
		private ExtractFlags m_extractFlags;
		private IDxFileList m_queryDwgList;
		private List<Handle> m_selectedObjects;
	}

	/// <summary>
	/// The constructor fixes the table's column order, and the row methods below read and write
	/// cells by position (0 CheckBox, 1 GlobalName, 2 Object, 4 DisplayName, 5 IsExcludableBlock),
	/// so inserting or reordering columns breaks them.
	/// </summary>
	public class ObjectPanelData : PanelData
	{
		public ObjectPanelData()
		{
			m_displayOption = DisplayModeEnum.All;
			m_excludeBlockWithoutAttr = false;
			m_objectTable = new DataTable();
			m_objectDisplayPair = new Dictionary<string, string>();
			m_selectedTypes = new List<string>();
			m_displayUsedTypeOnly = true;

			m_objectTable.Columns.Add("CheckBox", typeof(bool));
			m_objectTable.Columns.Add("GlobalName", typeof(string));
			m_objectTable.Columns.Add("Object", typeof(string));
			m_objectTable.Columns.Add("Type", typeof(string));
			m_objectTable.Columns.Add("DisplayName", typeof(string));
			m_objectTable.Columns.Add("IsExcludableBlock", typeof(bool));
			m_objectTable.Columns.Add("IsInUse", typeof(bool));
		}

		public DisplayModeEnum DisplayMode
		{
			get
			{
				return m_displayOption;
			}
			set
			{
				m_displayOption = value;
			}
		}

		public bool ExcludeBlock
		{
			get
			{
				return m_excludeBlockWithoutAttr;
			}
			set
			{
				m_excludeBlockWithoutAttr = value;
			}
		}

		public bool DisplayUsedTypeOnly
		{
			get
			{
				return m_displayUsedTypeOnly;
			}
			set
			{
				m_displayUsedTypeOnly = value;
			}
		}

        public DataTable ObjectTable
        {
            get
            {
                return m_objectTable;
            }
        }

        public System.Collections.Generic.Dictionary<string, string> ObjectDisplayNamePair
        {
            get
            {
                return m_objectDisplayPair;
            }
            set
            {
                m_objectDisplayPair = value;
            }
        }

		public List<string> SelectedTypes
		{
			get
			{
				return m_selectedTypes;
			}
			set
			{
				m_selectedTypes = value;
			}
		}

		/// <summary>
		/// SelectAllType starts false and Reset does not touch it.
		/// </summary>
		public bool SelectAllType
		{
			get
			{
				return m_selectAllType;
			}
			set
			{
				m_selectAllType = value;
			}
		}

		public void Reset()
		{
			m_displayOption = DisplayModeEnum.All;
			m_excludeBlockWithoutAttr = false;
			// Clear removes the rows but keeps the columns, so the positional indices stay valid;
			// the dictionary and list are replaced rather than cleared, leaving any reference
			// handed out earlier unchanged.
			m_objectTable.Clear();
			m_objectDisplayPair = new Dictionary<string, string>();
			m_selectedTypes = new List<string>();
			m_displayUsedTypeOnly = true;
		}

		/// <summary>
		/// Rebuilds the alias map from scratch: a row whose DisplayName equals its Object text adds
		/// nothing, so a name changed back drops out. Example: Object Line with DisplayName Pipe
		/// maps that row's GlobalName to Pipe.
		/// </summary>
		public void SaveChangedDisplayName()
		{
			m_objectDisplayPair.Clear();
			foreach (DataRow dataRow in m_objectTable.Rows)
			{
				string orgDisplayName = dataRow[2] as string;//Object
				string curDisplayName = dataRow[4] as string;//DisplayName
				if (orgDisplayName != curDisplayName)
				{
					m_objectDisplayPair[dataRow[1] as string/*GlobalName*/] = curDisplayName;
				}
			}
		}

		/// <summary>
		/// Rows whose GlobalName has no alias keep their current DisplayName; aliases for names
		/// with no row are ignored.
		/// </summary>
		public void LoadChangedDisplayName()
		{
			foreach (DataRow dataRow in m_objectTable.Rows)
			{
				string globalName = dataRow[1] as string;//GlobalName
				if (globalName != null && m_objectDisplayPair.ContainsKey(globalName))
				{
					dataRow[4] = m_objectDisplayPair[globalName];
				}
			}
		}

		/// <summary>
		/// Only unchecks matching rows and never rechecks them. The bool casts need non-null values
		/// in columns 0 and 5; a DBNull cell throws InvalidCastException.
		/// </summary>
		public void ExcludeBlockWithoutAttribute()
		{
			foreach (DataRow dataRow in m_objectTable.Rows)
			{
				bool canBeBlock = (bool)dataRow[5]; //IsExcludableBlock
				bool currentlyChecked = (bool)dataRow[0]; //CheckBox
				if (canBeBlock && currentlyChecked)
				{
					dataRow[0] = false;
				}
			}
		}

		/// <summary>
		/// Rebuilds the selected-type list from the GlobalName of every checked row, in table
		/// order.
		/// </summary>
		private void SaveSelectedObject()
		{
			m_selectedTypes.Clear();

			foreach (DataRow dataRow in m_objectTable.Rows)
			{
				bool selected = (bool)dataRow[0];
				if (selected)
				{
					string globalName = (string)dataRow[1];
					m_selectedTypes.Add(globalName);
				}
			}
		}

		/// <summary>
		/// Every row is set, so rows absent from the list become unchecked; listed names without a
		/// row are ignored.
		/// </summary>
		private void LoadSelectedObject()
		{
			foreach (DataRow dataRow in m_objectTable.Rows)
			{
				if (m_selectedTypes.Contains((string)dataRow[1] /* globalname */))
				{
					dataRow[0] = true;
				}
				else
				{
					dataRow[0] = false;
				}
			}
		}

		/// <summary>
		/// Only display names are saved here; the selected-type list is not rebuilt from the check
		/// boxes.
		/// </summary>
		public void SaveCommittedSelection()
		{
			SaveChangedDisplayName();
		}

		/// <summary>
		/// Display names are restored before check states; the two steps touch different columns,
		/// so their order does not change the result.
		/// </summary>
		public void LoadCommittedSelection()
		{
			LoadChangedDisplayName();
			LoadSelectedObject();
		}

		/// <summary>
		/// These positions match the order in which the constructor adds columns.
		/// </summary>
		private const int checkboxId = 0;
		const int globalnameId = 1;
		const int objectId = 2;
		const int typeId = 3;
		const int displayId = 4;
		const int blockId = 5;
		const int useId = 6;

		/// <summary>
		/// Save maps All to both type bits, BlockOnly to BlockTypeOnly alone and NonBlockOnly to
		/// NonBlockTypeOnly alone.
		/// </summary>
		public enum DisplayModeEnum
		{
			All = 0,
			BlockOnly = 1,
			NonBlockOnly = 2,
		};

		private DisplayModeEnum m_displayOption;
		private bool m_excludeBlockWithoutAttr;
		private bool m_displayUsedTypeOnly;
        private System.Data.DataTable m_objectTable;
        private System.Collections.Generic.Dictionary<string, string> m_objectDisplayPair;
        private List<string> m_selectedTypes;
		private bool m_selectAllType;
	}
}
