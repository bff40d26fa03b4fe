/*
 * Runs the layer manager dialog's layer-list context menus, its column-header show/hide menu, the
 * saving and loading of its layout, the splitter between filter tree and layer grid, and the
 * quick-filter edit box. Most click handlers walk the rows selected in gridLayers_ and use each
 * row index to look up an item in mgr_.CurrentView, acting only on items that are LayerRecord
 * objects. The matching Update handlers set Enabled or Checked on UpdateUIEventArgs. RunForm
 * builds the form and its LayerViewManager, loads configuration and shows the dialog modally.
 * OnLoad restores the splitter and per-column settings from user configuration, and OnClosed
 * writes them back.
 */
namespace Autodesk.AutoCAD.LayerManager
{
	using System;

	using System.Drawing;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Threading;
	using System.Windows.Forms;
	using System.Resources;
	using Autodesk.AutoCAD.ApplicationServices;
	using Autodesk.AutoCAD.DatabaseServices;
	using Autodesk.AutoCAD.Internal;
	
	/// <summary>
	/// Summary description for MainForm.
	/// </summary>
	public sealed partial class MainForm : System.Windows.Forms.Form {

		#region ContextMenus
		#region ContextMenu-LayerList
		#region ResetVPOverrides
		
		/// <summary>
		/// EnableIfListNotEmpty runs first and the check below can only turn the item off, so the
		/// item is enabled only for a non-empty list whose current filter wraps a LayerGroup and is
		/// not inverted.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER_Update(object sender, UpdateUIEventArgs e) {
			EnableIfListNotEmpty(e);

			if ((mgr_.CurrentFilterProxy.RealFilter as LayerGroup) == null || mgr_.InvertFilter) {
				e.Enabled = false;
			}
		}
		
		/// <summary>
		/// Reset Viewport Overrides. Revert each slected layer's viewport overrideable properties 
		/// to the default (global property) states.
		/// </summary>
		/// <param name="allViewports">
		/// Current Viewport Only - Resets viewport overrideable properies for selected layers only when 
		///							viewport overrides are turned on and only for the current viewport
		///	All Viewports	      - Resets all viewport overrideable properies for selected layers only when 
		///							viewport overrides are turned on and for all viewports.
		/// </param>
		/// <param name="allProperties">
		/// Override - Resets override properties only
		/// Layer    - Resets entire layers properties
		/// </param>
		private void ResetVPOverrides(bool allViewports, bool allProperties) {

			// Stays null when allProperties is true, so the viewport-manager calls get null;
			// otherwise they get the Tag string of the Override menu item.
			string overrideProperty = null;

			if (!allProperties) {
				overrideProperty = (string)ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Tag;
			}

			// Row indexes of the grid are used directly as indexes into mgr_.CurrentView, so the
			// two must stay in step; items that are not LayerRecord objects are skipped.
			foreach (DataGridViewRow row in gridLayers_.SelectedRows) {

				if (mgr_.CurrentView[row.Index] is LayerRecord) {

					LayerRecord lr = mgr_.CurrentView[row.Index] as LayerRecord;

					// Passing false clears the override flag, either across all viewports or
					// through the single-viewport call with a null viewport argument.
					if (allViewports)
						mgr_.ViewportManager.SetIsOverridenInAllViewports(lr, overrideProperty, false);
					else
						mgr_.ViewportManager.SetIsOverriden(null, lr, overrideProperty, false);

					// Only the changed row is repainted here; the whole view is resynced after the
					// loop.
					gridLayers_.InvalidateRow(row.Index);
				}
			}

			// The set of overridden layers may have changed, so the view is resynced and the
			// built-in ViewportOverrides filter proxy is shown or hidden to match.
			LayerViewManager.Current.CurrentView.SyncWithCurrentFilter();
			ShowHideBuiltInFilterProxy(FilterCategory.ViewportOverrides);

			return;
		}

		// Reset all layers, hence, all properties
		private void ResetVPOverrides(Autodesk.AutoCAD.DatabaseServices.Viewport viewport) { 
			
			// Unlike the selection-based overload, this walks every layer in mgr_.AllLayers and
			// passes a null property, so whole layers are reset; each record is made write-enabled
			// before it is changed.
			foreach (LayerRecord lr in mgr_.AllLayers) {

				lr.AssureWriteEnabled();

				// Only whether the viewport is null is tested: null takes the all-viewports call,
				// and any other value takes the single-viewport call.
				if (viewport == null) {
					mgr_.ViewportManager.SetIsOverridenInAllViewports(lr, null, false);
				} else {
					mgr_.ViewportManager.SetIsOverriden(null, lr, null, false);
				}
			}
			
			// Every layer may have changed, so the whole grid is repainted rather than single
			// rows.
			gridLayers_.Invalidate();

			LayerViewManager.Current.CurrentView.SyncWithCurrentFilter();
			ShowHideBuiltInFilterProxy(FilterCategory.ViewportOverrides);

			btnApply_.Enabled = true;
			return;
		}

		/// <summary>
		///  Click Handler
		/// </summary>
		private void ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_CURRENTVP_Click(object sender, System.EventArgs e) {
			// The four handlers map to ResetVPOverrides(allViewports, allProperties):
			// (false,false) current viewport overrides, (true,false) all viewports overrides,
			// (false,true) and (true,true) the same for whole layers.
			ResetVPOverrides(false, false);
		}

		/// <summary>
		///  Click Handler
		/// </summary>
		private void ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE_ALLVPS_Click(object sender, System.EventArgs e) {
			ResetVPOverrides(true, false);
		}

		/// <summary>
		///  Click Handler
		/// </summary>
		private void ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_CURRENTVP_Click(object sender, System.EventArgs e) {
			ResetVPOverrides(false, true);
		}

		/// <summary>
		///  Click Handler
		/// </summary>
		private void ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYER_ALLVPS_Click(object sender, System.EventArgs e) {
			ResetVPOverrides(true, true);
		}

		/// <summary>
		///  Click Handler
		/// </summary>
		private void ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_CURRENTVP_Click(object sender, System.EventArgs e) {
			// RealViewport is passed and, when it is non-null, leads to the single-viewport
			// branch; the handler below passes null for all viewports.
			ResetVPOverrides(mgr_.ViewportManager.RealViewport);
		}
		
		/// <summary>
		///  Click Handler
		/// </summary>
		private void ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_LAYERS_ALLVPS_Click(object sender, System.EventArgs e) {
			ResetVPOverrides(null);
		}
		
		#endregion ResetVPOverrides

		#region Background

		/// <summary>
		/// Adds a new layer next to the layer in the current row, freezes it in all viewports, then
		/// puts its Name cell into edit mode so the user can type a name at once.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_NEWLAYERFROZENINALLVP_Click(object sender, System.EventArgs e) {

			LayerRecord lastSelectedLayer = null;
			// CurrentRowIndex is negative when there is no current row, and then AddNewLayer
			// receives null; a current row that holds a filter also gives null through the as
			// cast.
			int rowIndex = gridLayers_.CurrentRowIndex;

			if (rowIndex >= 0) {
				lastSelectedLayer = mgr_.CurrentView[rowIndex] as LayerRecord;
			}

			LayerRecord lr = mgr_.AddNewLayer(lastSelectedLayer);
			// The view's records are invalidated before IndexOf below, so the lookup can see the
			// new layer.
			ShowHideBuiltInFilterProxy(FilterCategory.Used);
			mgr_.CurrentView.InvalidateFilterRecords(null);
			// Freezing in existing viewports and setting ViewportVisibilityDefault are separate
			// steps; the flag is the one shown by the new-viewport-freeze column.
			mgr_.ViewportManager.FreezeLayerInAllViewports(lr.RealLayer);
			lr.ViewportVisibilityDefault = true;

			int columnIndex = gridLayers_.Columns["Name"].Index;
			int index = mgr_.CurrentView.IndexOf(lr);

			// IndexOf returns a negative value when the new layer is not in the current view, for
			// example when the filter hides it, and then no edit starts.
			if (index >= 0) {
				gridLayers_.CurrentCell = gridLayers_[columnIndex, index];
				gridLayers_.BeginEdit(false);
			}
		}

		/// <summary>
		/// Freezes each selected layer in all viewports and sets its default flag; FreeVPCache is
		/// set once after the loop.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP_Click(object sender, System.EventArgs e) {

			foreach (DataGridViewRow row in gridLayers_.SelectedRows) {
				if (mgr_.CurrentView[row.Index] is LayerRecord) {
					LayerRecord lr = mgr_.CurrentView[row.Index] as LayerRecord;
					mgr_.ViewportManager.FreezeLayerInAllViewports(lr.RealLayer);
					lr.ViewportVisibilityDefault = true;
				}
			}
			LayerViewManager.Current.FreeVPCache = true;
		}

		/// <summary>
		/// Starts disabled, so an empty selection or one holding only non-layer rows leaves the
		/// item off; the first LayerRecord found enables it.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_FREEZELAYERINALLVP_Update(object sender, UpdateUIEventArgs e) {

			e.Enabled = false;

			foreach (DataGridViewRow row in gridLayers_.SelectedRows) { 
				if (mgr_.CurrentView[row.Index] is LayerRecord) {
					e.Enabled = true;
					break;
				}
			}
		}

		/// <summary>
		/// Mirror of the freeze handler: thaws in all viewports and clears the default flag.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_THAWLAYERINALLVP_Click(object sender, System.EventArgs e) {

			foreach (DataGridViewRow row in gridLayers_.SelectedRows) { 
				if (mgr_.CurrentView[row.Index] is LayerRecord) {
					LayerRecord lr = mgr_.CurrentView[row.Index] as LayerRecord;
					mgr_.ViewportManager.ThawLayerInAllViewports(lr.RealLayer);
					lr.ViewportVisibilityDefault = false;
				}
			}

			LayerViewManager.Current.FreeVPCache = true;
		}

		private void ID_MENUITEM_LISTCTX_THAWLAYERINALLVP_Update(object sender, UpdateUIEventArgs e) {

			e.Enabled = false;

			foreach (DataGridViewRow row in gridLayers_.SelectedRows) { 
				if (mgr_.CurrentView[row.Index] is LayerRecord) {
					e.Enabled = true;
					break;
				}
			}
		}
		#endregion Background

		#region Selection
		
		private void ID_MENUITEM_LISTCTX_SELECTALL_Click(object sender, System.EventArgs e) {
			gridLayers_.SelectAll();
		}

		private void ID_MENUITEM_LISTCTX_SELECTALL_Update(object sender, UpdateUIEventArgs e) {
			EnableIfListNotEmpty(e);
		}

		private void ID_MENUITEM_LISTCTX_CLEARALL_Click(object sender, System.EventArgs e) {
			gridLayers_.ClearSelection();
		}
		
		private void ID_MENUITEM_LISTCTX_CLEARALL_Update(object sender, UpdateUIEventArgs e) {
			EnableIfListNotEmpty(e);
		}
		
		private void ID_MENUITEM_LISTCTX_INVERTSELECTION_Click(object sender, System.EventArgs e) {
			gridLayers_.InvertSelection();
		}
		
		private void ID_MENUITEM_LISTCTX_INVERTSELECTION_Update(object sender, UpdateUIEventArgs e) {
			EnableIfListNotEmpty(e);
		}
		
		/// <summary>
		/// Selects everything, then deselects the row of the current layer; the Update handler
		/// below disables this item when that layer is not in the grid, so FindItem is expected to
		/// return a valid index here.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT_Click(object sender, System.EventArgs e) {
			gridLayers_.SelectAll();
			int index = gridLayers_.FindItem(mgr_.CurrentLayer);
		
			gridLayers_.Rows[index].Selected = false;

			// Move from current - within the gridLayers_ - if needed
			if (index == gridLayers_.CurrentRowIndex) {
				gridLayers_.MoveSelectionAwayFromCurrent();
			}
			
		}
		
		/// <summary>
		/// Enabled only when the current layer has a row in the grid.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_SELECTALLBUTCURRENT_Update(object sender, UpdateUIEventArgs e) {
			if (gridLayers_.FindItem(mgr_.CurrentLayer) < 0) {
				e.Enabled = false;
				return;
			}
			e.Enabled = true;
		}
		
		#endregion Selection

		#region Filter

		private void checkBoxInvert__CheckedChanged(object sender, System.EventArgs e) {
			mgr_.InvertFilter = checkBoxInvert_.Checked;
		}

		/// <summary>
		/// Changing Checked raises checkBoxInvert__CheckedChanged, which writes the same value to
		/// mgr_.InvertFilter, so the menu and checkbox stay in agreement.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_INVERTLAYERFILTER_Click(object sender, System.EventArgs e) {
			checkBoxInvert_.Checked = !(checkBoxInvert_.Checked);
			mgr_.InvertFilter = checkBoxInvert_.Checked;
		}

		private void ID_MENUITEM_LISTCTX_INVERTLAYERFILTER_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = mgr_.InvertFilter;
		}
		
		#endregion Filter
		
		#region LayerState
		/// <summary>
		/// The grid is repainted only when the settings dialog closes with OK.
		/// </summary>
		private void settings__Click(object sender, System.EventArgs e) {

			LayerSettingDialog dlg = new LayerSettingDialog(mgr_, imageList1_);

			if (dlg.ShowDialog() == DialogResult.OK) {
				gridLayers_.Invalidate();
			}
		}

		/// <summary>
		/// Depth-first, parent before children: a root holding A, where A holds B, yields root, A,
		/// B; names are appended even when repeated.
		/// </summary>
		internal static void CollectNames(LayerFilter filter, StringCollection names) {
			names.Add(filter.Name);
			
			foreach (LayerFilter f in filter.NestedFilters) {
				CollectNames(f, names);
			}
		}

		/// <summary>
		/// The submenu is rebuilt on every update, and clearing first keeps earlier items from
		/// piling up; each item is tied back to its filter only through its text.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_LAYERFILTERS_Update(object sender, UpdateUIEventArgs e) {
			
			e.Enabled = true;

			StringCollection names = new StringCollection();
			CollectNames(mgr_.RootFilter, names);

			MenuItem parentMenuItem = (MenuItem) sender;
			parentMenuItem.MenuItems.Clear();

			MenuItem tmpItem;
			foreach (string str in names) {
				tmpItem = new MenuItem();
				tmpItem.Text = str;
				tmpItem.Click += new EventHandler(LayerFilter_OnClick);
				parentMenuItem.MenuItems.Add(tmpItem);
			}
		}

		/// <summary>
		/// The filter is found again by the clicked item's text, so which filter a repeated name
		/// selects depends on FindFilter.
		/// </summary>
		private void LayerFilter_OnClick(object sender, EventArgs e) {
			LayerFilterProxy f = mgr_.FindFilter(((MenuItem) sender).Text);
			mgr_.CurrentFilterProxy = f;
		}
		
		private void ID_MENUITEM_LISTCTX_SAVELAYERSTATES_Update(object sender, UpdateUIEventArgs e)
		{
			e.Enabled = true;
		}

		/// <summary>
		/// After the save dialog, the viewport manager is re-initialized from the current database.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_SAVELAYERSTATES_Click(object sender, System.EventArgs e) {
			LayerUtilities.ShowLayerStateSaveDialog();
			mgr_.ViewportManager.Initialize(mgr_.CurrentDatabase);
		}

		private void ID_MENUITEM_LISTCTX_RESTORELAYERSTATE_Update(object sender, UpdateUIEventArgs e)
		{
			e.Enabled = true;
		}
		
		//LayerState - Manager
		private void ID_MENUITEM_LISTCTX_LAYERSTATEMANAGER_Click(object sender, System.EventArgs e) {
			LayerUtilities.ShowLayerStateManagerDialog();
			RefreshLayerList();
			mgr_.RegenRequired = LayerViewManager.RegenType.LayerManagerPanel;
			mgr_.ViewportManager.Initialize(mgr_.CurrentDatabase);
			mgr_.UpdateCurrentLayer();
			mgr_.CurrentView.FireReset();
			if (gridLayers_.CurrentRow != null)
				gridLayers_.CurrentRow.Selected = true;
		}
		
		#endregion Layerstate
		
		#region Settings

		private void ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST_Update(object sender, UpdateUIEventArgs e) 
		{
			e.Checked = mgr_.DisplayFiltersInLayerList;
		}

		/// <summary>
		/// Flips the flag, then rebuilds the view with the current filter, the new flag and the
		/// invert setting.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_DISPLAYFILTERSINLAYERLIST_Click(object sender, System.EventArgs e) {
			mgr_.DisplayFiltersInLayerList = !mgr_.DisplayFiltersInLayerList;
			mgr_.CurrentView.SetCurrentView(mgr_.CurrentFilterProxy, mgr_.DisplayFiltersInLayerList, mgr_.InvertFilter);
		}

		#endregion Settings

		#region LayerUsage

		/// <summary>
		/// Usage data is generated before the view is rebuilt, and the grid selection is saved and
		/// restored around SetCurrentView.
		/// </summary>
		private void checkBoxLayerUsage__CheckedChanged(object sender, System.EventArgs e) {
			mgr_.ShowLayerUsage = checkBoxLayerUsage_.Checked;
			mgr_.GenerateLayerUsageData();
			gridLayers_.SaveSelection();
			mgr_.CurrentView.SetCurrentView(mgr_.CurrentFilterProxy, mgr_.DisplayFiltersInLayerList, mgr_.InvertFilter);
			gridLayers_.RestoreSelection();
		}
		
		#endregion LayerUsage
		
		#region View
		
		/// <summary>
		/// Hiding stores the current split in defaultSplitPosition_ and collapses the tree to width
		/// 0; showing is left to RestoreTree, which may reuse that stored value.
		/// </summary>
		private void ID_MENUITEM_LISTCTX_SHOWFILTERTREE_Click(object sender, System.EventArgs e) {
			if (showFilterTree_) {
				defaultSplitPosition_ = splitter_.SplitPosition;
				splitter_.SplitPosition = 0;
				showFilterTree_ = false;
			} else {
				RestoreTree();
			}		
		}

		private void ID_MENUITEM_LISTCTX_SHOWFILTERTREE_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = showFilterTree_;
		}						
		#endregion View
		#endregion ContextMenu-LayerList

		#region ContextMenus - ListHeader
		#region Off
		/// <summary>
		/// Edits the current cell's column on the current row; the color, linetype, lineweight and
		/// plot style items all call this, so the column edited is the current column, not the one
		/// the item names.
		/// </summary>
		private void LauchGridLayerPropertyEditor() {

			if (gridLayers_.CurrentCell != null) {
				LayerGridBaseColumn requestedColumn = gridLayers_.CurrentColumn as LayerGridBaseColumn;

				gridLayers_.EditValue(requestedColumn, gridLayers_.CurrentRowIndex);
			}

		}

		private void ID_MENUITEM_LISTCTX_COLOR_Click(object sender, System.EventArgs e) {
			LauchGridLayerPropertyEditor();
		}

		private void ID_MENUITEM_LISTCTX_LINETYPE_Click(object sender, System.EventArgs e) {
			LauchGridLayerPropertyEditor();
		}

		private void ID_MENUITEM_LISTCTX_LINEWEIGHT_Click(object sender, System.EventArgs e) {
			LauchGridLayerPropertyEditor();
		}
		private void ID_MENUITEM_LISTCTX_PLOTSTYLE_Click(object sender, System.EventArgs e) {
			LauchGridLayerPropertyEditor();
		}

		#endregion Off
		#endregion ContextMenu-ListHeader
		#endregion ContextMenus
		
		#region Constructors

		/// <summary>
		/// Static, so subscribers hear every MainForm load; it is raised before the form is
		/// centered and before base.OnLoad.
		/// </summary>
		public static event EventHandler LoadForm;

		protected override void OnLoad(EventArgs e) {

			if (LoadForm != null) {
				LoadForm(this, new EventArgs());
			}

			CenterToParent();

			base.OnLoad (e);

			#region Configurations management
			using (IConfigurationSection configSection = Autodesk.AutoCAD.ApplicationServices.Application.UserConfigurationManager.OpenDialogSection(this)) {

				// The field's present value serves as the default when nothing is stored.
				showFilterTree_ = (bool)configSection.ReadProperty("ShowFilterTree", showFilterTree_);

				// With the tree hidden the split is forced to 0 and the stored position goes to
				// defaultSplitPosition_, which RestoreTree uses later.
				if (showFilterTree_) {
					int position = splitter_.SplitPosition;
					
					splitter_.SplitPosition = (int) configSection.ReadProperty("SplitPosition", position);
				} else {
					splitter_.SplitPosition = 0;
					
					int defaultSplitPosition = defaultSplitPosition_;
					defaultSplitPosition_ = (int) configSection.ReadProperty("SplitPosition", defaultSplitPosition);
				}

				// TileMode true selects the global column set, otherwise the viewport set, so
				// model and paper space keep separate column layouts.
				bool isModelSpace = mgr_.CurrentDatabase.TileMode;
				string columnGroupName = isModelSpace ? globalColumnSets_ : viewportColumnSets_;

				using (IConfigurationSection columnsSection = configSection.CreateSubsection(columnGroupName)) {

					string widthPrefix = @"LayerDefaultColumnWidth_";
					string visiblePrefix = @"LayerDefaultColumnVisible_";
					string indexPrefix = @"LayerDefaultColumnIndex_";

					// Column adjustment stays off while widths and order are applied one column at
					// a time, then is turned on again and the grid is made to fill its width.
					gridLayers_.DisableAdjustColumn = true;

					int defaultMaxIndex = gridLayers_.ColumnCount;

					foreach (DataGridViewColumn column in gridLayers_.Columns) {
						String columnName = column.DataPropertyName;
						// Non-fill columns take defaults from resource strings keyed by prefix
						// plus DataPropertyName; a missing or unparsable resource makes Parse
						// throw.
						if (column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill) {

							String widthKey = widthPrefix + columnName;
							int defaultWidth = Int32.Parse(LocalResources.GetString(widthKey));

							column.Width = (int)columnsSection.ReadProperty(columnName + "Width", defaultWidth);

							String visibleKey = visiblePrefix + columnName;
							Boolean defaultVisible = Boolean.Parse(LocalResources.GetString(visibleKey));

							column.Visible = (bool)columnsSection.ReadProperty(columnName + "Visible", defaultVisible);

							String indexKey = indexPrefix + columnName;
							int defaultIndex = Int32.Parse(LocalResources.GetString(indexKey));

							defaultIndex = (int)columnsSection.ReadProperty(columnName + "Index", defaultIndex);
							// A stored index at or beyond the column count is clamped to count
							// minus 2, keeping the last slot for the fill column: with 10 columns,
							// a stored 12 becomes 8.
							column.DisplayIndex = (defaultIndex < defaultMaxIndex) ? defaultIndex : (defaultMaxIndex - 2);

						} else {

							// The fill column is always shown and always placed last.
							column.Visible = true;
							column.DisplayIndex = defaultMaxIndex - 1;

						}
					}


					gridLayers_.DisableAdjustColumn = false;
					gridLayers_.EnsureFullWidth();
				}
			}
			#endregion Configurations management

			// Initiate the SetBgColor from the CFG.
			LayerSettingDialog.LoadOverrideBg();

			#region Discard UI
			// When this flag is on, the new-layer toolbar button and context-menu item are
			// removed.
			if (Autodesk.AutoCAD.Internal.Utils.IsFlagOn(0x114)) { // ND MODE
				tbList_.Buttons.Remove(tbbtnNewLayer_); // 2nd tool bar
				cmLayerView_.MenuItems.Remove(ID_MENUITEM_LISTCTX_NEWLAYER); // context menu
			}
			
			// In model space the viewport-only header items and the reset-overrides menu are
			// removed.
			if (LayerViewManager.Current.CurrentDatabase.TileMode) { // model space

				//Show/Hide Columns - Context menu of layerview's header
				cmGridHeader_.MenuItems.Remove(ID_LISTHEADERCTX_CURRENTVPFREEZE);
				cmGridHeader_.MenuItems.Remove(ID_LISTHEADERCTX_VPCOLOR);
				cmGridHeader_.MenuItems.Remove(ID_LISTHEADERCTX_VPLINETYPE);
				cmGridHeader_.MenuItems.Remove(ID_LISTHEADERCTX_VPLINEWEIGHT);
				cmGridHeader_.MenuItems.Remove(ID_LISTHEADERCTX_VPPLOTSTYLE);

				//Context menu of layerview
				cmLayerView_.MenuItems.Remove(ID_MENUITEM_LISTCTX_RESETVPOVERRIDES);
			}
			#endregion Discard UI - End
			
			#region Initialize 

			// This is done on OnLoad (rather than Onshow) because the gridLayers_.CurrentRow
			// setting is not effective when performed on the onShow event.

			gridLayers_.Select(); // Set focus

			gridLayers_.CurrentCell = null; // *nullout* So to allow a re-selection in the 
											// CurrentRow.Selected coming next time

			gridLayers_.ClearSelection(); // Clear off selection 
			                              // ( since Current Cell / CurrentRow is separated entity )
			
			int index = mgr_.CurrentView.IndexOf(mgr_.CurrentLayer);
			// When the current layer is not in the view, the first row is used instead, or nothing
			// when the view is empty.
			if (index <= -1)
				index = mgr_.CurrentView.Count > 0 ? 0 : -1;

			if (index > -1) {
				LayerGridTextColumn lgtc = (LayerGridTextColumn)gridLayers_.Columns["Name"];

				gridLayers_.CurrentCell = gridLayers_[lgtc.Index, index]; // Skipping down to 1st LV-Item
				gridLayers_.CurrentRow.Selected = true;
			}

			int tmp = splitter_.SplitPosition;
			splitter_.SplitPosition = 0;
			splitter_.SplitPosition = tmp;

			// Example: Width 800, btnOK_.Left 600, settings_.Right 200 gives a minimum width of
			// 400, the width at which the gap between those two controls would reach zero.
			Size minSize = MinimumSize;
			minSize.Width = Width - (btnOK_.Left - settings_.Right);
			MinimumSize = minSize;
			#endregion Initialize - End
			
		}
				
		/// <summary>
		/// Settings are saved only when okClosed_ is set; on other closes the method returns at
		/// once.
		/// </summary>
		protected override void OnClosed(EventArgs e) {
			
			if (!okClosed_) return;

			using (IConfigurationSection configSection = Autodesk.AutoCAD.ApplicationServices.Application.UserConfigurationManager.OpenDialogSection(this)) {
				// With the tree hidden the split is 0, so the remembered position is written
				// instead, matching how OnLoad reads it into defaultSplitPosition_.
				int position = showFilterTree_ ? splitter_.SplitPosition : defaultSplitPosition_;

				configSection.WriteProperty("SplitPosition", position);
				configSection.WriteProperty("ShowFilterTree", showFilterTree_);

				bool isModelSpace = mgr_.CurrentDatabase.TileMode;
				string columnGroupName = isModelSpace ? globalColumnSets_ : viewportColumnSets_;

				// Uses the same model or viewport subsection choice as OnLoad and writes every
				// column, including the fill column whose stored values OnLoad does not read.
				using (IConfigurationSection columnsSection = configSection.CreateSubsection(columnGroupName)) {

					foreach (DataGridViewColumn column in gridLayers_.Columns) {
						string columnName = column.DataPropertyName;

						columnsSection.WriteProperty(columnName + "Width", column.Width);
						columnsSection.WriteProperty(columnName + "Visible", column.Visible);
						columnsSection.WriteProperty(columnName + "Index", column.DisplayIndex);
					}
				}
			}
			
			base.OnClosed(e);
		}
		#endregion Constructors

		public static MainForm CurrentForm {
			get {
				return currentForm_;
			}
		}

		internal static void RunForm(IWin32Window owner, Database db, LayerFilter filter) {
			// Sets the UI culture from the product's locale so that resources load in that
			// language; the change stays on the calling thread after the dialog closes.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(Autodesk.AutoCAD.Runtime.SystemObjects.DynamicLinker.ProductLcid, true);
			
			using (MainForm form = new MainForm()) {
				// The manager is disposed before the form, and the filter handler is removed in
				// finally even if loading or the dialog throws.
				using (form.mgr_ = new LayerViewManager(db, form.imageList1_)) {
					form.mgr_.CurrentFilterChanged += form.mgr__CurrentFilterChanged;

					try {
						form.LoadConfiguration(db, filter);
						Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(owner, form);
					}
					finally {
						form.mgr_.CurrentFilterChanged -= form.mgr__CurrentFilterChanged;
					}
				}
			}
		}

		/// <summary>
		/// The minimum split is the right edge of the first tree node, so the tree needs at least
		/// one node; the split only grows, for example min 120 and default 200 give 200, while
		/// default 80 gives 120.
		/// </summary>
		private void RestoreTree() {

			int minPosition = tvFilters_.Nodes[0].Bounds.Right;

			if (splitter_.SplitPosition < minPosition) {
				if (defaultSplitPosition_ > minPosition) {
					splitter_.SplitPosition = defaultSplitPosition_;
				}
				else {
					splitter_.SplitPosition = minPosition;
				}
			}

			showFilterTree_ = true;
		}

		// This called when the splitter is being resized (when the closing bar is dragged)
		private void splitter__SplitterMoved(object sender, SplitterEventArgs e) {


			EnsureMinListWidth();

			#region put toolbars in place
			// Converts the split into form coordinates and clamps it, first to half a tree-toolbar
			// button past tbTree_ and then to leave MinListWidth; the maximum is applied last, so
			// it wins if the two conflict.
			int newListLeft = splitter_.SplitPosition + splitter_.Parent.Left;
			int minLeft = tbTree_.Right + tbTree_.Buttons[2].Rectangle.Width / 2;
			if (newListLeft < minLeft) newListLeft = minLeft;

			int maxLeft = this.Width - MinListWidth;
			if (newListLeft > maxLeft) newListLeft = maxLeft;

			// tbList_ and statusBar_ move by the same delta while the status bar's width shrinks
			// by it, so its right edge stays put.
			int delta = newListLeft - tbList_.Left;
			tbList_.Left += delta;
			statusBar_.Left += delta;
			statusBar_.Width -= delta;
			#endregion
		}

		// This ensures that the gridLayers_ right bar is at the MinListWidth 
		private void EnsureMinListWidth() {
			// Pulls the split back when the layer list would be narrower than MinListWidth.
			int newListLeft = splitter_.SplitPosition + splitter_.Parent.Left;
			if (newListLeft > this.Width - MinListWidth) {
				splitter_.SplitPosition = this.Width - MinListWidth - splitter_.Parent.Left;
			}
		}
		/// <summary>
		/// The split is clamped before the base resize logic runs.
		/// </summary>
		protected override void OnResize(EventArgs e) {
			EnsureMinListWidth();

			base.OnResize (e);
		}

		private void editQuickFilter__TextChanged(object sender, EventArgs e) {
			// The prompt text means no quick filter; any other text is stored and then written
			// back as mgr_.CurrentView.QuickFilter reports it, which raises this handler once more
			// with that value.
			if (editQuickFilter_.Text == LocalResources.GetString("QuickFilterPrompt")) {
				mgr_.CurrentView.QuickFilter = null;
			}
			else {
				mgr_.CurrentView.QuickFilter = editQuickFilter_.Text;
				//Require to differentiate no-matching from pending edition.
				editQuickFilter_.Text = mgr_.CurrentView.QuickFilter;
			}
		}

		private void mgr__CurrentFilterChanged(object sender, LayerViewManager.CurrentFilterChangedEventArgs e) {
			// A new current filter resets the box to the gray prompt; that text change runs the
			// TextChanged handler, which clears the quick filter.
			editQuickFilter_.Text = LocalResources.GetString("QuickFilterPrompt");
			editQuickFilter_.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
		}

		private void editQuickFilter__Enter(object sender, EventArgs e) {
			// On focus the prompt is replaced: the text turns black, the box is cleared, pending
			// messages are processed, and SendStar is posted to run later.
			if (editQuickFilter_.Text == LocalResources.GetString("QuickFilterPrompt")) {
				editQuickFilter_.ForeColor = Color.FromKnownColor(KnownColor.WindowText);
				#region Clear the prompt, then post the star and the caret as separate steps
				editQuickFilter_.Clear();

				//Give chance to update the QF-editbox
				System.Windows.Forms.Application.DoEvents();

				BeginInvoke(new MethodInvoker(SendStar));
				#endregion
			}
		}

		#region The posted steps: the star, then the caret at the start
		/// <summary>
		/// Puts "*" in the box, then posts SendSelection so the caret lands at the start with
		/// nothing selected.
		/// </summary>
		private void SendStar() {
			System.Windows.Forms.Application.DoEvents();

			editQuickFilter_.Text = @"*";

			System.Windows.Forms.Application.DoEvents();

			BeginInvoke(new MethodInvoker(SendSelection));
		}

		private void SendSelection() { 
			System.Windows.Forms.Application.DoEvents(); // The order of function SendStar() to 
									// SendSelection() matters

			editQuickFilter_.SelectionLength = 0;

			System.Windows.Forms.Application.DoEvents(); // The order of SelectionLength to 
									// SelectionStart() matters

			editQuickFilter_.SelectionStart = 0;
		}
		#endregion

		private void editQuickFilter__Leave(object sender, EventArgs e) {
			// On leaving, text that FilterComponent.IsSet does not accept is replaced by the gray
			// prompt.
			if (!FilterComponent.IsSet(editQuickFilter_.Text)) {
				editQuickFilter_.ForeColor = Color.FromKnownColor(KnownColor.GrayText);
				editQuickFilter_.Text = LocalResources.GetString("QuickFilterPrompt");
			}
		}

		/// <summary>
		/// Header-menu handlers reach the grid through the menu's parent ContextMenu and its
		/// SourceControl, and toggle a column by its DataPropertyName.
		/// </summary>
		private void ID_LISTHEADERCTX_STATUS_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("IsUsed");
		}

		/// <summary>
		/// Checked shows whether the column is visible, and Enabled whether the grid allows it to
		/// be hidden; the other Update handlers follow the same pattern.
		/// </summary>
		private void ID_LISTHEADERCTX_STATUS_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("IsUsed");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("IsUsed");
		}

		#region Hide/Show Layerview columns

		// HideShow Layerview's column from context menu of header
		private void ID_LISTHEADERCTX_ON_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("IsOn");
		}

		private void ID_LISTHEADERCTX_ON_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("IsOn");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("IsOn");
		}
		
		private void ID_LISTHEADERCTX_FREEZE_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("IsFrozen");
		}

		private void ID_LISTHEADERCTX_FREEZE_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("IsFrozen");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("IsFrozen");
		}

		private void ID_LISTHEADERCTX_LOCK_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("IsLocked");
		}

		private void ID_LISTHEADERCTX_LOCK_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("IsLocked");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("IsLocked");
		}

		private void ID_LISTHEADERCTX_COLOR_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("Color");
		}

		private void ID_LISTHEADERCTX_COLOR_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("Color");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("Color");
		}

		private void ID_LISTHEADERCTX_LINETYPE_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("LinetypeName");
		}
		
		private void ID_LISTHEADERCTX_LINETYPE_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("LinetypeName");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("LinetypeName");
		}

		private void ID_LISTHEADERCTX_LINEWEIGHT_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("LineWeight");
		}
		
		private void ID_LISTHEADERCTX_LINEWEIGHT_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("LineWeight");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("LineWeight");
		}

		private void ID_LISTHEADERCTX_PLOTSTYLE_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("PlotStyleName");
		}

		private void ID_LISTHEADERCTX_PLOTSTYLE_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("PlotStyleName");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("PlotStyleName");
		}

		private void ID_LISTHEADERCTX_PLOT_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("IsPlottable");
		}

		private void ID_LISTHEADERCTX_PLOT_Update(object sender, UpdateUIEventArgs e) {
			e.Checked = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).IsColumnVisible("IsPlottable");
			e.Enabled = ((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).ColumnCanBeHidden("IsPlottable");
		}

		/// <summary>
		/// Toggles the column bound to ViewportVisibilityDefault, the flag that the freeze and thaw
		/// in all viewports handlers set and clear.
		/// </summary>
		private void ID_LISTHEADERCTX_NEWVPFREEZE_Click(object sender, System.EventArgs e) {
			((BaseGrid)((ContextMenu)((MenuItem)sender).Parent).SourceControl).HideShowColumn("ViewportVisibilityDefault");
		}

		#endregion Hide/Show Layerview columns
	}
}
