/*
 * Shows RSS feed subscriptions in a grid and moves them between the grid and an
 * RSSPanelConfiguration. ConfigControl rebuilds the rows from two unit collections: first gray,
 * italic, read-only rows tagged FromCADMgrName, then editable rows tagged FromSettingsDlgName.
 * That row tag drives what the user may do. ChangeSelectedRSS, the buttons and RemoveRSS never
 * remove a FromCADMgrName row, and SaveToConfiguration writes back only FromSettingsDlgName rows,
 * matched to units by URL. NewRSS adds rows to the grid only, while RemoveRSS deletes from the
 * grid and from mRSSUnitCollection at once.
 */
using System.Windows.Forms;
using System.Globalization;
using System.Collections.Generic;


namespace Autodesk.InfoCenter
{
    public class RSSFeedPanel : SettingsPanel
    {
        #region Constructor
        /// <summary>
        /// Leaves mConfiguration null and does not call Init, so ConfigControl loads no rows and
        /// ChangeSelectedRSS returns at once.
        /// </summary>
        public RSSFeedPanel()
        { }

        /// <summary>
        /// The configuration must be stored before Init runs, because the grid and buttons are
        /// filled from it.
        /// </summary>
        public RSSFeedPanel(RSSPanelConfiguration config)
        {
            mConfiguration = config;
            Init();
        }
        #endregion
        #region Virtual Methods
        /// <summary>
        /// Configure the UI based on the configuration
        /// </summary>
        public override void ConfigControl()
        {
            //Remove selection change event
            mRSSSubscriptionGridView.SelectionChanged -= ChangeSelectedRSS;
            // Stays false when there is no configuration or RSS is disabled, so both buttons and
            // their menu items end up disabled.
            bool buttonEnable = false;

            // If there is no configuration or this panel is disabled, skip this step
            if ((mConfiguration != null) && mConfiguration.EnableRSS)
            {
                // Add and Remove follow EnableCustomRssFeeds, while the rows themselves are shown
                // whenever EnableRSS is set.
                buttonEnable = mConfiguration.EnableCustomRssFeeds;

                // Clear the current items
                mRSSSubscriptionGridView.Rows.Clear();

                // Add CADMgr RSS configuration units
                if (mConfiguration.CADMgrRSSUnitCollection != null)
                {
                    ConfigurationUnitCollection units = mConfiguration.CADMgrRSSUnitCollection;
                    for (int i = 0; i < units.Count; ++i)
                    {
                        ConfigurationUnit unit = units[i];
                        // Units that are null or have an empty name get no row, so the row count
                        // can be smaller than units.Count.
                        if ((unit == null) || (unit.Name == ""))
                        {
                            continue;
                        }

                        int idx = mRSSSubscriptionGridView.Rows.Add(1);
                        DataGridViewRow newRow = mRSSSubscriptionGridView.Rows[idx];
                        newRow.Resizable = DataGridViewTriState.False;
                        newRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Gray;
                        // The italic font is built from the row's inherited font so it keeps the
                        // grid's family and size.
                        newRow.DefaultCellStyle.Font = new System.Drawing.Font(newRow.InheritedStyle.Font, System.Drawing.FontStyle.Italic);
                        // This tag marks the row as fixed: ChangeSelectedRSS and RemoveRSS refuse
                        // to remove it, and SaveToConfiguration skips it.
                        newRow.Tag = FromCADMgrName;

                        newRow.Cells[GvColumnCheckBoxIdx].Value = unit.Checked;
                        newRow.Cells[GvColumnNameIdx].Value     = unit.Name;
                        newRow.Cells[GvColumnTimeIdx].Value     = unit.TimeStamp; 
                        newRow.Cells[GvColumnDescriptionIdx].Value = unit.Description;
                        newRow.Cells[GvColumnDisplayNumIdx].ValueType = typeof(int);
                        newRow.Cells[GvColumnDisplayNumIdx].Value= unit.DisplayNum;
                        newRow.Cells[GvColumnUrlIdx].Value      = unit.Url;

                        // The whole row is read-only, so the user cannot edit its check box, name
                        // or display count.
                        newRow.ReadOnly = true;
                    }
                }

                // Add Settings dialog RSSS configuration units
                if (mConfiguration.mRSSUnitCollection != null)
                {
                    ConfigurationUnitCollection units = mConfiguration.mRSSUnitCollection;

                    for (int i = 0; i < units.Count; ++i)
                    {
                        ConfigurationUnit unit = units[i];
                        if ((unit == null) || (unit.Name == ""))
                        {
                            continue;
                        }

                        int idx = mRSSSubscriptionGridView.Rows.Add(1);
                        DataGridViewRow newRow = mRSSSubscriptionGridView.Rows[idx];
                        newRow.Resizable = DataGridViewTriState.False;
                        // Rows tagged FromSettingsDlgName are the only ones SaveToConfiguration
                        // writes back and RemoveRSS deletes.
                        newRow.Tag = FromSettingsDlgName;

                        newRow.Cells[GvColumnCheckBoxIdx].Value = unit.Checked;
                        newRow.Cells[GvColumnNameIdx].Value     = unit.Name;
                        newRow.Cells[GvColumnTimeIdx].Value     = unit.TimeStamp;
                        newRow.Cells[GvColumnDescriptionIdx].Value = unit.Description;
                        newRow.Cells[GvColumnDisplayNumIdx].ValueType = typeof(int);
                        newRow.Cells[GvColumnDisplayNumIdx].Value = unit.DisplayNum;
                        newRow.Cells[GvColumnUrlIdx].Value      = unit.Url;
                        // Only the time cell is locked, so the check box, name, display count and
                        // URL of these rows stay editable.
                        newRow.Cells[GvColumnTimeIdx].ReadOnly  = true;
                    }
                }
            } // if enabled

            //Configure mNewButton & mRemoveButton
            if (!buttonEnable)
            {
                //Disable Add and Remove buttons 
                mNewButton.Enabled = false;
                // MenuItems[0] is the Add item and MenuItems[1] the Remove item, following the
                // order they are added in InitializeComponent (index 2 is the separator).
                mContextMenu.MenuItems[0].Enabled = false;

                mRemoveButton.Enabled = false;
                mContextMenu.MenuItems[1].Enabled = false;

            }
            else
            {
                // Enable Add button
                mNewButton.Enabled = true;
                mContextMenu.MenuItems[0].Enabled = true;

                // Enable Remove button, disable Remove menu item
                mRemoveButton.Enabled = true;
                // The Remove menu item starts disabled even though the button is enabled;
                // ChangeSelectedRSS enables it once a removable row is selected.
                mContextMenu.MenuItems[1].Enabled = false;
            }

            //Check whether rss is selected by default
            if (mRSSSubscriptionGridView.SelectedRows.Count > 0) 
            {
                //check whether the rss is from CAD Mgr
                if (mRSSSubscriptionGridView.SelectedRows[0].Tag.ToString() == FromCADMgrName)
                {
                    //Disable remove button 
                    mRemoveButton.Enabled = false;
                    mContextMenu.MenuItems[1].Enabled = false;
                }
            }

            mNeedToUpdatePalette = false;

            //Add selection change event
            mRSSSubscriptionGridView.SelectionChanged += ChangeSelectedRSS;
        }

        /// <summary>
        /// Write UI settings to configuration units
        /// </summary>
        public override void SaveToConfiguration()
        {
            // If there is no configuration or this panel is disabled, skip this step
            if ((mConfiguration != null) && mConfiguration.EnableCustomRssFeeds)
            {
                // Existing units are updated in place and new ones are added to this collection;
                // rows removed from the grid are not handled here, since RemoveRSS already deleted
                // their units.
                ConfigurationUnitCollection newRssList = mConfiguration.mRSSUnitCollection;
    
                // An empty grid returns before IsNeedToUpdatePalette is set.
                if(mRSSSubscriptionGridView.Rows.Count == 0)
                {
                    //RSS list has no items
                    return;
                }

                foreach (DataGridViewRow newRow in mRSSSubscriptionGridView.Rows)
                {
                    // Only Settings dialog RSSs are added to the configuration units
                    if (newRow.Tag.ToString() != FromSettingsDlgName)
                    {
                        continue;
                    }
                    
                    // Units are looked up by the URL cell. A URL that matches a unit updates it,
                    // and any other URL creates a new unit below.
                    ConfigurationUnit unit = newRssList[ newRow.Cells[GvColumnUrlIdx].Value.ToString() ];

                    if (unit != null)
                    {
                        unit.Name       = newRow.Cells[GvColumnNameIdx].Value.ToString(); 
                        unit.Checked    = (bool) newRow.Cells[GvColumnCheckBoxIdx].Value;
                        // These casts need the cells to hold a boxed bool and a boxed int;
                        // ConfigControl sets the display column's ValueType to int for this.
                        unit.DisplayNum = (int) newRow.Cells[GvColumnDisplayNumIdx].Value;
                    }
                    else
                    {
                        //fix a bug of  "description appeared as null" in save.xml
                        if (newRow.Cells[GvColumnDescriptionIdx].Value == null)
                        {
                            // When a row has no description, its name is used instead, so that
                            // ToString in the constructor call below has a value.
                            newRow.Cells[GvColumnDescriptionIdx].Value = newRow.Cells[GvColumnNameIdx].Value;
                        }

                        // A new unit gets the current time as its timestamp, and the display count
                        // goes through Convert.ToInt32 rather than a cast.
                        newRssList.Add(new ConfigurationUnit("test", 
                                                                newRow.Cells[GvColumnNameIdx].Value.ToString(),
                                                                LocalResources.GetString("STR_RSS_FEEDS"),
                                                                newRow.Cells[GvColumnUrlIdx].Value.ToString(),
                                                                newRow.Cells[GvColumnDescriptionIdx].Value.ToString(),
                                                                System.DateTime.Now.ToString(),
                                                                System.Convert.ToInt32(newRow.Cells[GvColumnDisplayNumIdx].Value), // mSearchResultsCount
                                                                (bool)newRow.Cells[GvColumnCheckBoxIdx].Value));
                    }
                }

                // Set after any non-empty save, even when no row changed.
                IsNeedToUpdatePalette = true;

                
            } // if enabled

        }

        private void mRSSSubscriptionGridView_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right click opens the menu, and only when the menu has items.
            if ((e.Button == MouseButtons.Right) && (mContextMenu.MenuItems.Count > 0))
            {
                // While a cell editor is active, the right click belongs to that editor, so no
                // menu is shown.
                if (mRSSSubscriptionGridView.IsCurrentCellInEditMode && mRSSSubscriptionGridView.EditingControl != null)
                {
                    return;
                }

                // End editing
                mRSSSubscriptionGridView.EndEdit();

                // Pops up the context menu
                mRSSSubscriptionGridView.ContextMenu.Show(mRSSSubscriptionGridView, new System.Drawing.Point(e.X, e.Y),
                    LeftRightAlignment.Right);
            }
        }

        /// <summary>
        /// Control the enabled state of the removal button according to the selected items.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeSelectedRSS( object sender, System.EventArgs e )
        {
            // The parameterless constructor leaves mConfiguration null, and every branch below
            // reads it.
            if (mConfiguration == null)
            {
                return;
            }
            if(mRSSSubscriptionGridView.SelectedRows.Count == 1)
            {
                DataGridViewRow selectedRow = mRSSSubscriptionGridView.SelectedRows[0];
                selectedRow.Resizable = DataGridViewTriState.False;

                //Check whether the selected RSS is from CAD Mgr
                if(selectedRow.Tag.ToString() == FromCADMgrName)
                {
                    //Can not remove CAD Mgr RSSs
                    mRemoveButton.Enabled = false;
                    mContextMenu.MenuItems[1].Enabled = false;

                }
                // A single FromSettingsDlgName row is removable only when custom feeds are
                // enabled.
                if(selectedRow.Tag.ToString() == FromSettingsDlgName)
                {
                    mRemoveButton.Enabled = mConfiguration.EnableCustomRssFeeds;
                    mContextMenu.MenuItems[1].Enabled = mConfiguration.EnableCustomRssFeeds;
                }
            }
            else if (mRSSSubscriptionGridView.SelectedRows.Count > 1)
            {
                //Check whether all of the RSSs are from CAD Mgr
                bool isAllProductStaffs = true;
                foreach (DataGridViewRow row in mRSSSubscriptionGridView.SelectedRows)
                {
                    // Stays true only if every selected row is FromCADMgrName; one
                    // FromSettingsDlgName row in a mixed selection enables Remove, and RemoveRSS
                    // then skips the FromCADMgrName rows.
                    isAllProductStaffs = isAllProductStaffs && row.Tag.ToString() == FromCADMgrName;

                }
                // For a mixed selection, the Remove controls follow EnableCustomRssFeeds; the
                // check below disables them when no selected row can be removed.
                mRemoveButton.Enabled = mConfiguration.EnableCustomRssFeeds;
                mContextMenu.MenuItems[1].Enabled = mConfiguration.EnableCustomRssFeeds;
                //If all of the RSSs are from CAD Mgr
                if(isAllProductStaffs)
                {
                    //Can not remove CAD Mgr RSSs
                    mRemoveButton.Enabled = false;
                    mContextMenu.MenuItems[1].Enabled = false;
                }
            }
            else // List is empty or no selection
            {
                mRemoveButton.Enabled = false;
                mContextMenu.MenuItems[1].Enabled = false;
            }

            // Repaints the button at once so its enabled look matches the new selection.
            mRemoveButton.Refresh();


        }

        #endregion Virtual Methods

        #region Override Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // mComponents is the container made in InitializeComponent, and it is disposed only on
            // an explicit Dispose.
            if (disposing && (mComponents != null))
                mComponents.Dispose();

            base.Dispose( disposing );
        }
        #endregion Override Methods

        #region Methods

        #region Private Methods
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            mComponents = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(RSSFeedPanel));

            mRSSSubscriptionGridView = new ICDataGridView();
            mRSSSubscriptionGridView.SetupGridView();
            mBlankHeader = new DataGridViewCheckBoxColumn();
            mSubscriptionHeader = new DataGridViewTextBoxColumn();
            mUpdateTimeHeader = new DataGridViewTextBoxColumn();
            mDescriptionHeader = new DataGridViewTextBoxColumn();
            mNumberOfResultsHeader = new DataGridViewTextBoxColumn();
            mUrlHeader = new DataGridViewTextBoxColumn();
            mRSSSubscriptionLabel = new Label();
            mNewButton = new Button();
            mRemoveButton = new Button();
            mTooltip = new Autodesk.Windows.ControlToolTip();
            mNewButton.FlatAppearance.BorderSize = 0;     //No border
            mNewButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            mNewButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;    //Mouse down color
            mNewButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;  //Mouse over color
            mNewButton.Click += new System.EventHandler(this.NewRSS); //Handle click event

            mRemoveButton.FlatAppearance.BorderSize = 0;     //No border
            mRemoveButton.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
            mRemoveButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;    //Mouse down color
            mRemoveButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;  //Mouse over color
            mRemoveButton.Click += new System.EventHandler(this.RemoveRSS);

            this.SuspendLayout();
            
            // Context Menu
            MenuItem addMenuItem = new MenuItem();
            MenuItem removeMenuItem = new MenuItem();
            MenuItem selectAllMenuItem = new MenuItem();
            MenuItem deselectAllMenuItem = new MenuItem();

            mContextMenu = new ContextMenu();

            addMenuItem.Text = LocalResources.GetString("STR_ADD") + "...";
            addMenuItem.Click += NewRSS;
            mContextMenu.MenuItems.Add(addMenuItem);

            removeMenuItem.Text = LocalResources.GetString("STR_REMOVE");
            removeMenuItem.Click += RemoveRSS;
            mContextMenu.MenuItems.Add(removeMenuItem);

            mContextMenu.MenuItems.Add("-");

            selectAllMenuItem.Text = LocalResources.GetString("STR_SEL_ALL");
            selectAllMenuItem.Click += SelectAll;
            mContextMenu.MenuItems.Add(selectAllMenuItem);

            deselectAllMenuItem.Text = LocalResources.GetString("STR_DESEL_ALL");
            deselectAllMenuItem.Click += DeSelectAll;
            mContextMenu.MenuItems.Add(deselectAllMenuItem);

            // 
            // mRSSSubscriptionGridView
            // 
            this.mRSSSubscriptionGridView.Columns.AddRange(new DataGridViewColumn[6] { mBlankHeader, mSubscriptionHeader, mUpdateTimeHeader, mDescriptionHeader, mNumberOfResultsHeader, mUrlHeader });
            this.mDescriptionHeader.Visible = false;            
            resources.ApplyResources(this.mRSSSubscriptionGridView, "mRSSSubscriptionListView");
            this.mRSSSubscriptionGridView.Name = "mRSSSubscriptionListView";
            this.mRSSSubscriptionGridView.SelectionChanged+= new System.EventHandler(ChangeSelectedRSS);
            this.mRSSSubscriptionGridView.MouseUp += new MouseEventHandler(mRSSSubscriptionGridView_MouseUp);
            this.mRSSSubscriptionGridView.ContextMenu = this.mContextMenu;
            this.mRSSSubscriptionGridView.CellValidating+=new DataGridViewCellValidatingEventHandler(mRSSSubscriptionGridView_CellValidating);

            // 
            // mSubscriptionHeader
            // 
            resources.ApplyResources(mSubscriptionHeader, "mSubscriptionHeader");

            // 
            // mBlankHeader
            // 
            resources.ApplyResources(mBlankHeader, "mBlankHeader");

            // 
            // mNumberOfResultsHeader
            // 
            resources.ApplyResources(mNumberOfResultsHeader, "mNumberOfResultsHeader");


            // 
            // mUpdateTimeHeader
            // 
            resources.ApplyResources(mUpdateTimeHeader, "mUpdateTimeHeader");

            // 
            // mRSSSubscriptionLabel
            // 
            resources.ApplyResources(this.mRSSSubscriptionLabel, "mRSSSubscriptionLabel");
            this.mRSSSubscriptionLabel.Name = "mRSSSubscriptionLabel";

            // 
            // mUrlHeader
            // 
            resources.ApplyResources(mUrlHeader, "mUrlHeader");

            // Add width of seperator column
            this.mBlankHeader.Width = 5;
            this.mBlankHeader.Resizable = DataGridViewTriState.False;


            // 
            // mNewButton
            // 
            System.Drawing.Icon newImage = null;
            this.mNewButton.BackColor = this.BackColor;
            resources.ApplyResources(this.mNewButton, "mNewButton");
            newImage = LocalResources.GetObject("IC_new_rss") as System.Drawing.Icon;
            if (newImage != null)
            {
                mNewButton.Image = newImage.ToBitmap();
            }
            this.mNewButton.Name = "mNewButton";
            this.mNewButton.UseVisualStyleBackColor = false;
            
            // 
            // mRemoveButton
            // 
            this.mRemoveButton.BackColor = this.BackColor;
            resources.ApplyResources(this.mRemoveButton, "mRemoveButton");
            newImage = LocalResources.GetObject("IC_remove_rss") as System.Drawing.Icon;
            if (newImage != null)
            {
                mRemoveButton.Image = newImage.ToBitmap();
            }
            this.mRemoveButton.Name = "mRemoveButton";
            this.mRemoveButton.UseVisualStyleBackColor = false;
            
            //
            //ToolTips
            //

            this.mTooltip.SetToolTip(this.mNewButton , LocalResources.GetString("STR_ADD_RSS_TIP"));
            this.mTooltip.SetToolTip(this.mRemoveButton , LocalResources.GetString("STR_REMOVE_RSS_TIP"));
            mTooltip.SetToolTipForChildItems(mRSSSubscriptionGridView);


            // 
            // RSSFeedPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mRSSSubscriptionLabel);
            this.Controls.Add(this.mNewButton);
            this.Controls.Add(this.mRemoveButton);
            this.Controls.Add(this.mRSSSubscriptionGridView);
            this.Name = "RSSFeedPanel";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void mRSSSubscriptionGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Display counts from 1 to 20 are accepted as typed. For example, typing 35 stores 20
            // and typing -3 stores 0; then RefreshEdit reloads the editor from the cell.
            if (e.ColumnIndex == GvColumnDisplayNumIdx)
            {
                int userInput;
                bool parseResult = int.TryParse(e.FormattedValue.ToString(), out userInput);
                // Text that does not parse leaves userInput at 0, as does typing 0; neither clamp
                // below applies, so RefreshEdit just restores the cell's previous value.
                if (!parseResult || userInput>20 || userInput<=0)
                {
                    if(userInput<0)
                    {
                        mRSSSubscriptionGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
                    }
                    if(userInput>20)
                    {
                        mRSSSubscriptionGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 20;
                    }
                    mRSSSubscriptionGridView.RefreshEdit();
                }

            }
            // Cancelling keeps the focus in the cell until the user types a non-empty name.
            if (e.ColumnIndex == GvColumnNameIdx 
                && e.FormattedValue.ToString() == string.Empty)
            {
                // Cancel the new value if empty
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Select all RSSs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectAll( object sender , System.EventArgs e )
        {
           // Checks every row, including the read-only FromCADMgrName rows, because setting Value
           // in code is not blocked by the row's ReadOnly flag.
           foreach(DataGridViewRow row in mRSSSubscriptionGridView.Rows)
           {
               row.Cells[GvColumnCheckBoxIdx].Value = true;
           }
           IsNeedToUpdatePalette = true;
        }

        /// <summary>
        /// Deselect all RSSs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeSelectAll( object sender , System.EventArgs e )
        {
            foreach(DataGridViewRow row in mRSSSubscriptionGridView.Rows)
            {
                row.Cells[GvColumnCheckBoxIdx].Value = false;
            }
            IsNeedToUpdatePalette = true;
        }

        private void NewRSS(object sender , System.EventArgs e )
        {
            NewRSS();
        }

        private void RemoveRSS(object sender, System.EventArgs e)
        {
            RemoveRSS();
        }
        #endregion Private Methods

        #region Public Methods
        public void NewRSS()
        {
            // Pops up the dialog to subscribe a new rss
            AddRSSSubscriptionDlg dlg = new AddRSSSubscriptionDlg();
            // Nothing changes unless the dialog returns OK.
            if (PaletteMgr.ShowDialog(this, dlg, true, false) == System.Windows.Forms.DialogResult.OK )
            {
                string name     = dlg.RSSName;
                string location = dlg.RSSLocation;
                // The "g" format gives the current culture's short date with short time, the same
                // kind of text shown in the time column.
                string date     = System.DateTime.Now.ToString("g", CultureInfo.CurrentCulture.DateTimeFormat);

                // Locations are compared without regard to letter case against every row,
                // including FromCADMgrName rows.
                if( isLocationAdded( location ) )
                {
                    System.Windows.Forms.MessageBox.Show(LocalResources.GetString("STR_DUPLICATE_SEARCH_LOCATION"));
                    return;
                }

                // Detached so that adding the row does not run ChangeSelectedRSS before its Tag is
                // set, because that handler calls ToString on the Tag.
                mRSSSubscriptionGridView.SelectionChanged -= ChangeSelectedRSS;

                // Add one row to the RSS result
                // Rows.Add(1) creates a row owned by the grid, and the row is then fetched by its
                // index.
                int idx = mRSSSubscriptionGridView.Rows.Add(1);
                DataGridViewRow newRow = mRSSSubscriptionGridView.Rows[idx];
                newRow.Resizable = DataGridViewTriState.False;
                newRow.Tag = FromSettingsDlgName;

                // A new subscription starts checked with a display count of 5, and it reaches
                // mRSSUnitCollection only when SaveToConfiguration runs.
                newRow.Cells[GvColumnCheckBoxIdx].Value = true;
                newRow.Cells[GvColumnNameIdx].Value = name;
                newRow.Cells[GvColumnUrlIdx].Value = location;
                newRow.Cells[GvColumnDisplayNumIdx].Value = 5; // MRssSearchResultsCount
                newRow.Cells[GvColumnTimeIdx].Value = date;

                string title = LocalResources.GetString("STR_RSS_CONFIRMATION");

                string contents = LocalResources.GetString("STR_SUCCESS_ADD_RSS");

                ConfirmDlg confirmDlg = new ConfirmDlg(title, contents, name, location);

                // The row stays in the grid whatever the confirm dialog returns; only the palette
                // update flag depends on OK.
                if (System.Windows.Forms.DialogResult.OK == PaletteMgr.ShowDialog(this,confirmDlg ,true, false))
                {
                    mNeedToUpdatePalette = true;
                }

                mRSSSubscriptionGridView.SelectionChanged+= ChangeSelectedRSS;
            } // if dlg.ShowDialog()

        }

        bool isLocationAdded( string location )
        {
            // Rows whose URL cell is null are skipped, so they never count as duplicates.
            for( int i=0; i<mRSSSubscriptionGridView.RowCount; ++i )
            {
                DataGridViewRow row = mRSSSubscriptionGridView.Rows[i];
                if (row.Cells[GvColumnUrlIdx].Value != null && string.Compare(row.Cells[GvColumnUrlIdx].Value.ToString(), location, true) == 0)
                    return true;
            } // for

            return false;
        }

        public void RemoveRSS()
        {
            string title = LocalResources.GetString("STR_REMOVE_SUBS");
            string promptStr = LocalResources.GetString("STR_REALLY_REMOVE_RSS?");
            if(System.Windows.Forms.MessageBox.Show(promptStr, title, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Walking from the last selected index down means each removal leaves the indices
                // still to be visited in place.
                for(int i=mRSSSubscriptionGridView.SelectedRows.Count-1;i>=0;i--)
                {
                    DataGridViewRow row = mRSSSubscriptionGridView.SelectedRows[i];
                    // Only RSSs from Settings dialog can be removed
                    if (row.Tag.ToString() != FromCADMgrName)
                    {
                        mRSSSubscriptionGridView.Rows.Remove(row);
                        // The configuration unit is removed by the row's URL, after the row has
                        // left the grid.
                        mConfiguration.mRSSUnitCollection.Remove(row.Cells[GvColumnUrlIdx].Value.ToString());
                        mNeedToUpdatePalette = true;
                    }
                }
            }
        }

        /// <summary>This event is called when the Form is displayd on the screen</summary>
        protected override void OnLoad(System.EventArgs e)
        {
            // Columns are sized to their header text before the base load runs.
            mRSSSubscriptionGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
            base.OnLoad(e);
        }
       #endregion Public Methods

        #endregion Methods

        #region Properties

        public bool IsButtonEnabled
        {
            // True only when both Add and Remove are enabled, so it is false whenever no removable
            // row is selected.
            get { return mNewButton.Enabled && mRemoveButton.Enabled;}
            
        }
        #endregion Properties

        #region Member variables
        /// <summary>
        /// Null when the parameterless constructor is used; ConfigControl, SaveToConfiguration and
        /// ChangeSelectedRSS check this before reading it.
        /// </summary>
        private RSSPanelConfiguration mConfiguration;
        private System.Windows.Forms.Label mRSSSubscriptionLabel;
        private System.Windows.Forms.Button mNewButton;
        private System.Windows.Forms.Button mRemoveButton;
        
        /// <summary>
        /// Its six columns are added in the order mBlankHeader, mSubscriptionHeader,
        /// mUpdateTimeHeader, mDescriptionHeader, mNumberOfResultsHeader, mUrlHeader, and the Gv
        /// column indices below depend on that order.
        /// </summary>
        private ICDataGridView mRSSSubscriptionGridView;
        private System.Windows.Forms.DataGridViewCheckBoxColumn    mBlankHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn     mSubscriptionHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn     mUpdateTimeHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn     mDescriptionHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn     mNumberOfResultsHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn     mUrlHeader;
        private System.Windows.Forms.ContextMenu mContextMenu;
        private System.ComponentModel.IContainer mComponents;
        private Autodesk.Windows.ControlToolTip mTooltip;

        /// <summary>The localized name of the "Subscription" column</summary>
        static readonly string SubscriptionNameColumnHeader = LocalResources.GetString("STR_SUBSCRIPTION_NAME");
        /// <summary>The localized name of the "Last Update Time" column</summary>
        static readonly string LastTimeColumnHeader = LocalResources.GetString("STR_LAST_UPDATE_TIME");




        // Grid View Column Definition
        static readonly int GvColumnCheckBoxIdx = 0;
        /// <summary>
        /// Each index must match the AddRange order in InitializeComponent: 0 check box, 1 name, 2
        /// time, 3 hidden description, 4 display count, 5 URL. Reordering either side breaks every
        /// cell lookup in this class.
        /// </summary>
        static readonly int GvColumnNameIdx = 1;
        static readonly int GvColumnTimeIdx = 2;
        static readonly int GvColumnDescriptionIdx = 3;
        static readonly int GvColumnDisplayNumIdx = 4;
        static readonly int GvColumnUrlIdx = 5;

        #endregion Member variables
    }

}
