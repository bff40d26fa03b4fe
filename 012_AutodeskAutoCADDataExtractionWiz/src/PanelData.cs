/*
 * Holds the state each data extraction wizard page keeps between visits. PropertyPanelData keeps a
 * DataTable with one row per property, each with a check box and an editable display name. After
 * the table is refilled, Merge or LoadCommittedSelection rebuilds the checks and names from its
 * saved list and map. RefinePanelData wraps a DxReport built from the raw extraction table.
 * OutputPanelData and TStylePanelData hold output choices and table style settings, each with a
 * Reset back to defaults, and AdditionalSettings carries the extraction setting and scope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    // An extraction panel can have a few parts
    // 1. Panel
    //////////////////////////////////////////////////
    public class PropertyPanelData : PanelData
    {
        /// <summary>
        /// Column indexes into m_propertyTable, matching the order in which the constructor adds
        /// columns; PropType, the sixth column at index 5, has no constant and is not read in this
        /// class.
        /// </summary>
        private const int checkboxId   = 0;
        private const int globalnameId = 1;
        private const int propertyId   = 2;
        private const int displayId    = 3;
        private const int categoryId   = 4;

        /// <summary>
        /// One row per property; rows are matched by their GlobalName column, which the saved list
        /// and map use as their key.
        /// </summary>
        private DataTable m_propertyTable;
        /// <summary>
        /// Maps a global name to a display name the user changed; a property whose display name
        /// equals its property name is not stored.
        /// </summary>
        private Dictionary<string, string> m_propertyDisplayPair;

        /// <summary>
        /// Global names of checked properties; LoadSelectedObject and Merge set row check boxes by
        /// membership in this list.
        /// </summary>
        private List<string> m_selectedProperties;
        private List<string> m_unSelectedCategories;
        private bool m_selectAllProperty;

        public PropertyPanelData()
        {
            m_propertyTable = new DataTable();
            m_propertyDisplayPair  = new Dictionary<string, string>();
            m_selectedProperties   = new List<string>();
            m_unSelectedCategories = new List<string>();

            // Rows are read by position, so this column order must stay in step with the index
            // constants above.
            m_propertyTable.Columns.Add("CheckBox", typeof(System.Boolean));
            m_propertyTable.Columns.Add("GlobalName", typeof(System.String));
            m_propertyTable.Columns.Add("Property", typeof(System.String));
            m_propertyTable.Columns.Add("DisplayName", typeof(System.String));
            m_propertyTable.Columns.Add("Category", typeof(System.String));
            m_propertyTable.Columns.Add("PropType", typeof(System.String)); // property type like float, string, datetime
        }

        public DataTable PropertyTable
        {
            get
            {
                return m_propertyTable;
            }
        }

        public Dictionary<string, string> PropertyDisplayPair
        {
            get
            {
                return m_propertyDisplayPair;
            }
            set 
            {
                m_propertyDisplayPair = value;
            }
        }

        public List<string> SelectedProperties
        {
            get 
            { 
                return m_selectedProperties; 
            }
            set
            {
                m_selectedProperties = value;
            }
        }

        public List<string> UnSelectedCategories
        {
            get
            {
                return m_unSelectedCategories;
            }
            set
            {
                m_unSelectedCategories = value;
            }
        }

        public bool SelectAllProperty
        {
            get
            {
                return m_selectAllProperty;
            }
            set
            {
                m_selectAllProperty = value;
            }
        }

        /// <summary>
        /// The collections are replaced with new ones; the table keeps its column schema and
        /// SelectAllProperty keeps its value.
        /// </summary>
        public void Reset()
        {
            // Clear removes the rows but keeps the columns. The collections get fresh instances,
            // so references taken earlier through the properties no longer see this object's
            // state.
            m_propertyTable.Clear();
            m_propertyDisplayPair  = new Dictionary<string, string>();
            m_selectedProperties   = new List<string>();
            m_unSelectedCategories = new List<string>();
        }

        /// <summary>
        /// Checks every current row; m_selectedProperties is not updated until a selection is
        /// saved.
        /// </summary>
        public void SelectAll()
        {
            foreach (DataRow dr in m_propertyTable.Rows)
            {
                dr[checkboxId] = true;
            }
        }

        /// <summary>
        /// Rebuilds the map from scratch. For example, a row with Property "Length" and DisplayName
        /// "Len" stores its global name with "Len". A row whose DisplayName is back to "Length" is
        /// left out, so a name reset to the default drops out of the map.
        /// </summary>
        public void SaveChangedDisplayName()
        {
            m_propertyDisplayPair.Clear();

            foreach (DataRow dr in m_propertyTable.Rows)
            {
                string globalName = dr[globalnameId] as string;
                string property   = dr[propertyId] as string;
                string displayName= dr[displayId] as string;

                if (property != displayName)
                {
                    // Only save property when it has custom display name
                    // Other wise let it be handled by the default algo.
                    m_propertyDisplayPair[globalName] = displayName;
                }
            }
        }

        /// <summary>
        /// Rows whose global name is not in the map keep the display name already in the table.
        /// </summary>
        public void LoadChangedDisplayName()
        {
             foreach (DataRow dr in m_propertyTable.Rows)
            {
                string globalName = dr[globalnameId] as string;
                if (m_propertyDisplayPair.ContainsKey(globalName))
                {
                    dr[displayId] = m_propertyDisplayPair[globalName];
                }
            }
        }

        /// <summary>
        /// The list is cleared first, so afterwards it holds exactly the checked rows. Each
        /// CheckBox cell must hold a bool, because the cast throws on a DBNull cell.
        /// </summary>
        private void SaveSelectedObject()
        {
            m_selectedProperties.Clear();

            foreach (DataRow dr in m_propertyTable.Rows)
            {
                bool isSelected = (bool)dr[checkboxId];
                if (isSelected)
                {
                    m_selectedProperties.Add(dr[globalnameId] as string);
                }
            }
        }

        /// <summary>
        /// Unlike Merge, this also unchecks rows that are not in the list, so the table matches the
        /// saved selection exactly.
        /// </summary>
        private void LoadSelectedObject()
        {
            foreach (DataRow dr in m_propertyTable.Rows)
            {
                if (m_selectedProperties.Contains(dr[globalnameId] as string))
                {
                    dr[checkboxId] = true;
                }
                else
                {
                    dr[checkboxId] = false;
                }
                // Marks the row unchanged, so the restored check state does not count as a pending
                // edit in the row's RowState.
                dr.AcceptChanges();
            }
        }

        // if the user has confirmed property extraction,
        // then save current selection,

        public void SaveCommittedSelection()
        {
            // Only display names are saved here; m_selectedProperties is left as it is.
            SaveChangedDisplayName();
        }

        // load current selection from memoery
        public void LoadCommittedSelection()
        {
            // Restores display names from the saved map and check states from the saved list.
            LoadChangedDisplayName();
            LoadSelectedObject();
        }

        // replace the dataset with new one
        // but keep selection and Displayed Name
        public void Merge()
        {
            // BeginLoadData suspends notifications, index maintenance and constraints while rows
            // are edited; EndLoadData turns them back on.
            m_propertyTable.BeginLoadData();

            foreach (DataRow dr in m_propertyTable.Rows)
            {
                string propertyGlobalName = dr[globalnameId] as string;
                
                // This only sets a check. Rows not in the list keep whatever value the new data
                // brought, which differs from LoadSelectedObject.
                if (m_selectedProperties.Contains(propertyGlobalName))
                {
                    dr[checkboxId] = true;
                }

                if (m_propertyDisplayPair.ContainsKey(propertyGlobalName))
                {
                    dr[displayId] = m_propertyDisplayPair[propertyGlobalName];
                }
            }
            m_propertyTable.EndLoadData();
        }
    }

    //2. Main panel view
    ////////////////////////////////////////////////////
    public class RefinePanelData : PanelData
    {
        private DataTable  m_reportTable;               // Table with highlight info
        private DataTable  m_rawTable;                  // Raw Table with all property info
        private DataTable  m_acdbTable;                 // Source of m_reportTable, used to highlight database    
        private DxReport   m_TableLook;                 // Highlighted raw table

        public RefinePanelData()
        {
            m_reportTable = new DataTable();
            m_TableLook = null;
        }

        /// <summary>
        /// Reads through TableLook, so it works only after InitDxReport has built the report.
        /// Before that call, or after Reset, TableLook is null and this access throws.
        /// </summary>
        public DataTable RawReportTable
        {
            get
            {
                return TableLook.RawReportData;
            }
        }

        public DataTable AcDbTable
        {
            get
            {
                return m_acdbTable;
            }
            set
            {
                m_acdbTable = value;
            }
        }

        public DataTable RawTable
        {
            get
            {
                return m_rawTable;
            }
        }

        public DxReport TableLook
        {
            get
            {
                return m_TableLook;
            }
            set
            {
                m_TableLook = value;
            }
        }
        
        /// <summary>
        /// The next InitDxReport constructs a new DxReport, because m_TableLook is null again.
        /// </summary>
        public void Reset()
        {
            m_reportTable.Clear();
            m_TableLook = null;
        }

        //
        // Call back from DataExtractionManager.m_MainPage
        // To create a background report with rows of types 
        //
        public void InitDxReport(DataTable dt, List<IDxTypeDescriptor> selectedTypesAndProperties)
        {
            // When the check fails, an empty table or list is used instead, so the report is still
            // built.
            if (!Autodesk.AutoCAD.Internal.DebugUtil.Verify(dt != null))
            {
                dt = new DataTable();
            }

            if (!Autodesk.AutoCAD.Internal.DebugUtil.Verify(selectedTypesAndProperties != null))
            {
                selectedTypesAndProperties = new List<IDxTypeDescriptor>();
            }

            m_rawTable = dt;

            // The first call constructs the report. Later calls refill the same DxReport through
            // CreateReport, so a TableLook reference held elsewhere stays current.
            if(m_TableLook == null)
            {
                m_TableLook = new DxReport(m_rawTable, selectedTypesAndProperties);
            }
            else
            {
                m_TableLook.CreateReport(m_rawTable, selectedTypesAndProperties);
            }
        }
        
    }

    //3. Padding page
    //////////////////////////////////////////////////
    public class OutputPanelData : PanelData
    {
        private bool   m_IsExportFile;
        private bool   m_IsInsertTable;

        private string m_strOutputFileName;

        private AdoOutput.OutputType m_outputType;

        public OutputPanelData()
        {
            // Construction and Reset share one path, so both give the same starting values.
            Reset();
        }

        public void Reset()
        {
            m_IsExportFile = false;
            m_IsInsertTable = false;
            m_strOutputFileName = "";
            // default gives the enum's zero value.
            m_outputType = default(AdoOutput.OutputType);
        }

        public bool IsExportFile
        {
            get
            {
                return m_IsExportFile;
            }
            set
            {
                m_IsExportFile = value;
            }
        }
        public bool IsInsertTable
        {
            get
            {
                return m_IsInsertTable;
            }
            set
            {
                m_IsInsertTable = value;
            }
        }
        /// <summary>
        /// The output file to write to, including path
        /// </summary>
        public string OutputFileName
        {
            get
            {
                return m_strOutputFileName;
            }
            set
            {
                m_strOutputFileName = value;
            }
        }

        public AdoOutput.OutputType OutputType
        {
            get
            {
                return m_outputType;
            }
            set
            {
                m_outputType = value;
            }
        }
    }

    //4. Table Settings in Insert Page
    ////////////////////////////////////////////////
    public class TStylePanelData : PanelData
    {
        private IDxOutputSettings m_outputSettings;

        public TStylePanelData()
        {
            m_outputSettings = new DxOutputSettings();
        }

        public IDxOutputSettings OutputSettings
        {
            get
            {
                return m_outputSettings;
            }
            set
            {
                m_outputSettings = value;
            }
        }

        /// <summary>
        /// Reset to default
        /// </summary>
        public void Reset()
        {
            // Clears fields on the existing settings object instead of replacing it, so code
            // holding the same instance through OutputSettings sees the cleared values.
            m_outputSettings.DataCellStyle = "";
            m_outputSettings.HeaderCellStyle = "";
            m_outputSettings.ManuallySetupTable = false;
            m_outputSettings.TableStyleName = "";
            m_outputSettings.TableTitle = "";
            m_outputSettings.TitleCellStyle = "";
            m_outputSettings.UsePropertyNameAsColumnHeader = false;
        }
    }

    //5. 
    /// <summary>
    /// This class is a container only
    /// </summary>
    public class AdditionalSettings
    {
        /// <summary>
        /// The values are powers of two, so settings combine bitwise: Block | Xref gives 3, and
        /// XrefInBlock alone is 4.
        /// </summary>
        public enum ExtractSetting
        {
            None = 0,
            Block = 1,
            Xref = 2,
            XrefInBlock = 4
        }

        public enum ExtractScope
        {
            None = 0,
            ModelSpace = 1,
            Drawing = 2,
        }

        public ExtractSetting m_Setting;
        public ExtractScope   m_Scope;
    }
}
