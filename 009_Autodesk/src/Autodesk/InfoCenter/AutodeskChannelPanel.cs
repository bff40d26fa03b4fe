/*
 * Shows the channels reported by a CommCntrSource in an editable grid and writes the user's
 * choices back to that source. The constructor stores the configuration and source before calling
 * Init. ConfigControl fills one row per channel: a check box, name, description, result count and
 * a hidden URL. SaveToConfiguration fetches the channels again, copies them into the
 * configuration's collection, rebuilds the fetched collection from the grid rows by index and
 * passes it to SignUpChannels. Cell validation limits the result count to 1..20, and a right-click
 * menu checks or unchecks every row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Autodesk.InfoCenter
{
    // This class defines the UI that allows the user to choose Autodesk RSS channels
    // It uses a datagridview
    internal class AutodeskChannelPanel : SettingsPanel
    {

        #region Fields

        private AutodeskChannelPanelConfiguration mConfiguration;
        
        private static readonly string NameColumnHeader = LocalResources.GetString("STR_NAME");
        private static readonly string DescriptionColumnHeader = LocalResources.GetString("STR_DESCRIPTION");
        
        private Label mSelectedChannelLabel;
        private ICDataGridView mChannelGridView;

        private DataGridViewCheckBoxColumn mBlankHeader;
        private DataGridViewTextBoxColumn mNameHeader;
        private DataGridViewTextBoxColumn mDescriptionHeader;
        private DataGridViewTextBoxColumn mUrlHeader;
        private DataGridViewTextBoxColumn mNumberOfResultsHeader;
        private CommCntrSource mCommCntrSource;

        public static readonly string RSSFeedsName = LocalResources.GetString("STR_RSS_FEEDS");
        private IContainer mComponents;

        /// <summary>
        /// These indices must match the order in which InitializeComponent adds the columns: check
        /// box, name, description, result count, then URL.
        /// </summary>
        private static readonly int GvColumnCheckBoxIdx = 0;
        private static readonly int GvColumnGropuIdx = 1;
        private static readonly int GvColumnDescriptionIdx = 2;
        private static readonly int GvColumnDisplayNumIdx = 3;
        private static readonly int GvColumnUrlIdx = 4;

        private Autodesk.Windows.ControlToolTip mTooltip;

        public ContextMenu mContextMenu;
        #endregion 
        #region Constructor

        /// <summary>
        /// With this constructor the configuration and source stay null, so ConfigControl only
        /// clears the update flag and SaveToConfiguration does nothing.
        /// </summary>
        public AutodeskChannelPanel() { }

        public AutodeskChannelPanel(AutodeskChannelPanelConfiguration configuration, CommCntrSource ccSrc)
            : base()
        {
            mConfiguration = configuration;
            mCommCntrSource = ccSrc;

            Init();
        }


        #endregion

        #region Exposed Methods

        public override void ConfigControl()
        {
            ConfigurationUnitCollection result;
            if (mConfiguration != null && mCommCntrSource != null)
            {
                if (mCommCntrSource.GetChannels(out result))
                {
                    // Rows are cleared only when GetChannels succeeds; on failure the grid keeps
                    // its earlier rows.
                    mChannelGridView.Rows.Clear();

                    foreach (ConfigurationUnit unit in result)
                    {
                        // Null units and units with an empty Group get no row.
                        if (unit != null && unit.Group != "")
                        {
                            int iRow = mChannelGridView.Rows.Add();

                            DataGridViewRow datRow = mChannelGridView.Rows[iRow];
                            datRow.Resizable = DataGridViewTriState.False;
                            datRow.Cells[GvColumnCheckBoxIdx].Value = unit.Checked;
                            datRow.Cells[GvColumnGropuIdx].Value = unit.Group;
                            datRow.Cells[GvColumnDescriptionIdx].Value = unit.Description;
                            datRow.Cells[GvColumnUrlIdx].Value = unit.Url;

                            // The int value type is set before the value, so edits parse as int
                            // and SaveToConfiguration's cast to int holds.
                            datRow.Cells[GvColumnDisplayNumIdx].ValueType = typeof(int);
                            datRow.Cells[GvColumnDisplayNumIdx].Value = unit.DisplayNum;
                            
                            //stop user from modifying name, description
                            datRow.Cells[GvColumnGropuIdx].ReadOnly = true;
                            datRow.Cells[GvColumnDescriptionIdx].ReadOnly = true;
                            datRow.Cells[GvColumnUrlIdx].ReadOnly = true;
                            // Only the result count and the check box stay editable.
                            datRow.Cells[GvColumnDisplayNumIdx].ReadOnly = false;
                        }
                    }
                }
            }

            // Filling the grid is not a user change, so the flag is reset after loading.
            mNeedToUpdatePalette = false;
        }

        public override void SaveToConfiguration()
        {
            if (mCommCntrSource != null)
            {
                ConfigurationUnitCollection unitCollection;
                if (mCommCntrSource.GetChannels(out unitCollection))
                {
                    bool hasData = false;
                    //copy the configuration
                    mConfiguration.mAutodeskChannelUnitCollection.Clear();
                    // The fetched channels are kept in the configuration before the fetched
                    // collection is emptied and refilled from the grid.
                    mConfiguration.mAutodeskChannelUnitCollection.Add(unitCollection);
                    //clear it
                    unitCollection.Clear();

                    //populate it from the udpated datagrid
                    for (int i = 0; i < mChannelGridView.Rows.Count && i < mConfiguration.mAutodeskChannelUnitCollection.Count; i++)
                    {
                        DataGridViewRow datRow = mChannelGridView.Rows[i];
                        if (datRow != null && mConfiguration.mAutodeskChannelUnitCollection[i] != null)
                        {
                            // The group cell supplies both the second and third constructor
                            // arguments, and the sixth argument is an empty string.
                            ConfigurationUnit tempUnit = new ConfigurationUnit(unitCollection.SubKey, datRow.Cells[GvColumnGropuIdx].Value.ToString(),
                                datRow.Cells[GvColumnGropuIdx].Value.ToString(), datRow.Cells[GvColumnUrlIdx].Value.ToString(), datRow.Cells[GvColumnDescriptionIdx].Value.ToString(),
                                "", (int)datRow.Cells[GvColumnDisplayNumIdx].Value, (bool)datRow.Cells[GvColumnCheckBoxIdx].Value);

                            unitCollection.Add(tempUnit);
                            hasData = true;
                        }
                    }

                    if (mCommCntrSource != null)
                    {
                        // SignUpChannels is called only if at least one row was converted, so an
                        // empty grid sends nothing.
                        if (hasData)
                        {
                            mCommCntrSource.SignUpChannels(unitCollection);
                        }
                    }
                }
            }
        }

        private void mChannelGridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && mContextMenu.MenuItems.Count > 0)
            {
                // While a cell editor is active, the right-click is left to the editor and no menu
                // is shown.
                if (mChannelGridView.IsCurrentCellInEditMode && mChannelGridView.EditingControl != null)
                {
                    return;
                }
                // EndEdit commits any pending cell value before the menu can change the check
                // boxes.
                mChannelGridView.EndEdit();
                
                mChannelGridView.ContextMenu.Show(mChannelGridView, new Point(e.X, e.Y), LeftRightAlignment.Right);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // mComponents is created in InitializeComponent, so it is disposed only when it exists
            // and managed cleanup is requested.
            if (disposing && mComponents != null)
            {
                mComponents.Dispose();
            }

            base.Dispose(disposing);
        }

        protected override void InitializeComponent()
        {
            mComponents = new System.ComponentModel.Container();

            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(AutodeskChannelPanel));

            mChannelGridView = new ICDataGridView();            
            mChannelGridView.SetupGridView();

            mBlankHeader = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            mNameHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mDescriptionHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mNumberOfResultsHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mUrlHeader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            mSelectedChannelLabel = new System.Windows.Forms.Label();
            mTooltip = new Autodesk.Windows.ControlToolTip();
            this.SuspendLayout();

            // 
            // mBlankHeader
            // 
            resources.ApplyResources(this.mBlankHeader, "mBlankHeader");
            // 
            // mNameHeader
            // 
            resources.ApplyResources(this.mNameHeader, "mNameHeader");
            // 
            // mDescriptionHeader
            // 
            resources.ApplyResources(this.mDescriptionHeader, "mDescriptionHeader");
            // 
            // mUrlHeader
            // 
            resources.ApplyResources(this.mUrlHeader, "mUrlHeader");
            // 
            // mNumberOfResultsHeader
            // 
            resources.ApplyResources(mNumberOfResultsHeader, "mNumberOfResultsHeader");

            mBlankHeader.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            mBlankHeader.Resizable = DataGridViewTriState.False;

            mUrlHeader.Visible = false;

            MenuItem selectAllMenuItem = new MenuItem();
            MenuItem deselectAllMenuItem = new MenuItem();

            selectAllMenuItem.Text = LocalResources.GetString("STR_SEL_ALL");
            deselectAllMenuItem.Text = LocalResources.GetString("STR_DESEL_ALL");

            selectAllMenuItem.Click += new EventHandler(SelectAll);
            deselectAllMenuItem.Click += new EventHandler(DeselectAll);

                       
            mContextMenu = new ContextMenu();
            mContextMenu.MenuItems.AddRange(new MenuItem[] { selectAllMenuItem, deselectAllMenuItem});
                        
            // 
            // mChannelListView
            // 
            resources.ApplyResources(this.mChannelGridView, "mChannelListView");
            this.mChannelGridView.Columns.AddRange(new DataGridViewColumn[] {
                mBlankHeader,
                mNameHeader,
                mDescriptionHeader,
                mNumberOfResultsHeader,
                mUrlHeader});

            this.mChannelGridView.Name = "mChannelListView";
            this.mChannelGridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mChannelGridView_MouseUp);
            this.mChannelGridView.ContextMenu = mContextMenu;
            this.mChannelGridView.CellValidating += new DataGridViewCellValidatingEventHandler(mChannelGridView_CellValidating);

            // 
            // mSelectedChannelLabel
            // 
            resources.ApplyResources(this.mSelectedChannelLabel, "mSelectedChannelLabel");
            this.mSelectedChannelLabel.Name = "mSelectedChannelLabel";

            // 
            // AutodeskChannelPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Controls.Add(this.mChannelGridView);
            this.Controls.Add(this.mSelectedChannelLabel);
            this.Name = "AutodeskChannelPanel";
            this.ResumeLayout(false);
            this.PerformLayout();

            mTooltip.SetToolTipForChildItems(mChannelGridView);
        }

        void mChannelGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == GvColumnDisplayNumIdx)
            {
                int val;
                // The formatted text must parse as an int from 1 to 20: "5" passes, while "0",
                // "25" or "abc" set Cancel and keep focus in the cell.
                if (!int.TryParse(e.FormattedValue.ToString(), out val) || val > 20 || val <= 0)
                {
                    e.Cancel = true;
                }
            }
        }

        #region Datagridview routines


        private void SelectAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in mChannelGridView.Rows)
            {
                row.Cells[GvColumnCheckBoxIdx].Value = true;
            }
            // The flag is set so the bulk change is treated as a user edit, unlike the load in
            // ConfigControl.
            IsNeedToUpdatePalette = true;
        }

        private void DeselectAll(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in mChannelGridView.Rows)
            {
                row.Cells[GvColumnCheckBoxIdx].Value = false;
            }
            IsNeedToUpdatePalette = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Columns are sized to their header text before the base load runs.
            mChannelGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader);
            base.OnLoad(e);
        }
        #endregion
    }
}
