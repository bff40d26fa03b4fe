/*
 * Shows the extracted report in a grid and lets the user refine it: sort, filter, rename, hide and
 * show columns, add formula columns and footers, set formats, link external data, preview and
 * copy. Each edit goes to the TableLook held in the wizard's shared RefinePanelData, and the grid
 * is then brought back in line with it, mostly by RefreshGrid. Grid display order is kept equal to
 * TableLook column order, so GetColumnAbsoluteIdx maps a grid column to its TableLook index and a
 * user drag is written back by UpdateTableLookColumnPos. Menu handlers act on the column recorded
 * by the mouse-down handlers. InitPanel and BackPanel bind the grid; TryNext and TryPrevious
 * unbind it.
 */
using System;
using System.Text;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtraction;
using Autodesk.AutoCAD.Internal;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using AcDbDataType = Autodesk.AutoCAD.DatabaseServices.DataType;
using DataTable = System.Data.DataTable;
using DataColumn = System.Data.DataColumn;
using DataRow = System.Data.DataRow;

namespace Autodesk.AutoCAD.DataExtractionWizard
{

    /// <summary>
    /// This is the panel3 for refine the data. 
    /// </summary>
    public class RefineDataPanel : WizardPanelWithNavigation
    {
        /// <summary>
        /// Position, in display order, of the column last pressed; -1 until a column is pressed.
        /// dataGridView_ColumnDisplayIndexChanged compares it with a column's new position to tell
        /// whether a drag moved anything.
        /// </summary>
        private int colAbsoluteIdxWhenMouseDown = -1;
        /// <summary>
        /// Created in InitializeView and set as the grid's source. DoDataExchange points it at the
        /// TableLook report view, and TryNext and TryPrevious clear it.
        /// </summary>
        private System.Windows.Forms.BindingSource bindingSource;

        /// <summary>
        /// Keys into m_NameToImage, also used as the names a multi-image header cell adds and
        /// removes, so one header can carry the filter, formula and external icons side by side.
        /// </summary>
        const string m_strImageNameFilter = "Filter";
        const string m_strImageNameFormula = "formula";
        const string m_strImageNameExternal = "external";

        // Data store of parameters of this panel.
        private RefinePanelData _refineData = null;
        // When right-clicked the cell, the coordinates of the cell.
        private int rowIndexWhenMouseDown;
        /// <summary>
        /// Grid column collection index of the last press, read by most menu handlers; it starts at
        /// 0 and is negative after a press that hit no column.
        /// </summary>
        private int columnIndexWhenMouseDown;
        /// <summary>
        /// Cell last reached by a press, by CellEnter or by Tab. dataGridView_CellValidating
        /// compares the row with the grid's last row, which is the footer row when the TableLook
        /// has a subtotal row.
        /// </summary>
        private int columnIndexForDisableFooter;
        private int rowIndexForDisableFooter;        
        
        /// <summary>
        /// Set while code itself binds, removes or reorders columns, so
        /// dataGridView_ColumnDisplayIndexChanged ignores those moves and does not rewrite the
        /// TableLook order halfway through.
        /// </summary>
        private bool m_bDisableIdxChangedEvent = false;

        /// <summary>
        /// Maps the three image keys to the icons taken from imageList in InitializeView.
        /// </summary>
        private Hashtable m_NameToImage = new Hashtable();

        /// <summary>
        /// Text box laid over a header cell while it is being renamed; null when no rename is open.
        /// </summary>
        private TextBox m_ColHeaderEdit = null;
        /// <summary>
        /// Set by Escape so the next ColHeaderEdit_LostFocus drops the typed text; that method
        /// resets it at its end.
        /// </summary>
        private bool m_bCancelEdit = false;
        /// <summary>
        /// Column whose header the rename text box edits, kept so the commit goes to that column
        /// even if another column is pressed meanwhile.
        /// </summary>
        private DataGridViewColumn m_EditingCol = null;

        /// <summary>
        /// Guards ColHeaderEdit_LostFocus against re-entry: showing an error dialog or disposing
        /// the text box moves focus and may raise LostFocus again for the same edit.
        /// </summary>
        private bool m_bEditLostFocusRecursive = false;
        
        /// <summary>
        /// Constructor of the RefineDataPanel class.
        /// </summary>
        /// <param name="wManager"></param>
        /// <param name="name"></param>
        /// <param name="previous"></param>
        /// <param name="next"></param>
        /// <param name="finish"></param>
        public RefineDataPanel(WizardManager wManager,
            string name,
            string previous,
            string next,
            bool finish)
            : base(wManager, name, previous, next, finish)
        {
            // The designer controls must exist before InitializeView, which reads imageList and
            // wires the grid's data source.
            InitializeComponent();
            InitializeView();
        }

        /// <summary>
        /// This function initilizes the view of this panel. 
        /// </summary>
        private void InitializeView()
        {
            // The panel holds a reference to the wizard's RefinePanelData, so TableLook edits made
            // here stay in place when the user leaves this panel and comes back.
            _refineData = wizardManager.DataExtractionManager.WizardData.RefinePanelData;
            bindingSource = new System.Windows.Forms.BindingSource();
            dataGridView.DataSource = bindingSource;
            // Grid columns are generated from the bound view; InsertFormulaColumn turns this off
            // only while it adds a column by hand.
            SetAutoGenerateCols(true);

            // Icons are looked up by key name in imageList; AddImageForCol asserts that the icon
            // for a key was found.
            m_NameToImage[m_strImageNameFilter] = imageList.Images["DE_filter_column.ico"];
            m_NameToImage[m_strImageNameExternal] = imageList.Images["DE_external_data_column.ico"];
            m_NameToImage[m_strImageNameFormula] = imageList.Images["DE_formula_column.ico"];
        }

        // Load the state of the group check box.
        public void Panel5RefineData_Load(object sender, System.EventArgs e)
        {
            // Setting Checked raises groupCheckBox_CheckedChanged when the value changes, which
            // aggregates or splits the rows in the TableLook to match.
            groupCheckBox.Checked = _refineData.TableLook.InAggregateMode;
        }

        /// <summary>
        /// The event handle for "cellMouseDown" event of dataGridView.
        /// Get the coordinates of the cell when mouse is right down. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellMouseDown(
            Object sender,
            DataGridViewCellMouseEventArgs e)
        {
            // Recorded for the context menu handlers and for footer tracking. A header press
            // forwarded by dataGridView_MouseDown arrives here with row -1.
            rowIndexForDisableFooter = rowIndexWhenMouseDown = e.RowIndex;
            columnIndexForDisableFooter = columnIndexWhenMouseDown = e.ColumnIndex;
            if (columnIndexWhenMouseDown >= 0)
            {
                // The display position is stored before any drag starts, because
                // dataGridView_ColumnDisplayIndexChanged needs the position from before the move.
                colAbsoluteIdxWhenMouseDown = GetColumnAbsoluteIdx(dataGridView.Columns[e.ColumnIndex]);
            }
        }

        /// <summary>
        /// Mono raises "cellMouseDown" for cells only: a press on a column header sets the
        /// column here, and only a left press lets the grid sort by it.
        /// </summary>
        private void dataGridView_MouseDown(Object sender, MouseEventArgs e)
        {
            // MouseEventArgs are already in grid client coordinates, so the hit test takes them
            // unchanged.
            DataGridView.HitTestInfo hitTest = dataGridView.HitTest(e.X, e.Y);
            if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
            {
                dataGridView_CellMouseDown(sender, new DataGridViewCellMouseEventArgs(hitTest.ColumnIndex, -1, e.X, e.Y, e));
                dataGridView.Columns[hitTest.ColumnIndex].SortMode = e.Button == MouseButtons.Left ?
                    DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.Programmatic;
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of the submenu item 
        /// displaying hidden columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showHiddenItemMenuItem_Click(Object sender, EventArgs e)
        {
            // Every item in the hidden-columns submenu is built in contextMenuStrip_Opening with
            // the column's GlobalName as its Name, which is read back here.
            if (!(sender is ToolStripMenuItem))
            {
                return;
            }
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            string strGlobalName = menuItem.Name;
            if (strGlobalName == null || "" == strGlobalName)
            {
                return;
            }

            // The object type name and count columns also have a check box and a menu item each;
            // these are set to match the column that was just shown.
            this._refineData.TableLook.ShowColumn(strGlobalName);
            if ("AcDxObjectTypeName" == menuItem.Name)
            {
                // Setting a box that was cleared raises showNameCheckBox_CheckedChanged, which
                // runs ShowHideNameColumn and shows the same column again.
                this.showNameCheckBox.Checked = true;
                this.showNameMenuItem.Checked = true;
            }
            else if ("AcDxCount" == menuItem.Name)
            {
                this.showCountCheckBox.Checked = true;
                this.showCountMenuItem.Checked = true;
            }

            // Remove the menu item for showing this column from the submenu. 
            showHiddenMenuItem.DropDownItems.Remove(menuItem);

            // Visibility of every grid column is reset from the TableLook, not only that of the
            // column just shown.
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                if (this._refineData.TableLook.IsColumnVisible(col.DataPropertyName))
                {
                    col.Visible = true;
                }
                else
                {
                    col.Visible = false;
                }
            }
        }

        /// <summary>
        /// Orders columns by DisplayName from Z to A, since col2 is compared with col1; null
        /// entries go last. contextMenuStrip_Opening inserts each item at the top, reversing this
        /// again: hidden columns B, A, C sort to C, B, A and end up listed A, B, C above the
        /// separator.
        /// </summary>
        private static int CompareByAlphah(IDxColumn2 col1, IDxColumn2 col2)
        {
            if (col1 == null)
            {
                if (col2 == null)
                    return 0;
                return 1;
            }
            else
            {
                if (null == col2)
                    return -1;
            }
            int result = col2.DisplayName.CompareTo(col1.DisplayName);
            if (result != 0)
                return result;
            return col2.DisplayName.CompareTo(col1.DisplayName);
        }
        /// <summary>
        /// The event handle for Opening event of the contextmenu .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip_Opening(Object sender, CancelEventArgs e)
        {
            // A press that recorded no column (a negative index) lets the menu open with its items
            // as they were last set.
            if (columnIndexWhenMouseDown < 0)
            {
                return;
            }

            // Remove the active edit
            ColHeaderEdit_LostFocus(null, null);
            
            // Get the coordinates of the cell where is right down. 
            Point point = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            // Control.MousePosition is in screen coordinates, while the hit test needs grid client
            // coordinates.
            point = dataGridView.PointToClient(point);
            DataGridView.HitTestInfo hitTest = dataGridView.HitTest(point.X, point.Y);

            // If the right down happened not in the cell, return now
            if (hitTest.ColumnIndex < 0 || columnIndexWhenMouseDown < 0)
            {
                // Cancelling keeps the menu closed when the pointer is not over any column, such
                // as over empty grid space.
                e.Cancel = true;
                return;
            }

            // Remove the active edit
            ColHeaderEdit_LostFocus(null, null);

            // TableLook index of the pressed column, used by every check below. Hiding is also
            // refused when only one grid column is still visible, so at least one column always
            // stays shown.
            int nColIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);            
            // Disable these functions if right-down on a formula column
            this.hideColumnMenuItem.Enabled = !this._refineData.TableLook.IsFormulaCol(nColIdx) &&
                                              dataGridView.Columns.Cast<DataGridViewColumn>().Count(c => c.Visible) > 1;
            
            // Disable menu item if there is no hidden column
            this.showHiddenMenuItem.Enabled = this._refineData.TableLook.HasHiddenCols;
            
            if (this.showHiddenMenuItem.Enabled)
            {
                // The submenu keeps its last two designer items, the separator and Show All; every
                // item above them is left from the previous opening and is removed before the list
                // is built again. Example: with 5 items, 3 are removed.
                int ncolCount = this.showHiddenMenuItem.DropDownItems.Count;
                for (int i=0; i<ncolCount-2; i++)
                {
                    this.showHiddenMenuItem.DropDownItems.RemoveAt(0);
                }
                // Fill the submenu with hidden cols
                List<IDxColumn2> hiddenCols = this._refineData.TableLook.GetHiddenCols();
                hiddenCols.Sort(new Comparison<IDxColumn2>(CompareByAlphah));
                
                if (hiddenCols != null && hiddenCols.Count != 0)
                {
                    foreach (IDxColumn2 hiddenCol in hiddenCols)
                    {
                        ToolStripMenuItem menuItem = new ToolStripMenuItem();
                        // The GlobalName stored in Name is what showHiddenItemMenuItem_Click
                        // passes to ShowColumn.
                        menuItem.Name = hiddenCol.GlobalName;
                        menuItem.Text = hiddenCol.DisplayName;
                        menuItem.Click += new System.EventHandler(this.showHiddenItemMenuItem_Click);
                        this.showHiddenMenuItem.DropDownItems.Insert(0,menuItem);
                    }
                }
            }
            
            // Enable the removeFormulaMenuItem and editFormulaColumnToolStripMenuItem if a fomula column was selected.
            this.removeFormulaMenuItem.Enabled = this._refineData.TableLook.IsFormulaCol(nColIdx);
            this.editFormulaColumnToolStripMenuItem.Enabled = this._refineData.TableLook.IsFormulaCol(nColIdx);
            {
                // The footer menu depends on the column's data type in the raw report, looked up
                // by GlobalName; a footer is offered only when none is set yet and CanCalculate
                // accepts that type.
                var tableType = this._refineData.TableLook.RawReportData.Columns[this._refineData.TableLook[nColIdx].GlobalName].DataType;
                // If the subtotal menu item should be enabled.
                this.InsertFooterMenuItem.Enabled =  (this._refineData.TableLook[nColIdx].SubTotalMode == DxSubTotalMode.None) &&
                                                    this._refineData.TableLook.CanCalculate(tableType);
                // Each footer kind (sum, max, min, average) follows the parent item's enabled
                // state.
                foreach (ToolStripMenuItem footerMenuItem in this.InsertFooterMenuItem.DropDownItems)
                {
                    footerMenuItem.Enabled = this.InsertFooterMenuItem.Enabled;
                }

                this.removeFooterMenuItem.Enabled = this._refineData.TableLook[nColIdx].SubTotalMode != DxSubTotalMode.None;

                // Enable the reset filter menu items if the column has been filtered.
                this.resetFilterMenuItem.Enabled = this._refineData.TableLook[nColIdx].Filter.Length != 0;
                this.resetAllFilterMenuItem.Enabled = this._refineData.TableLook.HasFilters();

                // Check the menu item for different combine setting
                if (this._refineData.TableLook[nColIdx].CombineMode == DxCombineMode.Sep)
                {
                    // CheckMenuItem moves the check to this item if needed and writes the same
                    // mode back to the column. Any combine mode other than Sep or Sum throws
                    // below.
                    CheckMenuItem(toolStripCombineSep);
                }
                else if (this._refineData.TableLook[nColIdx].CombineMode == DxCombineMode.Sum)
                {
                    CheckMenuItem(toolStripCombineSum);
                }
                else
                {
                    throw new Exception();
                }
                // Combining is offered only in grouped mode, that is while groupCheckBox is
                // checked, and when the TableLook allows summing this column.
                this.toolStripMenuItemCombine.Enabled = this._refineData.TableLook.CanCombineSum(nColIdx) && 
                                                        this.groupCheckBox.Checked;
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of the menuItem for
        /// inserting formula column.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void insertFormulaColumnMenuItem_Click(Object sender, EventArgs e)
        {
            InsertFormulaDialog insertFormulaDialog;
            insertFormulaDialog = new InsertFormulaDialog(this._refineData.TableLook, dataGridView, this.columnIndexWhenMouseDown);
            // The formula dialog reports acceptance with DialogResult.Yes, not OK.
            if (Application.ShowModalDialog(this.ParentForm, insertFormulaDialog, false) == DialogResult.Yes)
            {
                string colName = insertFormulaDialog.NewColumnName;
                string equation = insertFormulaDialog.Equation;
                string displayedEquation = insertFormulaDialog.DisplayedEquation;
                // The formula column is inserted right after the pressed column; RefreshGrid then
                // realigns display order, headers and icons with the TableLook.
                InsertFormulaColumn(columnIndexWhenMouseDown, colName, equation, displayedEquation);
                RefreshGrid();
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of filter options menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void filterOptionsMenuItem_Click(Object sender, EventArgs e)
        {
            // Header text, bound column name and value type of the pressed column are handed to
            // the filter dialog.
            string strName = this.dataGridView.Columns[columnIndexWhenMouseDown].HeaderText;
            string strColName = this.dataGridView.Columns[columnIndexWhenMouseDown].DataPropertyName;
            Type dataType = this.dataGridView.Columns[columnIndexWhenMouseDown].ValueType;

            List<object> values = new List<object>();

            // Distinct cell values of the column, in row order, become the dialog's choices;
            // List.Contains compares with Equals, so equal boxed values appear once. Example:
            // cells 10, 20, 10 give the list 10, 20.
            foreach (DataGridViewRow row in this.dataGridView.Rows)
            {
                if (!values.Contains(row.Cells[columnIndexWhenMouseDown].Value))
                {
                    values.Add(row.Cells[columnIndexWhenMouseDown].Value);
                }
            }
            
            // Popup the dialog and get the filter data if "ok" is clicked.
            FilterOptionsDialog filterOptionsDialog = new FilterOptionsDialog(this._refineData.TableLook, 
                                                                              strName, 
                                                                              strColName,
                                                                              dataType,
                                                                              values);
            if (Application.ShowModalDialog(this.ParentForm, filterOptionsDialog, false) == DialogResult.OK)
            {
                int globalIndex = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);
                // An empty filter from OK means no filter: an existing filter is cleared through
                // resetFilterMenuItem_Click, which also removes the filter icon from the header.
                if (filterOptionsDialog.Filter == null ||
                    filterOptionsDialog.Filter == String.Empty)
                {
                    string filterBack = this._refineData.TableLook[globalIndex].Filter;
                    if (filterBack != null && filterBack != String.Empty)
                    {
                        this.resetFilterMenuItem_Click(null, null);
                    }
                    return;
                }

                // AddFilter returns whether the filter was applied; only then is the grid
                // repainted and the filter icon added to the header.
                if (this._refineData.TableLook.AddFilter(globalIndex, filterOptionsDialog.Filter))
                {
                    this.dataGridView.Refresh();
                    AddImageForCol(dataGridView.Columns[columnIndexWhenMouseDown], m_strImageNameFilter, this._refineData.TableLook[globalIndex].DisplayName);
                }
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of sort button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sortButton_Click(Object sender, EventArgs e)
        {
            // The dialog starts from the current sort specification and offers only the displayed
            // fields, by global name and display name.
            SortColumnsDialog sortDialog = new SortColumnsDialog(this._refineData.TableLook.SortSpecification,
                                                                this._refineData.TableLook.GetDisplayingFieldsGlobalName(),
                                                                this._refineData.TableLook.GetDisplayingFieldsDispName());

            if (Application.ShowModalDialog(this.ParentForm, sortDialog, false) == DialogResult.OK)
            {
                this._refineData.TableLook.SortSpecification = sortDialog.Sort;
                // MultiSorted records whether any sort specification is set; a null or empty one
                // clears it.
                if (sortDialog.Sort != null && sortDialog.Sort.Length > 0)
                {
                    this._refineData.TableLook.MultiSorted = true;
                }
                else
                {
                    this._refineData.TableLook.MultiSorted = false;
                }
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of sort option menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sortOptionMenuItem_Click(Object sender, EventArgs e)
        {
            this.sortButton_Click(null, null);
        }

        /// <summary>
        /// The event handle for "clicking" event of hide column menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hideColumnMenuItem_Click(Object sender, EventArgs e)
        {
            // The column is hidden in both the grid and the TableLook so the two stay in step; the
            // index is taken first, though hidden columns are counted either way.
            int nColIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);
            dataGridView.Columns[columnIndexWhenMouseDown].Visible = false;
            this._refineData.TableLook.HideColumn(nColIdx);

            // Sync the name and count menu items and check boxes
            if (nColIdx == this._refineData.TableLook.GetCountColIndex())
            {
                // Unchecking the box also raises showCountCheckBox_CheckedChanged, which hides the
                // count column in the TableLook once more.
                this.showCountMenuItem.Checked = false;
                this.showCountCheckBox.Checked = false;
            }
            if (nColIdx == this._refineData.TableLook.GetNameColIndex())
            {
                this.showNameMenuItem.Checked = false;
                this.showNameCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// The event handle of "clicking" event for show all cols menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showAllMenuItem_Click(Object sender, EventArgs e)
        {
            // Only grid columns whose TableLook column carries the Hide flag are made visible
            // here; the flags are read before ShowAllCols is called.
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                int colIndex = this._refineData.TableLook.IndexOf(column.DataPropertyName);
                if ((_refineData.TableLook[colIndex].Flags & DxFlag.Hide) != 0)
                {
                    column.Visible = true;
                }
            }
            this._refineData.TableLook.ShowAllCols();

            // All four name and count controls are checked; setting a box that was cleared raises
            // its CheckedChanged handler, which shows that column again.
            this.showCountMenuItem.Checked = true;
            this.showCountCheckBox.Checked = true;
            this.showNameMenuItem.Checked = true;
            this.showNameCheckBox.Checked = true;
        }

        /// <summary>
        /// Comparison that sorts integers in descending order.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        private int LessThan(int a, int b)
        {
            // Used by ClearUnuseCols to sort indices from highest to lowest. Example: LessThan(1,
            // 3) returns 1, so 3 is placed before 1.
            if (a < b)
            {
                return 1;
            }
            else if (a == b)
            {
                return 0;
            }
            return -1;
        }

        // Removes the grid columns that no longer exist in the table look.
        private void ClearUnuseCols()
        {
            // Removing columns can shift display indices and raise ColumnDisplayIndexChanged; the
            // flag keeps those events from rewriting the TableLook order.
            this.m_bDisableIdxChangedEvent = true;
            List<int> indxToDel = new List<int>();
            foreach (DataGridViewColumn col in this.dataGridView.Columns)
            {
                // A grid column whose DataPropertyName the TableLook no longer knows (IndexOf
                // below 0) is removed, such as a formula column just deleted.
                int nColIdx = this._refineData.TableLook.IndexOf(col.DataPropertyName);
                if (nColIdx < 0)
                {
                    indxToDel.Add(col.Index);
                }
            }
            // Removing from the highest index down keeps the lower indices valid: for [1, 3],
            // column 3 goes first, then column 1. Removing 1 first would shift the old column 3 to
            // index 2, so RemoveAt(3) would hit a different column or none.
            indxToDel.Sort(this.LessThan);
            foreach (int i in indxToDel)
            {
                this.dataGridView.Columns.RemoveAt(i);
            }
            this.m_bDisableIdxChangedEvent = false;      
        }

        /// <summary>
        /// The event handle for "clicking" event of remove formula menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeFormulaMenuItem_Click(Object sender, EventArgs e)
        {
            int globalIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);
            // The remove item is enabled only for formula columns, so reaching here with any other
            // column throws.
            if ((_refineData.TableLook[globalIdx].Flags & DxFlag.Formula) == 0)
            {
                throw new InvalidOperationException();
            }

            _refineData.TableLook.RemoveFormulaCol(globalIdx);

            // The TableLook drops the formula column first; ClearUnuseCols then removes the grid
            // column that no longer matches, and RefreshGrid realigns the rest.
            ClearUnuseCols();
            RefreshGrid();
        }

        /// <summary>
        /// The event handle for "clicking" event of preview menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previewButton_Click(Object sender, EventArgs e)
        {   
            FullDxPreviewDialog preview = new FullDxPreviewDialog();

            // The preview shows a DataTable from CreateAcDbTable rather than the grid's bound
            // view.
            DataTable dtb = this._refineData.TableLook.CreateAcDbTable();

            // Set Column's Header Text each time binding completes: the grid binds again as the
            // dialog shows, which generates its columns anew.
            preview.DataGridView.DataBindingComplete += delegate
            {
                // Preview columns are matched to DataTable columns by position, each taking its
                // header from the column Caption with sorting turned off.
                DebugUtil.Assert(dtb.Columns.Count == preview.DataGridView.Columns.Count, "Columns counts not equal");
                for (int i = 0; i < dtb.Columns.Count; ++i)
                {
                    DataGridViewColumn column = preview.DataGridView.Columns[i];
                    DataColumn dtbCol = dtb.Columns[i];

                    column.HeaderText = dtbCol.Caption;
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            };
            // Bind the datasource of dataGridView in FullDxPreviewDialog with the DataTable
            preview.DataGridView.DataSource = dtb;
            // Shwo the dialog box
            Application.ShowModalDialog(this.ParentForm, preview, false);
        }

        /// <summary>
        /// This function update the position of columns in TableLook according 
        /// to the cureent layout of the columns in dataGridView. 
        /// </summary>
        private void UpdateTableLookColumnPos()
        {
            // Bound names are collected in grid display order, hidden columns included, and
            // ChangeColumnPos reorders the TableLook to match, keeping display position equal to
            // TableLook index.
            List<string> newOrder = new List<string>();
            // Get the new order according to the currently displayed columns.
            DataGridViewColumn col = FirstColumn();
            while (null != col)
            {
                newOrder.Add(col.DataPropertyName);
                col = NextColumn(col);
            }
            // Call this.tableLook.ChangeColumnPos() to 
            // update the datastore according the new order.
            this._refineData.TableLook.ChangeColumnPos(newOrder);
        }

        /// <summary>
        /// The event handle for "ColumnDisplayIndexChanged" event of 
        /// dataGridView. Update  this._refineData.TableLook to maintain 
        /// the data synchronized. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_ColumnDisplayIndexChanged(
            Object sender,
            DataGridViewColumnEventArgs e)
        {
            // Moves made by code (binding, RefreshGrid, column removal) set the flag and are
            // ignored here.
            if (m_bDisableIdxChangedEvent == true)
            {
                return;
            }
            // Compares the position of the column named in the event with the position recorded at
            // mouse down; when they differ, the whole grid order is written back. Example: a
            // column pressed at 2 and dropped at 0 gives 2 against 0, so the TableLook is
            // reordered.
            int oldAbsoluteIdx = colAbsoluteIdxWhenMouseDown;
            int displayIdx = GetColumnAbsoluteIdx(e.Column);
            if (oldAbsoluteIdx != displayIdx)
            {
                UpdateTableLookColumnPos();
            }            
        }

        /// <summary>
        /// The event handle for "clicking" event of menuItem for 
        /// renaming the column display name.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void renameColumnMenuItem_Click(Object sender, EventArgs e)
        {
            // Starts an in-place rename: a multiline text box is laid over the pressed column's
            // header. Return or loss of focus commits, Escape cancels, both through
            // ColHeaderEdit_LostFocus.
            m_bCancelEdit = false;
            DataGridViewColumn col = dataGridView.Columns[columnIndexWhenMouseDown];
            DataGridViewHeaderCell cell = col.HeaderCell;
            // A rename still open on another header is finished first.
            if (null != m_ColHeaderEdit)
            {
                ColHeaderEdit_LostFocus(null, null);
            }
            m_ColHeaderEdit = new TextBox();
            m_ColHeaderEdit.Multiline = true;
            m_ColHeaderEdit.LostFocus += new EventHandler(this.ColHeaderEdit_LostFocus);
            m_ColHeaderEdit.KeyDown += new KeyEventHandler(this.ColHeaderEdit_KeyDown);
            this.Controls.Add(m_ColHeaderEdit);
            m_ColHeaderEdit.Text = (string)col.HeaderCell.Value;
            m_ColHeaderEdit.Focus();
            // The header cell rectangle (row -1) is in grid coordinates and goes through screen
            // coordinates into this panel's, since the text box is a child of the panel, not of
            // the grid.
            Rectangle rectangle = dataGridView.GetCellDisplayRectangle(col.Index, cell.RowIndex, false);

            rectangle = this.RectangleToClient(dataGridView.RectangleToScreen(rectangle));
            m_ColHeaderEdit.Bounds = rectangle;
            // Brought to the front so it draws above the grid.
            m_ColHeaderEdit.BringToFront();
            m_EditingCol = col;
        }

        /// <summary>
        /// Also called from ProcessDialogKey with a null sender, so it reads only KeyData.
        /// </summary>
        private void ColHeaderEdit_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyData == System.Windows.Forms.Keys.Return)
            {
                ColHeaderEdit_LostFocus(null, null);
                return;
            }
            if (e.KeyData == System.Windows.Forms.Keys.Escape)
            {
                m_bCancelEdit = true;
                ColHeaderEdit_LostFocus(null, null);
            }
        }

        /// <summary>
        /// While a rename is open, Return and Escape go to the rename handler and are reported as
        /// handled, so base dialog key processing does not act on them. Other keys, and all keys
        /// outside a rename, go to the base class.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (null != m_ColHeaderEdit)
            {
                if (keyData == System.Windows.Forms.Keys.Return || keyData == System.Windows.Forms.Keys.Escape)
                {
                    KeyEventArgs e = new KeyEventArgs(keyData);
                    this.ColHeaderEdit_KeyDown(null, e);
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Commits or drops the header rename. The trimmed text must be non-empty, free of invalid
        /// characters, not the SelectColumn text and unique among headers; on failure it reports,
        /// puts focus back and keeps the edit open. On success the name goes to the grid, the
        /// TableLook and the property map.
        /// </summary>
        private void ColHeaderEdit_LostFocus(Object sender, EventArgs e)
        {
            if (this.m_bEditLostFocusRecursive)
                return;

            // contextMenuStrip_Opening calls this with no edit open, which returns here.
            if (null == m_ColHeaderEdit || null == m_EditingCol)
                return;

            // Trimmed text is compared with the old header, so a change only in leading or
            // trailing spaces counts as no change.
            m_ColHeaderEdit.Text = m_ColHeaderEdit.Text.Trim();
            DataGridViewColumn col = m_EditingCol;
            string strOldHeaderValue = col.HeaderCell.Value as string;
            // On cancel or unchanged text the checks are skipped and the text box is only removed
            // below.
            if (false == m_bCancelEdit && m_ColHeaderEdit.Text != strOldHeaderValue)
            {
                string headerValue = strOldHeaderValue = m_ColHeaderEdit.Text;

                // An empty name shows an error, puts focus back in the text box and returns with
                // the edit still open; the recursion flag is held while the dialog has focus.
                if (null == headerValue || String.Empty == headerValue)
                {
                    this.m_bEditLostFocusRecursive = true;
                    AcadTaskDialogs.ShowInvalidNameEmptyNameTD(LocalResources.GetString("InvalidDisplayTDName"), LocalResources.GetString("InvalidTDName"), Application.MainWindow.Handle);
                    this.m_bEditLostFocusRecursive = false;

                    m_ColHeaderEdit.Focus();
                    return;
                }

                // check valid of unsupported charactor
                char[] strInvalidChar = DxReport.GetInvalidCharsForDispName();
                // Any character from DxReport.GetInvalidCharsForDispName rejects the name in the
                // same way, keeping the edit open.
                int nExistInvalidChar = headerValue.IndexOfAny(strInvalidChar);
                if (nExistInvalidChar != -1)
                {
                    this.m_bEditLostFocusRecursive = true;
                    AcadTaskDialogs.ShowInvalidNameUnsupportedCharactersTD(LocalResources.GetString("InvalidDisplayTDName"), LocalResources.GetString("InvalidTDName"), Application.MainWindow.Handle);
                    this.m_bEditLostFocusRecursive = false;

                    m_ColHeaderEdit.Focus();
                    return;
                }

                // isEqual is false when the text equals the localized SelectColumn string,
                // ignoring case; such a name is rejected on the first loop pass as a duplicate,
                // reported with that column's header.
                bool isEqual = !(0 == String.Compare(LocalResources.GetString("SelectColumn"), m_ColHeaderEdit.Text, true));
                // check unique
                foreach (DataGridViewColumn col2 in dataGridView.Columns)
                {
                    strOldHeaderValue = col2.HeaderCell.Value as string;
                    // Duplicates are checked against every other column, hidden ones included,
                    // ignoring case: renaming to width while another header reads Width is
                    // refused.
                    if ((col != col2 && 0 == String.Compare(m_ColHeaderEdit.Text, strOldHeaderValue, true)) || !isEqual)
                    {
                        this.m_bEditLostFocusRecursive = true;
                        AcadTaskDialogs.ShowDuplicateNameErrorTD(LocalResources.GetString("InvalidDisplayTDName"), strOldHeaderValue, Application.MainWindow.Handle);
                        this.m_bEditLostFocusRecursive = false;
                        m_ColHeaderEdit.Focus();
                        return;
                    }
                }
                // The grid header, the TableLook column and the property panel's display map all
                // get the new name, so the map holds the same name that UpdateDxReport receives in
                // DoDataExchange.
                col.HeaderCell.Value = m_ColHeaderEdit.Text;

                int nAbsoluteIdx = GetColumnAbsoluteIdx(col);

                _refineData.TableLook[nAbsoluteIdx].DisplayName = m_ColHeaderEdit.Text;

                // The property map is keyed by the raw table column name, obtained from the
                // column's GlobalName.
                string strRawTableColName = _refineData.TableLook.GetRawTableColNameFromGlobalName(_refineData.TableLook[nAbsoluteIdx].GlobalName);

                wizardManager.DataExtractionManager.WizardData.PropertyPanelData.PropertyDisplayPair[strRawTableColName]
                        = m_ColHeaderEdit.Text;
            }
            if (null != m_ColHeaderEdit)
            {
                // Disposing moves focus, which may raise LostFocus again, so the recursion flag is
                // held around it; the field is cleared afterwards so a later call finds no edit.
                this.m_bEditLostFocusRecursive = true;
                m_ColHeaderEdit.Dispose();
                this.m_bEditLostFocusRecursive = false;
                m_ColHeaderEdit = null;
            }

            // A cancel applies to this one edit only.
            m_bCancelEdit = false; 
        }

        /// <summary>
        /// The event handle for "CellFormatting" event of dataGridView.
        /// Format the item according different data type of the column.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellFormatting(
            Object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            // Header cells and other negative indices carry no data to format.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }
            // Each cell finds its TableLook column through the display position, so format and
            // formula state follow a column wherever it is dragged.
            int nColIdx = GetColumnAbsoluteIdx(dataGridView.Columns[e.ColumnIndex]);

            FormatInfo formatInfo = this._refineData.TableLook[nColIdx].FormatInfo;

            if (this._refineData.TableLook.IsFormulaCol(nColIdx) == true)
            {
                // A null or DBNull in a formula column shows the FailEvaluate text and tooltip,
                // except in the subtotal row of a column with no footer, which is left as is.
                // Example: with the subtotal row at 9 and no footer on the column, row 9 stays
                // empty while a null in row 3 shows the failure text.
                if (e.Value == null || e.Value.GetType() == typeof(DBNull))
                {
                    if (this._refineData.TableLook[nColIdx].SubTotalMode != DxSubTotalMode.None ||
                        this._refineData.TableLook.HasSubTotalRow == false ||
                        this._refineData.TableLook.SubTotalRowIndex != e.RowIndex)
                    {
                        e.Value = LocalResources.GetString("FailEvaluate");
                        this.dataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = LocalResources.GetString("FailEvaluateToolTip");
                    }
                }
            }
            //apply the format
            if (formatInfo.Format != null && 
                formatInfo.Format != "" &&
                e.Value != null &&
                e.Value.GetType() != typeof(DBNull))
            {
                try
                {
                    // A value that ApplyFormat cannot handle raises an exception that is caught,
                    // and the value is shown unformatted.
                    e.Value = DxReport.ApplyFormat(e.Value, formatInfo);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of menuItem for
        /// linking external data.  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkButton_Click(Object sender, EventArgs e)
        {
            // The dialog starts from the TableLook's current link settings.
            ExternalLinkDialog dialog = new ExternalLinkDialog(this._refineData.TableLook);

            if (Application.ShowModalDialog(this.ParentForm, dialog, false) == DialogResult.OK)
            {
                // A null MergeSetting after OK removes the link; otherwise the new merge replaces
                // any earlier one.
                if (dialog.MergeSetting != null)
                {
                    this._refineData.TableLook.MergeTableRemovePrevious(dialog.MergeSetting);
                }
                else
                {
                    this._refineData.TableLook.RemovePreviousLink();
                }
                // The grid is bound again, as on Back and Next, so that it has a column for each
                // linked column.
                this.dataGridView.DataSource = null;
                DoDataExchange(false);
                // Headers are reset from the TableLook, and the external icon is added to linked
                // columns and removed from all others.
                this.UpdateLinkColsDisplay();
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of menuItem for showing
        /// the count columns.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void showCountMenuItem_Click(Object sender, EventArgs e)
        {
            // The menu item toggles itself; setting the check box to match also raises
            // showCountCheckBox_CheckedChanged when its value changes, which applies the same
            // visibility.
            this.showCountMenuItem.Checked = !this.showCountMenuItem.Checked;

            this.showCountCheckBox.Checked = this.showCountMenuItem.Checked;

            this.ShowHideCountColumn();
        }

        /// <summary>
        /// The event handle for "clicking" event of menuItem for 
        /// different sub total options. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FooterToolStripMenuItem_Click(Object sender, EventArgs e)
        {            
            DxSubTotalMode subTotalMode;
            
            // Determine the different sub total functions
            if (sender == this.sumToolStripMenuItem)
            {
                subTotalMode = DxSubTotalMode.Sum;
            }
            else if (sender == this.maxToolStripMenuItem)
            {
                subTotalMode = DxSubTotalMode.Max;
            }
            else if (sender == this.minToolStripMenuItem)
            {
                subTotalMode = DxSubTotalMode.Min;
            }
            else if (sender == this.averageToolStripMenuItem)
            {
                subTotalMode = DxSubTotalMode.Average;
            }
            else
            {
                // Any other sender leaves the footer unchanged.
                return;
            }

            int globalIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);

            // The footer is recorded in the TableLook, and Refresh repaints the grid from the
            // view.
            _refineData.TableLook.AddFooter(globalIdx, subTotalMode);
            dataGridView.Refresh();
            
        }

        /// <summary>
        /// The event handle for "clicking" event of the menu item of
        /// removing footer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void removeFooterMenuItem_Click(Object sender, EventArgs e)
        {
            int globalIndex = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);
            _refineData.TableLook.RemoveFooter(globalIndex);
            dataGridView.Refresh();
        }

        /// <summary>
        /// The event handle for "clicking" event of reset filter menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetFilterMenuItem_Click(Object sender, EventArgs e)
        {
            int globalIndex = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);
            // The filter is removed from the TableLook even when the header has no image cell; the
            // icon is removed only from a TextAndMultiImageHeaderCell.
            _refineData.TableLook.RemoveFilter(globalIndex);
            if (dataGridView.Columns[columnIndexWhenMouseDown].HeaderCell.GetType() != typeof(TextAndMultiImageHeaderCell))
            {
                return;
            }
            TextAndMultiImageHeaderCell cell = (TextAndMultiImageHeaderCell)dataGridView.Columns[columnIndexWhenMouseDown].HeaderCell;
            cell.RemoveImage(m_strImageNameFilter);
            dataGridView.Refresh();
        }

        /// <summary>
        /// The even handle for "clicking" event of  the "all filter" menu item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void resetAllFilterMenuItem_Click(Object sender, EventArgs e)
        {
            // All filters are cleared in the TableLook, then the filter icon is removed from every
            // multi-image header; formula and external icons stay.
            this._refineData.TableLook.ResetAllFilters();

            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                if (column.HeaderCell.GetType() == typeof(TextAndMultiImageHeaderCell))
                {
                    TextAndMultiImageHeaderCell cell = (TextAndMultiImageHeaderCell)column.HeaderCell;
                    cell.RemoveImage(m_strImageNameFilter);
                }
            }
            dataGridView.Refresh();
        }

        /// <summary>
        /// The event handle for "clicking" event of ColumnHeader.
        /// Sort the whole table based on the column clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_ColumnHeaderMouseClick(
            Object sender,
            DataGridViewCellMouseEventArgs e)
        {
            // Mono raises this for any button: only a left click sorts.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The column comes from the mouse-down record that dataGridView_MouseDown sets for
            // header presses, not from e. Its current sort glyph is mirrored into the TableLook
            // sort string; with no glyph, nothing changes.
            DataGridViewColumn col = dataGridView.Columns[columnIndexWhenMouseDown];

            if (col.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Ascending)
            {
                this.sortAscendingMenuItem_Click(null, null);
            }
            else if (col.HeaderCell.SortGlyphDirection == System.Windows.Forms.SortOrder.Descending)
            {
                this.sortDescendingMenuItem_Click(null, null);
            }
        }

        private void sortDescendingMenuItem_Click(Object sender, EventArgs e)
        {
            DataGridViewColumn col = dataGridView.Columns[columnIndexWhenMouseDown];
            // UpdateSortString takes the bound column name and a flag: false here for descending,
            // true in sortAscendingMenuItem_Click for ascending.
            this._refineData.TableLook.UpdateSortString(col.DataPropertyName, false);
        }

        private void sortAscendingMenuItem_Click(Object sender, EventArgs e)
        {
            DataGridViewColumn col = dataGridView.Columns[columnIndexWhenMouseDown];
            this._refineData.TableLook.UpdateSortString(col.DataPropertyName, true);
        }

        /// <summary>
        /// The event handle for "clicking" event of the copy menu item.
        /// Copy the whole table into clip board in tab separated format. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void copyMenuItem_Click(Object sender, EventArgs e)
        {
            // The copy is built from CreateAcDbTable's DataTable rather than the grid, with column
            // Captions as the first line.
            DataTable dtb = this._refineData.TableLook.CreateAcDbTable();
            if (dtb == null)
            {
                return;
            }
            StringBuilder strContent = new StringBuilder();
            int count = 0;
            foreach (DataColumn col in dtb.Columns)
            {
                strContent.Append(col.Caption);
                // Tabs go between fields only, none after the last: captions A, B, C give A, tab,
                // B, tab, C and then a CRLF line end.
                if (++count < dtb.Columns.Count)
                {
                    strContent.Append("\t");
                }
            }
            strContent.Append("\r\n");

            foreach (DataRow row in dtb.Rows)
            {
                count = 0;
                foreach (object obj in row.ItemArray)
                {
                    // Each value is written with ToString, so DBNull becomes an empty field; rows
                    // use the same tab and CRLF layout as the header line.
                    strContent.AppendFormat("{0}{1}", obj.ToString(), ++count < row.ItemArray.Length ? "\t" : "");
                }
                strContent.Append("\r\n");
            }

            // Set the content to the clip board.
            Clipboard.SetDataObject(strContent.ToString(), true);

        }

        /// <summary>
        /// The event handler for "CellValidating" event of dataGridView.
        /// Disable the validating event when editing the footer cell. 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellValidating(
            Object sender,
            DataGridViewCellValidatingEventArgs e)
        {
            // When the TableLook has a subtotal row it is the grid's last row, and validation of a
            // cell there is cancelled.
            if (this._refineData.TableLook.HasSubTotalRow == true &&
                this.rowIndexForDisableFooter == this.dataGridView.Rows.Count - 1)
            {
                e.Cancel = true;
            }
        }

        private void dataGridView_CellEnter(
            Object sender,
            DataGridViewCellEventArgs e)
        {
            // Tracks the current cell so dataGridView_CellValidating can tell whether it is on the
            // footer row.
            rowIndexForDisableFooter = e.RowIndex;
            columnIndexForDisableFooter = e.ColumnIndex;
        }

        private void dataGridView_KeyDown(Object sender, KeyEventArgs e)
        {
            // Tab from the last column of the row above the footer moves the tracked cell to the
            // footer row's first column. Example: 10 rows, tracked cell in row 8 and the last
            // column; Tab sets the tracked row to 9, the footer row.
            if (rowIndexForDisableFooter == dataGridView.Rows.Count - 2 &&
                columnIndexForDisableFooter == dataGridView.Columns.Count - 1 &&
                e.KeyData == System.Windows.Forms.Keys.Tab)
            {
                rowIndexForDisableFooter++;
                columnIndexForDisableFooter = 0;
            }
        }

        private void groupCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            if (this.groupCheckBox.Checked)
            {
                // Identical rows are merged in the TableLook; clearing the box splits them again.
                // The Combine menu is enabled only while this box is checked.
                this._refineData.TableLook.AggregateIdenticalRows();
            }
            else
            {
                this._refineData.TableLook.UnAggregateIdenticalRows();
            }
        }

        /// <summary>
        /// The event handle for "clicking" event of the menu item of
        /// setting the datatype of the column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void setDataFormatMenuItem_Click(Object sender, EventArgs e)
        {
            int globalIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);

            // The dialog starts from the column's current data type and format; the unit type
            // passed in is Unitless every time.
            AcDbDataType dataType = _refineData.TableLook[globalIdx].FormatInfo.DataType;
            UnitType unitType = UnitType.Unitless;
            AcDbDataType newDataType;
            UnitType newUnitType;
            string defaultFormat = _refineData.TableLook[globalIdx].FormatInfo.Format;
            string outFormat = "";

            // Popup the dialog
            DialogResult answer = Utils.InvokeDataTypeDialog(dataType,
                                             unitType,
                                             defaultFormat,
                                             null,
                                             0,
                                             Form.ActiveForm,
                                             LocalResources.GetString("SetCellFormat"),
                                             "TableCellFormatDialog",
                                             out newDataType,
                                             out newUnitType,
                                             out outFormat);
            if (answer == DialogResult.OK)
            {
                // Get the new import parameters from the dialog
                FormatInfo formatInfo;
                // FormatInfo is a value type here (its fields are set without new), so the
                // assignment to the TableLook column below stores a copy.
                formatInfo.DataType = newDataType;
                formatInfo.UnitType = newUnitType;
                formatInfo.Format = outFormat;

                // If the data type is same as the raw data type, make the unit type 
                // in raw data take effect. 
                if (formatInfo.DataType == _refineData.TableLook[globalIdx].OriginalFormatInfo.DataType)
                {
                    formatInfo.UnitType = _refineData.TableLook[globalIdx].OriginalFormatInfo.UnitType;
                }

                // Set the import parameters in TableLook, and resort.
                _refineData.TableLook[globalIdx].FormatInfo = formatInfo;
                _refineData.TableLook.ReportView.Resort();

                // Refresh dataGridView to show the new sorted data.
                dataGridView.Refresh();
            }
        }


        private void showNameCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            // The menu item is set first because ShowHideNameColumn reads its check, not the
            // box's.
            this.showNameMenuItem.Checked = this.showNameCheckBox.Checked;

            this.ShowHideNameColumn();
        }

        private void showNameMenuItem_Click(Object sender, EventArgs e)
        {
            // Setting the box raises showNameCheckBox_CheckedChanged when its value changes, so
            // ShowHideNameColumn may run twice with the same state.
            this.showNameMenuItem.Checked = !this.showNameMenuItem.Checked;

            this.showNameCheckBox.Checked = this.showNameMenuItem.Checked;

            this.ShowHideNameColumn();
        }

        private void showCountCheckBox_CheckedChanged(Object sender, EventArgs e)
        {
            // Same order as showNameCheckBox_CheckedChanged: ShowHideCountColumn reads the menu
            // item's check.
            this.showCountMenuItem.Checked = this.showCountCheckBox.Checked;

            this.ShowHideCountColumn();
        }

        /// <summary>
        /// The event handle for "clicking" event of the menu item of editing formula column.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editFormulaColumnToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            int globalIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndexWhenMouseDown]);
            // The edit item is enabled only for formula columns, so any other column throws here.
            if ((_refineData.TableLook[globalIdx].Flags & DxFlag.Formula) == 0)
            {
                throw new InvalidOperationException();
            }

            // The dialog opens with the column's current name and displayed formula; on Yes,
            // EditFormulaCol stores the new name, equation and displayed equation, and RefreshGrid
            // updates headers and icons.
            DxColumn2 col = _refineData.TableLook[globalIdx] as DxColumn2;
            InsertFormulaDialog insertFormulaDialog;
            insertFormulaDialog = new InsertFormulaDialog(_refineData.TableLook, 
                dataGridView, 
                columnIndexWhenMouseDown,
                col.DisplayName,
                col.DisplayedFormula);
            if (Application.ShowModalDialog(this.ParentForm, insertFormulaDialog, false) == DialogResult.Yes)
            {
                this._refineData.TableLook.EditFormulaCol(globalIdx, insertFormulaDialog.NewColumnName,
                    insertFormulaDialog.Equation, insertFormulaDialog.DisplayedEquation);
                RefreshGrid();
            }
        }

        /// <summary>
        /// Moves the check between the two combine items and writes the chosen mode to the pressed
        /// column; any other item throws. Both items flip together, so with Sep checked, choosing
        /// Sum clears Sep and checks Sum. Choosing the item already checked changes nothing.
        /// </summary>
        private void CheckMenuItem(ToolStripMenuItem item)
        {
            DxCombineMode type;
            // Determine the combine mode
            if (item == toolStripCombineSep)
            {
                type = DxCombineMode.Sep;
            }
            else if (item == this.toolStripCombineSum)
            {
                type = DxCombineMode.Sum;
            }
            else
            {
                throw new InvalidOperationException();
            }

            if (!item.Checked)
            {
                toolStripCombineSep.Checked = !toolStripCombineSep.Checked;
                toolStripCombineSum.Checked = !toolStripCombineSum.Checked;
                string strColName = dataGridView.Columns[columnIndexWhenMouseDown].DataPropertyName;
                // Here the TableLook column is found by bound name rather than display position;
                // both give the same column while display order matches TableLook order.
                int nColIndex = this._refineData.TableLook.IndexOf(strColName);
                this._refineData.TableLook[nColIndex].CombineMode = type;
            }
        }

        private void toolStripCombineSep_Click(object sender, EventArgs e)
        {
            CheckMenuItem(toolStripCombineSep);
        }

        private void toolStripCombineSum_Click(object sender, EventArgs e)
        {
            CheckMenuItem(toolStripCombineSum);
        }

        /// <summary>
        /// The property of EnableNavigateNext.
        /// It decides whether the next button is available.
        /// </summary>
        public override bool EnableNavigateNext
        {
            get 
            {
                // Next is never blocked on this panel.
                return true; 
            }
        }

        #region Action functions

        private void InsertFormulaColumn(int columnIndex, string colName, string equation, string displayedEquation)
        {
            // Auto generation is off while this column is added by hand and is turned back on
            // before returning.
            SetAutoGenerateCols(false);
            DataGridViewTextBoxColumn newCol = new TextAndImageColumn();
            newCol.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            newCol.Name = colName;
            int nColAbsoluteIdx = GetColumnAbsoluteIdx(dataGridView.Columns[columnIndex]); 
            // The formula goes into the TableLook right after the pressed column: pressed at
            // position 2, it lands at index 3, and the GlobalName the TableLook gives it becomes
            // the grid column's DataPropertyName.
            this._refineData.TableLook.InsertFormulaCol(nColAbsoluteIdx + 1, colName, equation, displayedEquation);

            // Set the dataPropertyName of new column according to the globalName got from tableLook
            string globalColName = this._refineData.TableLook[nColAbsoluteIdx + 1].GlobalName;
            newCol.DataPropertyName = globalColName;

            // Inserted at the pressed column's display position plus one; the caller's RefreshGrid
            // then sets every DisplayIndex from the TableLook.
            dataGridView.Columns.Insert(dataGridView.Columns[columnIndex].DisplayIndex + 1, newCol);
            // The multi-image header is set after insertion, and AddImageForCol then adds the
            // formula icon and the header text.
            newCol.HeaderCell = new TextAndMultiImageHeaderCell();
            AddImageForCol(newCol, m_strImageNameFormula, colName);

            SetAutoGenerateCols(true);
        }

        /// <summary>
        /// This function get absolute index of the column in dataGridView.
        /// (not sorted)
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        private int GetColumnAbsoluteIdx(DataGridViewColumn col)
        {
            // Counts the column's position in display order, hidden columns included, which
            // matches its TableLook index; -1 if the column is not in the grid. Example: display
            // order A, B (hidden), C gives C the index 2.
            DataGridViewColumn tmpCol = FirstColumn();

            int idx = 0;
            while (tmpCol != null && tmpCol != col)
            {
                ++idx;
                tmpCol = NextColumn(tmpCol);
            }

            if (tmpCol == null) // Not found
            {
                idx = -1;
            }
            return idx;
        }

        // The grid's columns in display order, hidden ones too.
        private DataGridViewColumn FirstColumn()
        {
            // Hidden columns are included, so positions count every column; NextColumn sorts the
            // same way.
            return dataGridView.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).FirstOrDefault();
        }

        private DataGridViewColumn NextColumn(DataGridViewColumn col)
        {
            // Each call sorts all columns again and returns the one after col, or null after the
            // last.
            return dataGridView.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).SkipWhile(c => c != col).Skip(1).FirstOrDefault();
        }

        /// <summary>
        /// Looping through all columns, update the header text from the
        /// table look, mark the link columns with the external image and
        /// remove that image from the other columns.
        /// </summary>
        private void UpdateLinkColsDisplay()
        {
            // Walks the grid in display order while i counts TableLook columns, so grid position i
            // must match TableLook index i; the assert checks that the bound names agree.
            DataGridViewColumn gridCol = FirstColumn();
            int i = 0;
            while (gridCol != null)
            {
                IDxColumn2 col = this._refineData.TableLook[i];
                DebugUtil.Assert(gridCol.DataPropertyName == col.GlobalName);

                gridCol.HeaderText = col.DisplayName;
                if (this._refineData.TableLook.IsExternalCol(i))
                {
                    object val = gridCol.HeaderCell.Value;
                    // The header cell's current value becomes the text shown beside the external
                    // icon.
                    AddImageForCol(gridCol, m_strImageNameExternal, val.ToString());
                }
                else if (gridCol.HeaderCell.GetType() == typeof(TextAndMultiImageHeaderCell))
                {
                    TextAndMultiImageHeaderCell cell = (TextAndMultiImageHeaderCell)gridCol.HeaderCell;
                    cell.RemoveImage(m_strImageNameExternal);
                }

                gridCol = NextColumn(gridCol);
                ++i;
            }
        }

        /// <summary>
        /// This function shows/hides count column according the current
        /// TableLook configuration.
        /// </summary>
        private void ShowHideCountColumn()
        {
            // A negative index means the TableLook has no count column, and nothing changes.
            int countCol = this._refineData.TableLook.GetCountColIndex();
            if (countCol < 0)
                return;
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                // The grid column is matched by bound name, ignoring case; its visibility and the
                // TableLook's hide state both follow the menu item's check.
                if (String.Compare(col.DataPropertyName, this._refineData.TableLook[countCol].GlobalName, true) == 0)
                {
                    col.Visible = this.showCountMenuItem.Checked;
                    if (!col.Visible)
                    {
                        this._refineData.TableLook.HideColumn(countCol);
                    }
                    else
                    {
                        this._refineData.TableLook.ShowColumn(countCol);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// This function shows/hides Name column according the current
        /// TableLook configuration.
        /// </summary>
        private void ShowHideNameColumn()
        {
            // Same steps as ShowHideCountColumn, for the object name column.
            int nameCol = this._refineData.TableLook.GetNameColIndex();
            if (nameCol < 0)
                return;
            foreach (DataGridViewColumn col in dataGridView.Columns)
            {
                if (String.Compare(col.DataPropertyName, this._refineData.TableLook[nameCol].GlobalName, true) == 0)
                {
                    col.Visible = this.showNameMenuItem.Checked;
                    if (!col.Visible)
                    {
                        this._refineData.TableLook.HideColumn(nameCol);
                    }
                    else
                    {
                        this._refineData.TableLook.ShowColumn(nameCol);
                    }

                    break;
                }
            }
        }

        #endregion

        #region  The public instance method of the RefineDataPanel class

        /// <summary>
        /// The public instance method of RefineDataPanel class.
        /// </summary>
        /// <returns></returns>
        public override bool TryNext()
        {
            // refresh ready to export database
            _refineData.AcDbTable = this._refineData.TableLook.CreateAcDbTable();
            // The DataTable is stored in RefinePanelData before the grid is unbound; InitPanel or
            // BackPanel binds it again if the user returns.
            this.bindingSource.DataSource = null;
            this.dataGridView.DataSource = null;
            return true;
        }

        /// <summary>
        /// The public instance method of RefineDataPanel class.
        /// </summary>
        /// <returns></returns>
        public override bool TryPrevious()
        {
            // Unbinding means DoDataExchange generates the columns afresh when the panel is shown
            // again.
            this.bindingSource.DataSource = null;
            this.dataGridView.DataSource = null;
            return true;
        }
        #endregion

        /// <summary>
        /// The private instance method of RefineDataPanel class.
        /// </summary>
        /// <returns></returns>
        private void SetAutoGenerateCols(bool bGer)
        {
           dataGridView.AutoGenerateColumns = bGer;
        }

        /// <summary>
        /// The public instance method of RefineDataPanel class.
        /// </summary>
        /// <returns></returns>
        public override void InitPanel()
        {
            // Binds and aligns the grid, then marks the refine data as unchanged.
            DoDataExchange(false);
            this._refineData.Dirty = false;
        }

        /// <summary>
        /// The public instance method of RefineDataPanel class.
        /// </summary>
        /// <returns></returns>
        public override void BackPanel()
        {
            // Coming back from a later panel, the grid is bound again with the current object and
            // property display names passed to UpdateDxReport.
            DoDataExchange(false);
        }
        
        private void AddImageForCol(DataGridViewColumn col, string strImageName, string strDisp)
        {
            // A plain header cell is replaced by a TextAndMultiImageHeaderCell once; later calls
            // add more icons to the same cell, keyed by image name. The text is set each time, as
            // a newly created header cell has none.
            Image embedIcon = m_NameToImage[strImageName] as Image;
            DebugUtil.Assert(null != embedIcon);

            if (col.HeaderCell.GetType() != typeof(TextAndMultiImageHeaderCell))
            {
                TextAndMultiImageHeaderCell textAndImageHeaderCell
                      = new TextAndMultiImageHeaderCell();
                col.HeaderCell = textAndImageHeaderCell;
            }
            
            TextAndMultiImageHeaderCell cell = (TextAndMultiImageHeaderCell)col.HeaderCell;
            DebugUtil.Assert(null != cell);

            cell.AddImage(strImageName, embedIcon);
            cell.Value = strDisp;
        }
    
        private void RefreshGrid()
        {
            // Does nothing until raw report data exists. Each grid column takes its header,
            // display position and icons from the TableLook, and columns flagged Hide or
            // FormulaError are hidden; the others keep their current visibility.
            if (_refineData != null && this._refineData.TableLook != null && 
                this._refineData.TableLook.RawReportData != null)
            {
                // Setting DisplayIndex below raises ColumnDisplayIndexChanged, which must not
                // write a half-updated order back to the TableLook.
                this.m_bDisableIdxChangedEvent = true;
                foreach (DataGridViewColumn col in dataGridView.Columns)
                {
                    // Example: a column whose bound name sits at TableLook index 4 gets
                    // DisplayIndex 4, so display position again equals TableLook index.
                    int globalColIdx = this._refineData.TableLook.IndexOf(col.DataPropertyName);
                    col.HeaderText = this._refineData.TableLook[globalColIdx].DisplayName;

                    // Set the display index the same as global index in TableLook
                    col.DisplayIndex = globalColIdx;
                
                    if (((this._refineData.TableLook[globalColIdx].Flags & DxFlag.Hide) != 0)
                        || ((this._refineData.TableLook[globalColIdx].Flags & DxFlag.FormulaError) != 0))
                    {
                        col.Visible = false;
                    }
                    // if the column has formula, show image;
                    if ((this._refineData.TableLook[globalColIdx].Flags & DxFlag.Formula) != 0)
                    {
                        AddImageForCol(col, m_strImageNameFormula, this._refineData.TableLook[globalColIdx].DisplayName);
                    }


                    if (this._refineData.TableLook.IsExternalCol(globalColIdx))
                    {
                        AddImageForCol(col, m_strImageNameExternal, this._refineData.TableLook[globalColIdx].DisplayName);
                    }

                    string filter = this._refineData.TableLook[globalColIdx].Filter;
                    if (filter.Length > 0)
                    {
                        AddImageForCol(col, m_strImageNameFilter, this._refineData.TableLook[globalColIdx].DisplayName);
                    }
                }
                

                // Count column visibility is then reapplied from the menu item's check.
                this.m_bDisableIdxChangedEvent = false;

                // Show/hide Count column
                ShowHideCountColumn();
            }
        }

        /// <summary>
        /// The private instance method of RefineDataPanel class.
        /// </summary>
        /// <returns></returns>
        private void DoDataExchange(bool bSave)
        {
            // While the TableLook has no raw report data, nothing is bound and the check boxes and
            // grid are left as they are.
            if (this._refineData.TableLook.RawReportData != null)
            {
                // Update the displaying names in DxReport
                this._refineData.TableLook.UpdateDxReport(this.wizardManager.DataExtractionManager.WizardData
                                                            .ObjectPanelData.ObjectDisplayNamePair,
                                                            this.wizardManager.DataExtractionManager.WizardData
                                                            .PropertyPanelData.PropertyDisplayPair);

                this.SetAutoGenerateCols(true);
                this.bindingSource.DataSource = this._refineData.TableLook.ReportView;
                this.m_bDisableIdxChangedEvent = true;
                // The grid binds to the report view itself, the binding source's DataSource, and
                // generates its columns; the flag keeps the generated display indices from
                // reordering the TableLook.
                dataGridView.DataSource = this.bindingSource.DataSource;
                this.m_bDisableIdxChangedEvent = false;


                // Ckeck the state of showCountCheckBox according the visibility of 
                // "count" column. 
                showCountCheckBox.Checked = 
                this._refineData.TableLook.IsColumnVisible("AcDxCount");

            // Both check boxes follow the TableLook; setting them can raise their CheckedChanged
            // handlers, which apply the same visibility to the grid.
            showNameCheckBox.Checked =
                this._refineData.TableLook.IsColumnVisible("AcDxObjectTypeName");

            // Headers, order and icons are applied to the freshly generated columns.
            RefreshGrid();
        }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components, including the context menu and image list, are disposed only on
            // an explicit Dispose call.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RefineDataPanel));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.sortOptionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.renameColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideColumnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHiddenMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.showAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setDataFormatMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.editFormulaColumnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFormulaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCombine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCombineSep = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripCombineSum = new System.Windows.Forms.ToolStripMenuItem();
            this.showCountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.InsertFooterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sumToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.maxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.averageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeFooterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.resetAllFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.sortButton = new System.Windows.Forms.Button();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupCheckBox = new System.Windows.Forms.CheckBox();
            this.linkButton = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.showCountCheckBox = new System.Windows.Forms.CheckBox();
            this.showNameCheckBox = new System.Windows.Forms.CheckBox();
            this.sortDescendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortAscendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertFormulaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterOptionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previewButton = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sortDescendingMenuItem,
            this.sortAscendingMenuItem,
            this.sortOptionMenuItem,
            this.toolStripSeparator6,
            this.renameColumnMenuItem,
            this.hideColumnMenuItem,
            this.showHiddenMenuItem,
            this.setDataFormatMenuItem,
            this.toolStripSeparator4,
            this.insertFormulaMenuItem,
            this.editFormulaColumnToolStripMenuItem,
            this.removeFormulaMenuItem,
            this.toolStripSeparator7,
            this.toolStripMenuItemCombine,
            this.showCountMenuItem,
            this.showNameMenuItem,
            this.toolStripSeparator3,
            this.InsertFooterMenuItem,
            this.removeFooterMenuItem,
            this.toolStripSeparator2,
            this.filterOptionsMenuItem,
            this.resetFilterMenuItem,
            this.resetAllFilterMenuItem,
            this.toolStripSeparator5,
            this.copyMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Opening);
            // 
            // sortOptionMenuItem
            // 
            this.sortOptionMenuItem.Name = "sortOptionMenuItem";
            resources.ApplyResources(this.sortOptionMenuItem, "sortOptionMenuItem");
            this.sortOptionMenuItem.Click += new System.EventHandler(this.sortOptionMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // renameColumnMenuItem
            // 
            this.renameColumnMenuItem.Name = "renameColumnMenuItem";
            resources.ApplyResources(this.renameColumnMenuItem, "renameColumnMenuItem");
            this.renameColumnMenuItem.Click += new System.EventHandler(this.renameColumnMenuItem_Click);
            // 
            // hideColumnMenuItem
            // 
            this.hideColumnMenuItem.Name = "hideColumnMenuItem";
            resources.ApplyResources(this.hideColumnMenuItem, "hideColumnMenuItem");
            this.hideColumnMenuItem.Click += new System.EventHandler(this.hideColumnMenuItem_Click);
            // 
            // showHiddenMenuItem
            // 
            this.showHiddenMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.showAllMenuItem});
            this.showHiddenMenuItem.Name = "showHiddenMenuItem";
            resources.ApplyResources(this.showHiddenMenuItem, "showHiddenMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // showAllMenuItem
            // 
            this.showAllMenuItem.Name = "showAllMenuItem";
            resources.ApplyResources(this.showAllMenuItem, "showAllMenuItem");
            this.showAllMenuItem.Click += new System.EventHandler(this.showAllMenuItem_Click);
            // 
            // setDataFormatMenuItem
            // 
            this.setDataFormatMenuItem.Name = "setDataFormatMenuItem";
            resources.ApplyResources(this.setDataFormatMenuItem, "setDataFormatMenuItem");
            this.setDataFormatMenuItem.Click += new System.EventHandler(this.setDataFormatMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // editFormulaColumnToolStripMenuItem
            // 
            this.editFormulaColumnToolStripMenuItem.Name = "editFormulaColumnToolStripMenuItem";
            resources.ApplyResources(this.editFormulaColumnToolStripMenuItem, "editFormulaColumnToolStripMenuItem");
            this.editFormulaColumnToolStripMenuItem.Click += new System.EventHandler(this.editFormulaColumnToolStripMenuItem_Click);
            // 
            // removeFormulaMenuItem
            // 
            this.removeFormulaMenuItem.Name = "removeFormulaMenuItem";
            resources.ApplyResources(this.removeFormulaMenuItem, "removeFormulaMenuItem");
            this.removeFormulaMenuItem.Click += new System.EventHandler(this.removeFormulaMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // toolStripMenuItemCombine
            // 
            this.toolStripMenuItemCombine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripCombineSep,
            this.toolStripCombineSum});
            this.toolStripMenuItemCombine.Name = "toolStripMenuItemCombine";
            resources.ApplyResources(this.toolStripMenuItemCombine, "toolStripMenuItemCombine");
            // 
            // toolStripCombineSep
            // 
            this.toolStripCombineSep.Checked = true;
            this.toolStripCombineSep.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripCombineSep.Name = "toolStripCombineSep";
            resources.ApplyResources(this.toolStripCombineSep, "toolStripCombineSep");
            this.toolStripCombineSep.Click += new System.EventHandler(this.toolStripCombineSep_Click);
            // 
            // toolStripCombineSum
            // 
            this.toolStripCombineSum.Name = "toolStripCombineSum";
            resources.ApplyResources(this.toolStripCombineSum, "toolStripCombineSum");
            this.toolStripCombineSum.Click += new System.EventHandler(this.toolStripCombineSum_Click);
            // 
            // showCountMenuItem
            // 
            this.showCountMenuItem.Checked = true;
            this.showCountMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showCountMenuItem.Name = "showCountMenuItem";
            resources.ApplyResources(this.showCountMenuItem, "showCountMenuItem");
            this.showCountMenuItem.Click += new System.EventHandler(this.showCountMenuItem_Click);
            // 
            // showNameMenuItem
            // 
            this.showNameMenuItem.Checked = true;
            this.showNameMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showNameMenuItem.Name = "showNameMenuItem";
            resources.ApplyResources(this.showNameMenuItem, "showNameMenuItem");
            this.showNameMenuItem.Click += new System.EventHandler(this.showNameMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // InsertFooterMenuItem
            // 
            this.InsertFooterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sumToolStripMenuItem,
            this.maxToolStripMenuItem,
            this.minToolStripMenuItem,
            this.averageToolStripMenuItem});
            this.InsertFooterMenuItem.Name = "InsertFooterMenuItem";
            resources.ApplyResources(this.InsertFooterMenuItem, "InsertFooterMenuItem");
            // 
            // sumToolStripMenuItem
            // 
            this.sumToolStripMenuItem.Name = "sumToolStripMenuItem";
            resources.ApplyResources(this.sumToolStripMenuItem, "sumToolStripMenuItem");
            this.sumToolStripMenuItem.Click += new System.EventHandler(this.FooterToolStripMenuItem_Click);
            // 
            // maxToolStripMenuItem
            // 
            this.maxToolStripMenuItem.Name = "maxToolStripMenuItem";
            resources.ApplyResources(this.maxToolStripMenuItem, "maxToolStripMenuItem");
            this.maxToolStripMenuItem.Click += new System.EventHandler(this.FooterToolStripMenuItem_Click);
            // 
            // minToolStripMenuItem
            // 
            this.minToolStripMenuItem.Name = "minToolStripMenuItem";
            resources.ApplyResources(this.minToolStripMenuItem, "minToolStripMenuItem");
            this.minToolStripMenuItem.Click += new System.EventHandler(this.FooterToolStripMenuItem_Click);
            // 
            // averageToolStripMenuItem
            // 
            this.averageToolStripMenuItem.Name = "averageToolStripMenuItem";
            resources.ApplyResources(this.averageToolStripMenuItem, "averageToolStripMenuItem");
            this.averageToolStripMenuItem.Click += new System.EventHandler(this.FooterToolStripMenuItem_Click);
            // 
            // removeFooterMenuItem
            // 
            this.removeFooterMenuItem.Name = "removeFooterMenuItem";
            resources.ApplyResources(this.removeFooterMenuItem, "removeFooterMenuItem");
            this.removeFooterMenuItem.Click += new System.EventHandler(this.removeFooterMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // resetAllFilterMenuItem
            // 
            this.resetAllFilterMenuItem.Name = "resetAllFilterMenuItem";
            resources.ApplyResources(this.resetAllFilterMenuItem, "resetAllFilterMenuItem");
            this.resetAllFilterMenuItem.Click += new System.EventHandler(this.resetAllFilterMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "import icon.png");
            this.imageList.Images.SetKeyName(1, "sort descending icon.png");
            this.imageList.Images.SetKeyName(2, "icon preview.png");
            this.imageList.Images.SetKeyName(3, "Sum icon.png");
            this.imageList.Images.SetKeyName(4, "function icon.png");
            this.imageList.Images.SetKeyName(5, "key check.png");
            this.imageList.Images.SetKeyName(6, "Sort ascending icon.png");
            this.imageList.Images.SetKeyName(7, "icon filter.png");
            this.imageList.Images.SetKeyName(8, "icon - filter new.png");
            this.imageList.Images.SetKeyName(9, "icon copy.png");
            this.imageList.Images.SetKeyName(10, "DE_formula_column.bmp");
            this.imageList.Images.SetKeyName(11, "DE_external_data.bmp");
            this.imageList.Images.SetKeyName(12, "DE_filter_column.bmp");
            this.imageList.Images.SetKeyName(13, "DE_sort.ico");
            this.imageList.Images.SetKeyName(14, "DE_link_external_data.ico");
            this.imageList.Images.SetKeyName(15, "DE_preview.ico");
            this.imageList.Images.SetKeyName(16, "DE_external_data_column.ico");
            this.imageList.Images.SetKeyName(17, "DE_filter_column.ico");
            this.imageList.Images.SetKeyName(18, "DE_formula_column.ico");
            // 
            // sortButton
            // 
            resources.ApplyResources(this.sortButton, "sortButton");
            this.sortButton.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_sort_ascending;
            this.sortButton.Name = "sortButton";
            this.sortButton.UseVisualStyleBackColor = true;
            this.sortButton.Click += new System.EventHandler(this.sortButton_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.TabStop = false;
            // 
            // groupCheckBox
            // 
            resources.ApplyResources(this.groupCheckBox, "groupCheckBox");
            this.groupCheckBox.Name = "groupCheckBox";
            this.groupCheckBox.UseVisualStyleBackColor = true;
            this.groupCheckBox.CheckedChanged += new System.EventHandler(this.groupCheckBox_CheckedChanged);
            // 
            // linkButton
            // 
            resources.ApplyResources(this.linkButton, "linkButton");
            this.linkButton.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_link_external_data;
            this.linkButton.Name = "linkButton";
            this.linkButton.UseVisualStyleBackColor = true;
            this.linkButton.Click += new System.EventHandler(this.linkButton_Click);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView.StandardTab = true;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_ColumnHeaderMouseClick);
            this.dataGridView.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnDisplayIndexChanged);
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            this.dataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView_CellValidating);
            this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
            // 
            // showCountCheckBox
            // 
            resources.ApplyResources(this.showCountCheckBox, "showCountCheckBox");
            this.showCountCheckBox.Checked = true;
            this.showCountCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showCountCheckBox.Name = "showCountCheckBox";
            this.showCountCheckBox.UseVisualStyleBackColor = true;
            this.showCountCheckBox.CheckedChanged += new System.EventHandler(this.showCountCheckBox_CheckedChanged);
            // 
            // showNameCheckBox
            // 
            resources.ApplyResources(this.showNameCheckBox, "showNameCheckBox");
            this.showNameCheckBox.Checked = true;
            this.showNameCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showNameCheckBox.Name = "showNameCheckBox";
            this.showNameCheckBox.UseVisualStyleBackColor = true;
            this.showNameCheckBox.CheckedChanged += new System.EventHandler(this.showNameCheckBox_CheckedChanged);
            // 
            // sortDescendingMenuItem
            // 
            this.sortDescendingMenuItem.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_sort_descending;
            this.sortDescendingMenuItem.Name = "sortDescendingMenuItem";
            resources.ApplyResources(this.sortDescendingMenuItem, "sortDescendingMenuItem");
            this.sortDescendingMenuItem.Click += new System.EventHandler(this.sortDescendingMenuItem_Click);
            // 
            // sortAscendingMenuItem
            // 
            this.sortAscendingMenuItem.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_sort_ascending;
            this.sortAscendingMenuItem.Name = "sortAscendingMenuItem";
            resources.ApplyResources(this.sortAscendingMenuItem, "sortAscendingMenuItem");
            this.sortAscendingMenuItem.Click += new System.EventHandler(this.sortAscendingMenuItem_Click);
            // 
            // insertFormulaMenuItem
            // 
            this.insertFormulaMenuItem.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_formula_column;
            this.insertFormulaMenuItem.Name = "insertFormulaMenuItem";
            resources.ApplyResources(this.insertFormulaMenuItem, "insertFormulaMenuItem");
            this.insertFormulaMenuItem.Click += new System.EventHandler(this.insertFormulaColumnMenuItem_Click);
            // 
            // filterOptionsMenuItem
            // 
            this.filterOptionsMenuItem.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_filter_column;
            this.filterOptionsMenuItem.Name = "filterOptionsMenuItem";
            resources.ApplyResources(this.filterOptionsMenuItem, "filterOptionsMenuItem");
            this.filterOptionsMenuItem.Click += new System.EventHandler(this.filterOptionsMenuItem_Click);
            // 
            // resetFilterMenuItem
            // 
            this.resetFilterMenuItem.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_remove_filter;
            this.resetFilterMenuItem.Name = "resetFilterMenuItem";
            resources.ApplyResources(this.resetFilterMenuItem, "resetFilterMenuItem");
            this.resetFilterMenuItem.Click += new System.EventHandler(this.resetFilterMenuItem_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_copyclip;
            this.copyMenuItem.Name = "copyMenuItem";
            resources.ApplyResources(this.copyMenuItem, "copyMenuItem");
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Image = global::Autodesk.AutoCAD.DataExtractionWizard.GlobalResources.DE_preview;
            this.previewButton.Name = "previewButton";
            this.previewButton.UseVisualStyleBackColor = true;
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // RefineDataPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.showNameCheckBox);
            this.Controls.Add(this.showCountCheckBox);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.groupCheckBox);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.previewButton);
            this.Controls.Add(this.sortButton);
            this.Controls.Add(this.linkButton);
            this.Name = "RefineDataPanel";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.Panel5RefineData_Load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Container created by InitializeComponent that owns the context menu and image list.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem sortDescendingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortAscendingMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sortOptionMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem renameColumnMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideColumnMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setDataFormatMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem insertFormulaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFormulaMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCountMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem InsertFooterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sumToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem maxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem averageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeFooterMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem filterOptionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetFilterMenuItem;
        private System.Windows.Forms.ToolStripMenuItem resetAllFilterMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.Button sortButton;
        private System.Windows.Forms.Button linkButton;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button previewButton;
        private System.Windows.Forms.CheckBox groupCheckBox;
        /// <summary>
        /// Read-only grid in virtual mode; users may reorder its columns, which
        /// dataGridView_ColumnDisplayIndexChanged writes back to the TableLook.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.CheckBox showCountCheckBox;
        private System.Windows.Forms.ToolStripMenuItem showNameMenuItem;
        private System.Windows.Forms.CheckBox showNameCheckBox;
        /// <summary>
        /// Its two designer items, a separator and Show All, stay at the bottom;
        /// contextMenuStrip_Opening rebuilds the items above them at each opening.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem showHiddenMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showAllMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editFormulaColumnToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCombine;
        /// <summary>
        /// Starts checked, so exactly one of the two combine items is checked, which the paired
        /// toggling in CheckMenuItem depends on.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem toolStripCombineSep;
        private System.Windows.Forms.ToolStripMenuItem toolStripCombineSum;
    }
}
