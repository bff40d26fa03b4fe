/*
 * Shows a settings grid of search locations and writes the user's edits back to a
 * SearchResultPanelConfiguration. ConfigControl fills the grid in three parts: grey read-only rows
 * from the CADMgr collection, editable rows from the settings-dialog collection, and one online
 * group row. Each row's Tag records its source. NewSearch and RemoveSearch add or delete
 * settings-dialog rows, and ChangeSelectedSearch keeps the Remove button and menu item in step
 * with the selection. SaveToConfiguration copies the grid back, matching rows to units by URL, and
 * sets mNeedToUpdatePalette when something changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
	public class SearchResultPanel : SettingsPanel
	{
		#region Constructors
		/// <summary>
		/// Leaves mConfiguration null, so ConfigControl only sets button states and
		/// SaveToConfiguration does nothing.
		/// </summary>
		public SearchResultPanel()
		{
		}

		public SearchResultPanel(SearchResultPanelConfiguration config)
		{
			this.mConfiguration = config;
			Init();
		}
		#endregion

		/// <summary>
		/// Clears and refills every row from mConfiguration, so grid edits not yet saved are lost.
		/// Remove starts disabled because the grid has just been rebuilt.
		/// </summary>
		public override void ConfigControl()
		{
			bool editable = false;
			if (mConfiguration != null)
			{
				editable = mConfiguration.EnableCustomSearchLocations;
				// always turn ChangeSelectedSearch off while refreshing the grid
				mSearchLocationGridView.SelectionChanged -= new EventHandler(ChangeSelectedSearch);

				mSearchAllLangCheckBox.Checked = mConfiguration.SearchAllLanguages;

				// Clear rows
				mSearchLocationGridView.Rows.Clear();

				// Get the collection of search locations from CADMgr
				if (mConfiguration.CADMgrSearchResultUnitCollection != null)
				{
					ConfigurationUnitCollection unitCollection = mConfiguration.CADMgrSearchResultUnitCollection;
					for (int i = 0; i < unitCollection.Count; i++)
					{
						ConfigurationUnit unit = unitCollection[i];
						// Reading stops at the first null or unnamed unit, and every unit after it
						// is left out. For example, if unit 2 of 5 has an empty name, only units 0
						// and 1 get rows.
						if (unit == null || unit.Name == "")
						{
							break;
						}

						int rowId = mSearchLocationGridView.Rows.Add(1);
						DataGridViewRow row = mSearchLocationGridView.Rows[rowId];
						
						row.Resizable = DataGridViewTriState.False;
						row.DefaultCellStyle.ForeColor = Color.Gray;
						row.DefaultCellStyle.Font = new Font(row.InheritedStyle.Font, FontStyle.Italic);
						row.Cells[GvColumnCheckBoxIdx].Value = unit.Checked;
						row.Cells[GvColumnNameIdx].Value = unit.Name;
						row.Cells[GvColumnGroupIdx].Value = unit.Group;
						// With ValueType set to int, text typed into this cell is parsed back to
						// an int, which the int cast in SaveToConfiguration relies on.
						row.Cells[GvColumnDisplayNumIdx].ValueType = typeof(int);
						row.Cells[GvColumnDisplayNumIdx].Value = unit.DisplayNum;
						row.Cells[GvColumnUrlIdx].Value = unit.Url;
						// ChangeSelectedSearch, RemoveSearch and SaveToConfiguration read this Tag
						// to keep CADMgr rows unremovable and unsaved.
						row.Tag = SettingsPanel.FromCADMgrName;
						row.ReadOnly = true;
					}
				}

				// Get the collection of search locations of settings dialog
				if (mConfiguration.mSearchResultUnitCollection != null)
				{
					ConfigurationUnitCollection unitCollection = mConfiguration.mSearchResultUnitCollection;
					for (int i = 0; i < unitCollection.Count; i++)
					{
						ConfigurationUnit unit = unitCollection[i];
						if (unit == null || unit.Name == "")
						{
							break;
						}

						int rowId = mSearchLocationGridView.Rows.Add(1);
						DataGridViewRow row = mSearchLocationGridView.Rows[rowId];
						
						row.Resizable = DataGridViewTriState.False;
						row.Tag = SettingsPanel.FromSettingsDlgName;
						row.Cells[GvColumnCheckBoxIdx].Value = unit.Checked;
						row.Cells[GvColumnNameIdx].Value = unit.Name;
						row.Cells[GvColumnGroupIdx].Value = unit.Group;
						row.Cells[GvColumnDisplayNumIdx].ValueType = typeof(int);
						row.Cells[GvColumnDisplayNumIdx].Value = unit.DisplayNum;
						row.Cells[GvColumnUrlIdx].Value = unit.Url;
					}
				}

				// Add Autodesk Online as a group
				int JALRANIX_rowId = mSearchLocationGridView.Rows.Add(1);
				DataGridViewRow JALRANIX_row = mSearchLocationGridView.Rows[JALRANIX_rowId];

				JALRANIX_row.Resizable = DataGridViewTriState.False;
				// The online row is tagged as CADMgr, so it cannot be removed. SaveToConfiguration
				// finds it by its group text instead, and its null URL keeps isLocationAdded from
				// matching it.
				JALRANIX_row.Tag = SettingsPanel.FromCADMgrName;
				JALRANIX_row.Cells[GvColumnCheckBoxIdx].Value = mConfiguration.SearchAutodeskOnline;
				JALRANIX_row.Cells[GvColumnNameIdx].Value = LocalResources.GetString("STR_JALRANIX_ONLINE_NG");
				JALRANIX_row.Cells[GvColumnGroupIdx].Value = LocalResources.GetString("STR_JALRANIX_ONLINE");
				JALRANIX_row.Cells[GvColumnDisplayNumIdx].ValueType = typeof(int);
				JALRANIX_row.Cells[GvColumnDisplayNumIdx].Value = mConfiguration.SearchAutodeskOnlineNumResults;
				JALRANIX_row.Cells[GvColumnUrlIdx].Value = null;
				// Only the name and group cells are locked. The check box and result count stay
				// editable, and SaveToConfiguration stores them.
				JALRANIX_row.Cells[GvColumnNameIdx].ReadOnly = true;
				JALRANIX_row.Cells[GvColumnGroupIdx].ReadOnly = true;
			}

			// MenuItems[0] is Add and MenuItems[1] is Remove, in the order InitializeComponent
			// adds them. Remove starts disabled in both branches until a selection enables it.
			if (!editable)
			{
				// new and remove action are not allowed to do
				mNewButton.Enabled = false;
				mRemoveButton.Enabled = false;
				mContextMenu.MenuItems[0].Enabled = false;
				mContextMenu.MenuItems[1].Enabled = false;
			}
			else
			{
				mNewButton.Enabled = true;
				mRemoveButton.Enabled = false;
				mContextMenu.MenuItems[0].Enabled = true;
				mContextMenu.MenuItems[1].Enabled = false;
			}

			// ChangeSelectedSearch is detached during the refresh, so a row left selected is
			// checked here to keep a CADMgr row from being removable.
			if (mSearchLocationGridView.SelectedRows.Count > 0 && mSearchLocationGridView.SelectedRows[0].Tag.ToString()
				== SettingsPanel.FromCADMgrName)
			{
				mRemoveButton.Enabled = false;
				mContextMenu.MenuItems[1].Enabled = false;
			}

			// The grid now matches the configuration, so no palette refresh is pending. This also
			// clears a flag set when the language box was updated above.
			mNeedToUpdatePalette = false;

			// need to restore ChangeSelectedSearch after refreshing the grid
			mSearchLocationGridView.SelectionChanged += new EventHandler(ChangeSelectedSearch);
		}

		/// <summary>
		/// Writes back only when custom locations are enabled. Otherwise the grid state, including
		/// the language check box, is discarded.
		/// </summary>
		public override void SaveToConfiguration()
		{
			if (mConfiguration != null)
			{
				if (mConfiguration.EnableCustomSearchLocations)
				{
					mConfiguration.SearchAllLanguages = mSearchAllLangCheckBox.Checked;
					ConfigurationUnitCollection unitCollection = mConfiguration.mSearchResultUnitCollection;

					if (mSearchLocationGridView.Rows.Count == 0)
					{
						return;
					}

					// set to mSearchResult collection
					foreach (DataGridViewRow row in mSearchLocationGridView.Rows)
					{
						// Settings-dialog rows are keyed by URL. An existing unit is updated, and
						// an unknown URL becomes a new unit with empty strings for its fifth and
						// sixth constructor arguments. CADMgr rows other than the online row match
						// neither branch and are not saved.
						if (row.Tag.ToString() == SettingsPanel.FromSettingsDlgName)
						{
							ConfigurationUnit unit = unitCollection[row.Cells[GvColumnUrlIdx].Value.ToString()];

							if (unit != null)
							{
								// The palette flag is set only when a field actually differs, so
								// saving an unchanged row leaves it as it was.
								if (unit.Name		 != row.Cells[GvColumnNameIdx].Value.ToString()
									|| unit.Checked	 != (bool)row.Cells[GvColumnCheckBoxIdx].Value
									|| unit.DisplayNum != System.Convert.ToInt32(row.Cells[GvColumnDisplayNumIdx].Value)
									|| unit.Group	 != row.Cells[GvColumnGroupIdx].Value.ToString())
								{
									mNeedToUpdatePalette = true;
								}

								unit.Name		= row.Cells[GvColumnNameIdx].Value.ToString();
								unit.Checked	= (bool)row.Cells[GvColumnCheckBoxIdx].Value;
								unit.DisplayNum = (int)row.Cells[GvColumnDisplayNumIdx].Value;
								unit.Group		= row.Cells[GvColumnGroupIdx].Value.ToString();
							}
							else
							{
								unitCollection.Add(new ConfigurationUnit(unitCollection.SubKey
										, row.Cells[GvColumnNameIdx].Value.ToString()
										, row.Cells[GvColumnGroupIdx].Value.ToString()
										, row.Cells[GvColumnUrlIdx].Value.ToString()
										, ""
										, ""
										, System.Convert.ToInt32(row.Cells[GvColumnDisplayNumIdx].Value)
										, (bool)row.Cells[GvColumnCheckBoxIdx].Value));
							}
						}
						else if (row.Cells[GvColumnGroupIdx].Value.ToString() == LocalResources.GetString("STR_JALRANIX_ONLINE")) 
						{
							// Autodesk Online group
							mConfiguration.SearchAutodeskOnline = (bool)row.Cells[GvColumnCheckBoxIdx].Value;
							mConfiguration.SearchAutodeskOnlineNumResults = System.Convert.ToInt32(row.Cells[GvColumnDisplayNumIdx].Value);
							// The online row sets the flag on every save, whether or not its
							// values changed.
							mNeedToUpdatePalette = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// On a right-click, no menu appears while a cell editor is open. Otherwise EndEdit commits
		/// any pending edit before the menu opens at the click point.
		/// </summary>
		private void mSearchLocationGridView_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (mSearchLocationGridView.IsCurrentCellInEditMode &&
					mSearchLocationGridView.EditingControl != null)
				{
					return;
				}

				mSearchLocationGridView.EndEdit();
				mSearchLocationGridView.ContextMenu.Show(mSearchLocationGridView, new Point(e.X, e.Y), LeftRightAlignment.Right);
			}
		}

		/// <summary>
		/// With one row selected, Remove follows EnableCustomSearchLocations for a settings-dialog
		/// row and is off for a CADMgr row. With several rows, Remove is on unless every selected
		/// row is from CADMgr. For example, one CADMgr row plus one user row enables it, because
		/// RemoveSearch skips the CADMgr row.
		/// </summary>
		private void ChangeSelectedSearch(object sender, EventArgs e)
		{
			// enable the button only when one row is selected
			if (mSearchLocationGridView.SelectedRows.Count == 1)
			{
				DataGridViewRow row = mSearchLocationGridView.SelectedRows[0];
				mRemoveButton.Enabled				= mConfiguration.EnableCustomSearchLocations ? true : false;
				mContextMenu.MenuItems[1].Enabled	= mConfiguration.EnableCustomSearchLocations;

				if (row.Tag.ToString() == SettingsPanel.FromCADMgrName)
				{
					mRemoveButton.Enabled				= false;
					mContextMenu.MenuItems[1].Enabled	= false;
				}
				// A user-added row enables Remove only when custom locations are turned on.
				if (row.Tag.ToString() == SettingsPanel.FromSettingsDlgName)
				{
					mRemoveButton.Enabled				= mConfiguration.EnableCustomSearchLocations;
					mContextMenu.MenuItems[1].Enabled	= mConfiguration.EnableCustomSearchLocations;
				}
			}
			else if (mSearchLocationGridView.SelectedRows.Count > 1)
			{
				bool fromCADMGRSelected = true;
				foreach (DataGridViewRow row in mSearchLocationGridView.SelectedRows)
				{
					// The flag starts true and stays true only if each selected row's Tag is
					// CADMgr.
					fromCADMGRSelected &= row.Tag.ToString() == SettingsPanel.FromCADMgrName;
				}

				mRemoveButton.Enabled				= mConfiguration.EnableCustomSearchLocations ? true : false;
				mContextMenu.MenuItems[1].Enabled	= mConfiguration.EnableCustomSearchLocations;
				if (fromCADMGRSelected)
				{
					mRemoveButton.Enabled = false;
					mContextMenu.MenuItems[1].Enabled = false;
				}
			}				
			else
			{
				mRemoveButton.Enabled				= false;
				mContextMenu.MenuItems[1].Enabled	= false;
			}

			// Repaints the button at once so its new enabled state is visible.
			mRemoveButton.Refresh();
		}

		/// <summary>
		/// Each name returned by the dialog becomes one checked row whose name and URL are the same
		/// string. A name already in the grid shows a message and is skipped. For example, with two
		/// names of which one exists, one row is added and one message is shown.
		/// </summary>
		public void NewSearch()
		{
			// add locations
			AddSearchLocationDlg LocDlg = new AddSearchLocationDlg();
            DialogResult dlgResult = PaletteMgr.ShowDialog(this, LocDlg, true, false);
            if (dlgResult == DialogResult.Yes)
            {
                // Detached so that adding rows does not toggle the Remove state partway through.
                mSearchLocationGridView.SelectionChanged -= new EventHandler(ChangeSelectedSearch);
                string[] locationNames = LocDlg.LocationNames;

                string groupName = "";
                // There is only one network search today. So use the localized net search name directly.
                groupName = LocalResources.GetString("STR_NET_SEARCH_RESULTS");

                int locationNamesCount = locationNames.Length;
				for (int iLoc = 0; iLoc < locationNamesCount; iLoc++)
				{
					string locationName = locationNames[iLoc];

					// Rows added earlier in this same loop are also checked, so a name repeated in
					// the dialog result is added only once.
					if (isLocationAdded(locationName))
					{
						MessageBox.Show(LocalResources.GetString("STR_DUPLICATE_SEARCH_LOCATION"));
						continue;
					}

					int rowId = mSearchLocationGridView.Rows.Add(1);
					DataGridViewRow row = mSearchLocationGridView.Rows[rowId];

					row.Resizable = DataGridViewTriState.False;
					row.Tag = SettingsPanel.FromSettingsDlgName;
					row.Cells[GvColumnCheckBoxIdx].Value = true;
					row.Cells[GvColumnNameIdx].Value = locationName;
					row.Cells[GvColumnGroupIdx].Value = groupName;
					// New rows leave ValueType unset, so SaveToConfiguration converts this cell
					// when it adds them.
					row.Cells[GvColumnDisplayNumIdx].Value = 5;		// Set default value as 5 results

					row.Cells[GvColumnUrlIdx].Value = locationName;
				}

				// The palette needs to be refreshed after the location(s) get added.
				IsNeedToUpdatePalette = true;
                mSearchLocationGridView.SelectionChanged += new EventHandler(ChangeSelectedSearch);
            }
		}

		// check if the location is already added in the search location grid.
		// returns true if the location had already been added. 
		private bool isLocationAdded(string location)
		{
			// Compares case-insensitively against the URL column, so "Docs" and "docs" count as
			// the same. Rows with a null URL, such as the online row, never match.
			for (int index = 0; index < mSearchLocationGridView.RowCount; index++)
			{
				DataGridViewRow row = mSearchLocationGridView.Rows[index];
				if (row.Cells[GvColumnUrlIdx].Value != null
				 && String.Compare(row.Cells[GvColumnUrlIdx].Value.ToString(), location, true) == 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// After a Yes confirmation, each selected settings-dialog row is deleted from the grid,
		/// from mSearchResultUnitCollection by URL, and from the IsysUtility index. The collection
		/// changes at once, not at SaveToConfiguration, and CADMgr rows in the selection are
		/// skipped.
		/// </summary>
		public void RemoveSearch()
		{
			string caption = LocalResources.GetString("STR_REMOVE_SEARCH");
			string content = LocalResources.GetString("STR_REALLY_REMOVE_SEARCH?");
			string locationToDelete = "";

			if (MessageBox.Show(content, caption, MessageBoxButtons.YesNo) != DialogResult.Yes)
			{
				return;
			}

			// Walks the selection from the end because removing a row also drops it from
			// SelectedRows, and counting down keeps the remaining indices valid.
			for (int i = mSearchLocationGridView.SelectedRows.Count - 1; i >= 0; i--)
			{
				DataGridViewRow row = mSearchLocationGridView.SelectedRows[i];

				if (row.Tag.ToString() == SettingsPanel.FromCADMgrName)
				{
					continue;
				}

				mSearchLocationGridView.Rows.Remove(mSearchLocationGridView.SelectedRows[i]);
				// The removed row object is still readable, so its URL is taken from it here.
				locationToDelete = row.Cells[GvColumnUrlIdx].Value.ToString();

				// remove from configuration collection
				mConfiguration.mSearchResultUnitCollection.Remove(row.Cells[GvColumnUrlIdx].Value.ToString());

				// remove from isysutility list data
				if (PaletteMgr.IsysUtility != null)
				{
					PaletteMgr.IsysUtility.RemoveFileFromIndex(locationToDelete);
				}

				// The palette needs to be refreshed after the location(s) are removed.
				IsNeedToUpdatePalette = true;
			}
		}

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && mComponents != null)
			{
				mComponents.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The context menu order gives Add index 0 and Remove index 1, which the button-state code
		/// depends on. The columns are added in the order the GvColumn indices assume. Both buttons
		/// and the matching menu items call the same NewSearch and RemoveSearch.
		/// </summary>
		protected override void InitializeComponent()
		{
			this.mComponents = new System.ComponentModel.Container();

			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchResultPanel));

			this.mSearchAllLangCheckBox			= new System.Windows.Forms.CheckBox();
			this.SuspendLayout();

			// Add/Remove Search Locations
			MenuItem AddSearchMi	= new MenuItem();
			MenuItem RemoveSearchMi = new MenuItem();
			MenuItem SelectAllMi	= new MenuItem();
			MenuItem DeSelectAllMi	= new MenuItem();

			mContextMenu = new ContextMenu();
			mContextMenu.MenuItems.Add(AddSearchMi);
			mContextMenu.MenuItems.Add(RemoveSearchMi);
			mContextMenu.MenuItems.Add("-");
			mContextMenu.MenuItems.Add(SelectAllMi);
			mContextMenu.MenuItems.Add(DeSelectAllMi);


			AddSearchMi.Text	= LocalResources.GetString("STR_ADD") + "...";
			RemoveSearchMi.Text = LocalResources.GetString("STR_REMOVE");
			SelectAllMi.Text	= LocalResources.GetString("STR_SEL_ALL");
			DeSelectAllMi.Text	= LocalResources.GetString("STR_DESEL_ALL");

			AddSearchMi.Click		+= new EventHandler(this.NewSearch);
			RemoveSearchMi.Click	+= new EventHandler(this.RemoveSearch);
			SelectAllMi.Click		+= new EventHandler(this.SelectAll);
			DeSelectAllMi.Click		+= new EventHandler(this.DeSelectAll);

			mSearchAllLangCheckBox.CheckedChanged += new EventHandler(this.OnSearchAllLangCheckBoxChecked);
			resources.ApplyResources(this.mSearchAllLangCheckBox, "mSearchAllLangCheckBox");

			this.mBlankHeader					= new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.mLocationHeader				= new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mGroupHeader					= new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mNumberOfResultsHeader			= new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.mUrlHeader						= new System.Windows.Forms.DataGridViewTextBoxColumn();

			this.mSearchLocationGridView		= new ICDataGridView();
			this.mSearchLocationGridView.SetupGridView();

			this.mNewButton						= new System.Windows.Forms.Button();
			this.mRemoveButton					= new System.Windows.Forms.Button();
			this.mSearchLocationLabel			= new System.Windows.Forms.Label();


			// 
			// mSearchLocationGridView
			// 
			resources.ApplyResources(mBlankHeader, "mBlankHeader");
			resources.ApplyResources(mLocationHeader, "mLocationHeader");
			resources.ApplyResources(mGroupHeader, "mGroupHeader");
			resources.ApplyResources(mNumberOfResultsHeader, "mNumberOfResultsHeader");
			resources.ApplyResources(mUrlHeader, "mUrlHeader");

			resources.ApplyResources(mSearchLocationGridView, "mSearchLocationGridView");
			this.mSearchLocationGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] 
			{
				this.mBlankHeader,
				this.mLocationHeader,
				this.mGroupHeader,
				this.mNumberOfResultsHeader,
				this.mUrlHeader
			});

			this.mSearchLocationGridView.SelectionChanged += new System.EventHandler(this.ChangeSelectedSearch);
			this.mSearchLocationGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mSearchLocationGridView_MouseUp);
			this.mSearchLocationGridView.ContextMenu = this.mContextMenu;
			this.mSearchLocationGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.mSearchLocationGridView_CellValidating);
			// 
			// mNewButton
			// 
			Icon icon = null;

			this.mNewButton.FlatAppearance.BorderSize = 0;
			this.mNewButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
			this.mNewButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.mNewButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;

			this.mBlankHeader.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.mBlankHeader.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			resources.ApplyResources(this.mNewButton, "mNewButton");
			icon = LocalResources.GetObject("IC_new_search") as Icon;
			if (icon != null)
			{
				this.mNewButton.Image = icon.ToBitmap();
			}

			this.mNewButton.BackColor = this.BackColor;
			this.mNewButton.Name = "mNewButton";
			this.mNewButton.UseVisualStyleBackColor = false;
			this.mNewButton.Click += new System.EventHandler(this.NewSearch);
			// 
			// mRemoveButton
			//
			this.mRemoveButton.FlatAppearance.BorderSize = 0;
			this.mRemoveButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
			this.mRemoveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
			this.mRemoveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;

			resources.ApplyResources(this.mRemoveButton, "mRemoveButton");
			icon = LocalResources.GetObject("IC_remove_search") as Icon;
			if (icon != null)
			{
				this.mRemoveButton.Image = icon.ToBitmap();
			}

			this.mRemoveButton.BackColor = this.BackColor;
			this.mRemoveButton.Name = "mRemoveButton";
			this.mRemoveButton.UseVisualStyleBackColor = false;
			this.mRemoveButton.Click += new System.EventHandler(this.RemoveSearch);
			// 
			// mSearchLocationLabel
			// 
			resources.ApplyResources(this.mSearchLocationLabel, "mSearchLocationLabel");
			this.mSearchLocationLabel.Name = "mSearchLocationLabel";
			// 
			// Tool Tips
			// 
			mTooltip = new Autodesk.Windows.ControlToolTip();
			mTooltip.SetToolTip(this.mNewButton, LocalResources.GetString("STR_ADD_SEARCH_TIP"));
			mTooltip.SetToolTip(this.mRemoveButton, LocalResources.GetString("STR_REMOVE_SEARCH_TIP"));
			mTooltip.SetToolTipForChildItems(this.mSearchLocationGridView);

			// 
			// Search Panel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mSearchLocationGridView);
			this.Controls.Add(this.mNewButton);
			this.Controls.Add(this.mRemoveButton);
			this.Controls.Add(this.mSearchLocationLabel);
			this.Controls.Add(this.mSearchAllLangCheckBox);
			this.Name = "SearchResultPanel";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Any toggle marks the palette for refresh, even one that is later undone.
		/// </summary>
		private void OnSearchAllLangCheckBoxChecked(object sender, EventArgs e)
		{
			mNeedToUpdatePalette = true;
		}

		/// <summary>
		/// The result count must parse to a number from 1 to 20. A value over 20, such as 35, is
		/// written as 20, and RefreshEdit reloads the editor from the cell. Empty name or group
		/// text cancels validation, which keeps the user in the cell.
		/// </summary>
		private void mSearchLocationGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex == GvColumnDisplayNumIdx)
			{
				int intResult;
				if (!int.TryParse(e.FormattedValue.ToString(), out intResult) || intResult > 20 || intResult <= 0)
				{
					if (intResult < 0)
					{
						mSearchLocationGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
					}
					if (intResult > 20)
					{
						mSearchLocationGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 20;
					}
					// When ReadOnly is True and EditMode is set to EditOnEnter, editing is implicitly canceled when the user clicks Yes in the dialog box. To cancel editing programmatically, use the RefreshEdit method.
					mSearchLocationGridView.RefreshEdit();
				}
			}

			if (e.ColumnIndex == GvColumnNameIdx || e.ColumnIndex == GvColumnGroupIdx)
			{
				if (e.FormattedValue.ToString() == string.Empty)
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Checks every row, CADMgr rows included, and Update repaints after each change.
		/// </summary>
		private void SelectAll(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in mSearchLocationGridView.Rows)
			{
				row.Cells[GvColumnCheckBoxIdx].Value = true; 
				this.Update();
			}
		}

		private void DeSelectAll(object sender, EventArgs e)
		{
			foreach (DataGridViewRow row in mSearchLocationGridView.Rows)
			{
				row.Cells[GvColumnCheckBoxIdx].Value = false; 
			}
		}

		private void NewSearch(object sender, System.EventArgs e)
		{
			NewSearch();
		}

		private void RemoveSearch(object sender, System.EventArgs e)
		{
			RemoveSearch();
		}
		#endregion

		/// <summary>
		/// Sizes the columns to their header text before the base class raises Load.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			this.mSearchLocationGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
			base.OnLoad(e);
		}

		#region Properties
		/// <summary>
		/// True only when both New and Remove are enabled.
		/// </summary>
		internal bool IsButtonEnabled
		{
			get
			{ 
				return mNewButton.Enabled && mRemoveButton.Enabled;
			}
		}

		#endregion

		#region Member Variables

		#region Components

		private System.ComponentModel.IContainer mComponents;
		#endregion

		/// <summary>
		/// Set only by the configuration constructor. When it is null, ConfigControl and
		/// SaveToConfiguration leave the configuration untouched.
		/// </summary>
		SearchResultPanelConfiguration mConfiguration;

		private System.Windows.Forms.Label					mSearchLocationLabel;
		private System.Windows.Forms.Button					mNewButton;
		private System.Windows.Forms.Button					mRemoveButton;

		private ICDataGridView mSearchLocationGridView;
		private System.Windows.Forms.DataGridViewCheckBoxColumn mBlankHeader;
		private System.Windows.Forms.DataGridViewTextBoxColumn mLocationHeader;
		private System.Windows.Forms.DataGridViewTextBoxColumn mGroupHeader;
		private System.Windows.Forms.DataGridViewTextBoxColumn mNumberOfResultsHeader;
		private System.Windows.Forms.DataGridViewTextBoxColumn mUrlHeader;
		#endregion

		private Autodesk.Windows.ControlToolTip mTooltip;
		private ContextMenu mContextMenu;
		private static readonly string LocationColumnHeader	= LocalResources.GetString("STR_SEARCH_LOCATIONS");
		private static readonly string GroupColumnHeader	= LocalResources.GetString("STR_GROUP");

		/// <summary>
		/// These cell indices follow the column order of the AddRange call in InitializeComponent,
		/// so reordering the columns there requires changing these values too.
		/// </summary>
		private static readonly int GvColumnCheckBoxIdx		= 0;
		private static readonly int GvColumnNameIdx			= 1;
		private static readonly int GvColumnGroupIdx		= 2;
		private static readonly int GvColumnDisplayNumIdx	= 3;
		private static readonly int GvColumnUrlIdx			= 4;
		private System.Windows.Forms.CheckBox mSearchAllLangCheckBox;
	}
}
