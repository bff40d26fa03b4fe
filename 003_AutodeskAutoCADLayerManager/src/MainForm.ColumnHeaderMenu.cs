/*
 * Context-menu handlers for the layer grid and form-level accessors for its toolbars, menus and
 * status bar. Header-menu items come in Click/Update pairs: each recovers the grid from the menu's
 * SourceControl, Click toggles one column by its data property name, and Update ticks the item
 * when that column is visible and enables it only when the grid lets the column be hidden.
 * gridLayers__ContextMenuPopping picks the menu before it opens. For a header it reorders column
 * items to match the grid's column order. For a row or cell it shows the reconcile item and the
 * viewport-override items that fit the selection and the clicked column. List or current-layer
 * changes enable the Apply button.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using AcTrx = Autodesk.AutoCAD.DatabaseServices.TransactionManager;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Internal;

namespace Autodesk.AutoCAD.LayerManager
{
	#region Configuration Section

	public sealed partial class MainForm : System.Windows.Forms.Form
	{
		#region Grid context menu event handlers

		/// <summary>
		/// Refreshes this item's check and enabled state from the grid the header menu was opened
		/// on; the other Update handlers below follow the same pattern with their own column name.
		/// </summary>
		private void ID_LISTHEADERCTX_NEWVPFREEZE_Update(object sender,
			UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			// The item's Parent is the context menu itself, and its SourceControl is the grid that
			// was right-clicked, so one menu can serve any BaseGrid.
			ContextMenu cm = (ContextMenu)mi.Parent;
			
			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("ViewportVisibilityDefault");
			// A column the grid refuses to hide stays checked but greyed out, so the user cannot
			// toggle it away.
			e.Enabled = dgv.ColumnCanBeHidden("ViewportVisibilityDefault");
		}

		/// <summary>
		/// Shows or hides the current-viewport freeze column; HideShowColumn flips whatever state
		/// the column is in now, and the other Click handlers work the same way on their own
		/// columns.
		/// </summary>
		private void ID_LISTHEADERCTX_CURRENTVPFREEZE_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;
			
			((BaseGrid)cm.SourceControl).HideShowColumn("ViewportVisibilityCurrent");
		}

		private void ID_LISTHEADERCTX_CURRENTVPFREEZE_Update(object sender,
			UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("ViewportVisibilityCurrent");
			e.Enabled = dgv.ColumnCanBeHidden("ViewportVisibilityCurrent");
		}

		private void ID_LISTHEADERCTX_VPCOLOR_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).HideShowColumn("ViewportColor");
		}

		private void ID_LISTHEADERCTX_VPCOLOR_Update(object sender, UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("ViewportColor");
			e.Enabled = dgv.ColumnCanBeHidden("ViewportColor");
		}

		private void ID_LISTHEADERCTX_VPLINETYPE_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).HideShowColumn("ViewportLinetypeName");
		}

		private void ID_LISTHEADERCTX_VPLINETYPE_Update(object sender, UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("ViewportLinetypeName");
			e.Enabled = dgv.ColumnCanBeHidden("ViewportLinetypeName");
		}

		private void ID_LISTHEADERCTX_VPLINEWEIGHT_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).HideShowColumn("ViewportLineWeight");
		}

		private void ID_LISTHEADERCTX_VPLINEWEIGHT_Update(object sender, UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("ViewportLineWeight");
			e.Enabled = dgv.ColumnCanBeHidden("ViewportLineWeight");
		}
		
		private void ID_LISTHEADERCTX_VPPLOTSTYLE_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).HideShowColumn("ViewportPlotStyleName");
		}

		private void ID_LISTHEADERCTX_VPPLOTSTYLE_Update(object sender, UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("ViewportPlotStyleName");
			e.Enabled = dgv.ColumnCanBeHidden("ViewportPlotStyleName");
		}

		private void ID_LISTHEADERCTX_DESCRIPTION_Click(object sender,
			System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).HideShowColumn("Description");
		}

		private void ID_LISTHEADERCTX_DESCRIPTION_Update(object sender, UpdateUIEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid dgv = (BaseGrid)cm.SourceControl;
			e.Checked = dgv.IsColumnVisible("Description");
			e.Enabled = dgv.ColumnCanBeHidden("Description");
		}

		/// <summary>
		/// Hands column layout back to the grid's reset routine; no column name is involved.
		/// </summary>
		private void ID_LISTHEADERCTX_RESETCOLUMNSETTINGS_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).ResetColumnsSettings();
		}

		private void ID_LISTHEADERCTX_MAXIMIZEALLCOLUMNS_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).MaximizeColumnWidths();
		}

		/// <summary>
		/// Widens only the column under the right-click rather than every column.
		/// </summary>
		private void ID_LISTHEADERCTX_MAXIMIZECOLUMN_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			BaseGrid baseGrid = (BaseGrid)cm.SourceControl;
			// The menu has no column of its own, so the column is recovered by hit-testing the
			// position where the context menu was last opened.
			DataGridView.HitTestInfo hti = baseGrid.HitTest(baseGrid.LastContextMenuPos);
			baseGrid.MaximizeColumnWidth(baseGrid.Columns[hti.ColumnIndex]);
		}

		private void ID_LISTHEADERCTX_CUSTOMIZE_Click(object sender, System.EventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			ContextMenu cm = (ContextMenu)mi.Parent;

			((BaseGrid)cm.SourceControl).CustomizeColumnsSettings();
		}
		#endregion

		#region Event handlers for controls and components on the form

		/// <summary>
		/// Any edit to the bound layer list marks the dialog dirty so the changes can be applied.
		/// </summary>
		private void CurrentView_ListChanged(object sender, ListChangedEventArgs e)
		{
			btnApply_.Enabled = true;
		}

		/// <summary>
		/// Handler for LayerViewManager.CurrentLayerChanged event
		/// </summary>
		private void mgr__CurrentLayerChanged(object sender,
			LayerViewManager.CurrentItemChangedEventArgs e)
		{
			btnApply_.Enabled = true;
		}

		/// <summary>
		/// Runs before a grid context menu opens and swaps in the header menu or the layer-list
		/// menu, then adjusts the items for what was clicked.
		/// </summary>
		private void gridLayers__ContextMenuPopping(object sender,
			BaseGrid.ContextMenuPoppingEventArgs e)
		{

			if (e.HitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
			{
				// Header clicks always get the header menu, whichever column was clicked.
				e.Menu = cmGridHeader_;

				//> Check if the "Description" item is already present in the grid menu
 				if (e.Menu.MenuItems.IndexOf(ID_LISTHEADERCTX_DESCRIPTION) == -1)
				{
					// The Description item goes in just before menuItem21; if menuItem21 is absent
					// IndexOf gives -1 and that index goes to Add unchanged.
					int ind = e.Menu.MenuItems.IndexOf(menuItem21);
					e.Menu.MenuItems.Add(ind, ID_LISTHEADERCTX_DESCRIPTION);
				}

				// Each column's menu item is moved to the column's DisplayIndex, so the menu lists
				// columns in the order the user has arranged them; e.g. if Color is dragged to
				// display position 2, the Color item becomes the third menu entry.
				foreach (System.Windows.Forms.DataGridViewColumn dgvc in gridLayers_.Columns)
				{
					// These comparisons are case-sensitive, unlike the cell branch below, so a
					// DataPropertyName must match exactly to move its item.
					if (string.Compare(dgvc.DataPropertyName, "IsUsed") == 0)
					{
						ID_LISTHEADERCTX_STATUS.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "Name") == 0)
					{
						ID_LISTHEADERCTX_NAME.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "IsOn") == 0)
					{
						ID_LISTHEADERCTX_ON.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "IsFrozen") == 0)
					{
						ID_LISTHEADERCTX_FREEZE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "IsLocked") == 0)
					{
						ID_LISTHEADERCTX_LOCK.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "Color") == 0)
					{
						ID_LISTHEADERCTX_COLOR.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "LinetypeName") == 0)
					{
						ID_LISTHEADERCTX_LINETYPE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "LineWeight") == 0)
					{
						ID_LISTHEADERCTX_LINEWEIGHT.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "PlotStyleName") == 0)
					{
						ID_LISTHEADERCTX_PLOTSTYLE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "IsPlottable") == 0)
					{
						ID_LISTHEADERCTX_PLOT.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "ViewportVisibilityDefault") == 0)
					{
						ID_LISTHEADERCTX_NEWVPFREEZE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "ViewportVisibilityCurrent") == 0)
					{
						ID_LISTHEADERCTX_CURRENTVPFREEZE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "ViewportColor") == 0)
					{
						ID_LISTHEADERCTX_VPCOLOR.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "ViewportLinetypeName") == 0)
					{
						ID_LISTHEADERCTX_VPLINETYPE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "ViewportLineWeight") == 0)
					{
						ID_LISTHEADERCTX_VPLINEWEIGHT.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "ViewportPlotStyleName") == 0)
					{
						ID_LISTHEADERCTX_VPPLOTSTYLE.Index = dgvc.DisplayIndex;
					}
					else if (string.Compare(dgvc.DataPropertyName, "Description") == 0)
					{
						ID_LISTHEADERCTX_DESCRIPTION.Index = dgvc.DisplayIndex;
					}
				}
			}
			else
			{
				// Any click that is not on a column header, a cell or elsewhere in the grid, gets
				// the layer-list menu.
				e.Menu = cmLayerView_;
				
				//> Handle the Reconcile Layer item
				ID_MENUITEM_LISTCTX_RECONCILELAYER.Visible = false;
				// LAYEREVAL decides which layers count as needing reconciliation; at 0 the
				// reconcile item stays hidden with no rows checked.
				short le = (short)Application.GetSystemVariable("LAYEREVAL");
				if (le != 0) 
				{
					foreach (DataGridViewRow r in gridLayers_.SelectedRows)
					{
						Object obj = gridLayers_.ListManager.List[r.Index];
						if (obj is LayerRecord)
						{
							LayerRecord layer = (LayerRecord)obj;
							// Value 1 only considers unreconciled dependent layers; value 2
							// considers every unreconciled layer except layer 0 and Defpoints.
							// Example: with LAYEREVAL 2 and an unreconciled ordinary layer among
							// the selected rows, the item shows.
							if (
								(le == 1 &&
								 ((SymbolTableRecord)layer.RealLayer).IsDependent &&
								 !layer.IsReconciled) ||
								(le == 2 &&
								 !layer.IsReconciled &&
								 SymbolUtilityServices.GetLayerZeroId(layer.RealLayer.Database) != layer.RealLayer.ObjectId &&
								 SymbolUtilityServices.GetLayerDefpointsId(layer.RealLayer.Database) != layer.RealLayer.ObjectId))
							{
								ID_MENUITEM_LISTCTX_RECONCILELAYER.Visible = true;
								// One qualifying layer is enough, so the scan stops at the first
								// match.
								break;
							}
						}
					}
				}

				//> Hide all viewport override options
				ID_MENUITEM_LISTCTX_COLOR.Visible			= false;
				// Every override item is reset to hidden first, so items shown by an earlier popup
				// do not carry over.
				ID_MENUITEM_LISTCTX_LINETYPE.Visible		= false;
				ID_MENUITEM_LISTCTX_LINEWEIGHT.Visible		= false;
				ID_MENUITEM_LISTCTX_PLOTSTYLE.Visible		= false;
				menuItem20.Visible							= false;
				ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Visible	= false;
				
				// Only a cell click identifies a property column, so for any other hit the
				// override items stay hidden.
				if (e.HitTestInfo.Type != DataGridViewHitTestType.Cell)
					return;

				//> Display all viewport override options
				menuItem20.Visible							= true;
				// Re-enabled here because the plot style branch below may have disabled it on an
				// earlier popup.
				ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Enabled	= true;
				ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Visible	= true;

				//> Handle display of viewport object menu items
				DataGridViewColumn dgvc = gridLayers_.Columns[e.HitTestInfo.ColumnIndex];

				// A column and its viewport counterpart share one override item, and the match
				// ignores case.
				if (string.Compare(dgvc.DataPropertyName, "Color", true) == 0 ||
				string.Compare(dgvc.DataPropertyName, "ViewportColor", true) == 0)
				{
					ID_MENUITEM_LISTCTX_COLOR.Visible = true;
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Text = LocalResources.GetString("Color");
					// The Tag carries the global property name, even when the viewport column was
					// clicked, so the reset handler knows which override to clear.
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Tag = "Color";
				}
				else if (string.Compare(dgvc.DataPropertyName, "LinetypeName", true) == 0 ||
				string.Compare(dgvc.DataPropertyName, "ViewportLinetypeName", true) == 0)
				{
					ID_MENUITEM_LISTCTX_LINETYPE.Visible = true;
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Text = LocalResources.GetString("Linetype");
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Tag = "LinetypeName";
				}
				else if(string.Compare(dgvc.DataPropertyName, "LineWeight", true) == 0 ||
				string.Compare(dgvc.DataPropertyName, "ViewportLineWeight", true) == 0)
				{
					ID_MENUITEM_LISTCTX_LINEWEIGHT.Visible = true;
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Text = LocalResources.GetString("Lineweight");
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Tag = "LineWeight";
				}
				else if(string.Compare(dgvc.DataPropertyName, "PlotStyleName", true) == 0 ||
				string.Compare(dgvc.DataPropertyName, "ViewportPlotStyleName", true) == 0)
				{
					ID_MENUITEM_LISTCTX_PLOTSTYLE.Visible = true;
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Text = LocalResources.GetString("PlotStyle");
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Tag = "PlotStyleName";

					// When the current database's PlotStyleMode is true, the plot style override
					// and its reset are shown but disabled.
					if (LayerViewManager.Current.CurrentDatabase.PlotStyleMode)
					{
						ID_MENUITEM_LISTCTX_PLOTSTYLE.Enabled = false;
						ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Enabled = false;
					}
					else
					{
						ID_MENUITEM_LISTCTX_PLOTSTYLE.Enabled = true;
						ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Enabled = true;
					}
				}
				else
				{
					// Clicks on columns with no viewport override hide the separator and reset
					// item again after they were shown above.
					menuItem20.Visible = false;
					ID_MENUITEM_LISTCTX_RESETVPOVERRIDES_OVERRIDE.Visible = false;
				}
			}
		}
		
		private void btnHelp__Click(object sender, System.EventArgs e)
		{
			helpProvider_.InvokeHelp();
		}

		#endregion

		/// <summary>
		/// Exposes the filter tree's toolbar to code outside the form; the following properties
		/// expose the list toolbar, both context menus and the status bar the same way.
		/// </summary>
		public System.Windows.Forms.ToolBar TreeToolBar
		{
			get
			{
				return tbTree_;
			}
		}

		public System.Windows.Forms.ToolBar ListToolBar
		{
			get
			{
				return tbList_;
			}
		}

		public System.Windows.Forms.ContextMenu TreeContextMenu
		{
			get
			{
				return cmTreeView_;
			}
		}

		public System.Windows.Forms.ContextMenu ListContextMenu
		{
			get
			{
				return cmLayerView_;
			}
		}

		public System.Windows.Forms.StatusBar ListStatusBar
		{
			get
			{
				return statusBar_;
			}
		}

		private void tvFilters__DoubleClick(object sender, System.EventArgs e)
		{
			ShowFilterPropertiesDialog();
		}

		/// <summary>
		/// Returns the drawing layer behind the grid's current row, or null when there is no
		/// current item or it is not a LayerRecord.
		/// </summary>
		public LayerTableRecord GetLayerInFocus()
		{
			LayerRecord layerRecord = gridLayers_.ListManager.Current as LayerRecord;
			if(layerRecord != null)
			{
				return layerRecord.RealLayer;
			}
			return null;
		}


	}
	#endregion
}
