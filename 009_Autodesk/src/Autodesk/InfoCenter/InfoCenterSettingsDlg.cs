using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.InfoCenter
{
	/// <summary>
	/// Single settings dialog: a tree of category names, each mapped by its name to a SettingsPanel
	/// shown beside the tree. Obtain it through GetInstance.
	/// </summary>
	internal class InfoCenterSettingsDlg : System.Windows.Forms.Form
	{
		#region Private Variables
		private static InfoCenterSettingsDlg mInstance;

		private	Configuration				mConfiguration;
		private	TriangleTreeView	  	    mTreeView;

		private SettingsChangedEventHandler mSettingsChanged;

        private System.Windows.Forms.Button mOkButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Button mHelpButton;
        private System.Windows.Forms.FlowLayoutPanel mContainerPanel;
        private System.Windows.Forms.FlowLayoutPanel mBtnContainer;

        // panels corresponding to each node in tree view
        private Dictionary<string, SettingsPanel> mSettingsPanelDict;
        
        // currently active panel
        private SettingsPanel mActivePanel;
        
        // Add the static class names which the panels will use to init the DictionaryEntry
        public static readonly string PanelGeneralName = LocalResources.GetString("STR_PANEL_GENERAL");
        /// <summary>
        /// These names serve as dictionary keys and as tree node keys and texts. They come from
        /// localized resources, so each must stay distinct in every language or Dictionary.Add
        /// throws.
        /// </summary>
        public static readonly string PanelSearchResultsName = LocalResources.GetString("STR_PANEL_SEARCH_RESULTS");
        public static readonly string PanelCommCenterName = LocalResources.GetString("STR_PANEL_COMM_CENTER");
        public static readonly string PanelAutodeskChannelName = LocalResources.GetString("STR_PANEL_AUTODESK_CHANNEL");
        public static readonly string PanelBalloonNotifyName = LocalResources.GetString("STR_PANEL_BALLOON_NOTIFY");
        public static readonly string PanelRSSFeedsName = LocalResources.GetString("STR_PANEL_RSS_FEEDS");

        //store the communication channel source, used to create ccsubscription 
        private CommCntrSource mCommCntrSource;
      
		#endregion

        /// <summary>
        /// The fields must be set before InitializePanels, which builds the panels from them, and
        /// the tree must exist before that. ChangePanel needs the filled dictionary.
        /// </summary>
        private InfoCenterSettingsDlg(Configuration config, CommCntrSource ccSrc)
        {
            mConfiguration = config;
            mCommCntrSource = ccSrc;
            InitializeComponent();
            InitializePanels();
            // show the panel for currently selected node
            ChangePanel();
        }

        /// <summary>
        /// The arguments are used only when no instance exists. Later calls return the existing
        /// dialog unchanged until Dispose clears it.
        /// </summary>
        public static InfoCenterSettingsDlg GetInstance(Configuration config, CommCntrSource ccSrc)
        {
            if (mInstance == null)
            {
                mInstance = new InfoCenterSettingsDlg(config, ccSrc);
            }

            return mInstance;
        }

        /// <summary>
        /// Returns null before the first creating call and after the dialog is disposed.
        /// </summary>
        public static InfoCenterSettingsDlg GetInstance()
        {
            return mInstance;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoCenterSettingsDlg));
            this.mTreeView = new TriangleTreeView();
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mHelpButton = new System.Windows.Forms.Button();
            this.mContainerPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mBtnContainer = new System.Windows.Forms.FlowLayoutPanel();

            this.StartPosition = FormStartPosition.CenterScreen;
            
            this.mContainerPanel.SuspendLayout();
            this.mBtnContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTreeView
            // 
            resources.ApplyResources(this.mTreeView, "mTreeView");
            this.mTreeView.Name = "mTreeView";
            this.mTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ChangeSelectedTreeItem);
            // 
            // mOkButton
            // 
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.Click += new System.EventHandler(this.ButtonOkClicked);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Click += new System.EventHandler(this.ButtonCancelClicked);
            // 
            // mHelpButton
            // 
            resources.ApplyResources(this.mHelpButton, "mHelpButton");
            this.mHelpButton.Name = "mHelpButton";
            this.mHelpButton.Click += new System.EventHandler(this.ButtonHelpClicked);
            // 
            // mContainerPanel
            // 
            resources.ApplyResources(this.mContainerPanel, "mContainerPanel");
            this.mContainerPanel.Controls.Add(this.mTreeView);
            this.mContainerPanel.Name = "mContainerPanel";
            // 
            // mBtnContainer
            // 
            this.mBtnContainer.Controls.Add(this.mHelpButton);
            this.mBtnContainer.Controls.Add(this.mCancelButton);
            this.mBtnContainer.Controls.Add(this.mOkButton);
            resources.ApplyResources(this.mBtnContainer, "mBtnContainer");
            this.mBtnContainer.Name = "mBtnContainer";
            // 
            // InfoCenterSettingsDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mBtnContainer);
            this.Controls.Add(this.mContainerPanel);
            this.AcceptButton = this.mOkButton;
            this.CancelButton = this.mCancelButton;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoCenterSettingsDlg";
            this.ShowInTaskbar = false;
            this.mContainerPanel.ResumeLayout(false);
            this.mBtnContainer.ResumeLayout(false);
            this.mBtnContainer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
#region Public methods
        /// <summary>
        /// Call this method to reload the stored
        /// settings into the UI
        /// </summary>
        public void ReloadSettings()
        {
            foreach(SettingsPanel curPanel in mSettingsPanelDict.Values)
            {
                if(curPanel != null)
                {
                    curPanel.ConfigControl();
                }
            }

            // expand all trees so that scrollbar are not shown in tree control
            foreach (TreeNode node in mTreeView.Nodes)
            {
                if (node.Nodes.Count > 0)
                {
                    node.Expand();
                }
            }
        }
        /// <summary> Call this method to initialize the panels
        /// for each node. If a new node/panel combination
        /// is needed add the node/panel here. </summary>
        private void InitializePanels()
        {
            // Parents must be added before their children, because the child overload looks the
            // parent up in the tree and skips the panel when the parent is absent.
            mSettingsPanelDict = new Dictionary<string, SettingsPanel>();

            // Add new settings panel correspoding the the 
            // settings category.
            // NOTE: if the provided apis can't handle the complexity
            //       then derive from the base and write a new concrete
            //       class to meet the need.

            //adding panel in depth first manner
            AddPanel(PanelGeneralName, 
                             new GeneralPanel(mConfiguration.mGeneralConfiguration,mCommCntrSource));
            AddPanel(PanelSearchResultsName, 
                             new SearchResultPanel(mConfiguration.mSearchConfiguration));


            AddPanel(PanelCommCenterName, 
                            new CommCenterPanel(mConfiguration.mCommCenterConfiguration));
            AddPanel(PanelAutodeskChannelName, 
                             new AutodeskChannelPanel(mConfiguration.mAutodeskChannelConfiguration,mCommCntrSource), 
                             PanelCommCenterName);
            AddPanel(PanelBalloonNotifyName,
                             new BalloonPanel(mConfiguration.mBalloonConfiguration), 
                             PanelCommCenterName);
            AddPanel(PanelRSSFeedsName, 
                             new RSSFeedPanel(mConfiguration.mRSSConfiguration), 
                             PanelCommCenterName);
        }

        /// <summary>
        /// Add setting panel under the root node in the tree
        /// control of the dialog settings.
        /// </summary>
        /// <param name="title">title of the panel and the node in tree control </param>
        /// <param name="pbase">setting panel to add</param>
        /// <returns>true when success, false otherwise </returns>
        public bool AddPanel(string title, SettingsPanel pbase)
        {
            mTreeView.SuspendLayout();
            // Add throws ArgumentException on a duplicate title, before any tree node is created.
            mSettingsPanelDict.Add(title, pbase);
            mTreeView.Nodes.Add(title, title);
            mTreeView.ResumeLayout();
            return true;
        }
        
        /// <summary>
        /// Add setting panel under the formed node in the tree
        /// control of the dialog settings.
        /// </summary>
        /// <param name="title">title of the panel and the node in tree control </param>
        /// <param name="pbase">setting panel to add</param>
        /// <param name="parentPanel">The parent node of the panel to add</param>
        /// <returns>true when success, false otherwise </returns>
        public bool AddPanel(string title, SettingsPanel pbase, string parentPanel)
        {
            // The parent is searched only among root nodes, so this method nests a panel at most
            // one level deep.
            TreeNode node = mTreeView.Nodes[parentPanel];
            if (node != null)
            {
                mTreeView.SuspendLayout();
                mSettingsPanelDict.Add(title, pbase);
                node.Nodes.Add(title, title);
                mTreeView.ResumeLayout();
                return true;
            }
            // When the parent is missing, neither the dictionary nor the tree is changed.
            return false;
        }

        /// <summary>
        ///  Call this method to programmatically switch to the desired panel
        /// </summary>
        /// <param name="nodeName">string of the name of the node </param>
        public void ChangeToPanel(string nodeName)
        {
            // Only root nodes are matched by text, so a nested panel's name leaves the selection
            // as it was.
            foreach (TreeNode node in mTreeView.Nodes)
                if (node.Text == nodeName)
                {
                    mTreeView.SelectedNode = node;
                    break;
                }

            ChangePanel();
        }
        /// <summary>
        /// Call this method to reciprocate the user switching panels
        /// by selecting new node in the tree.
        /// The current panel will be switched to the panel
        /// pointed by currently selected node.
        /// </summary>
        private void ChangePanel()
        {
            // With nothing selected, the General panel is shown and its node is selected.
            string strCurNode = PanelGeneralName;
            if (mTreeView.SelectedNode != null)
            {
                strCurNode = mTreeView.SelectedNode.Text;
            }
            else
            {// select from the default 
                mTreeView.SelectedNode = mTreeView.Nodes[strCurNode];
            }

            mContainerPanel.SuspendLayout();

            // remove the previous selected panel
            mContainerPanel.Controls.Remove(mActivePanel);
            // add a new selected panel
            mActivePanel = mSettingsPanelDict[strCurNode];

            // store the UpdateSearchPalette state before
            // recreate the control.
            bool isNeedUpdatePalette =  mActivePanel.IsNeedToUpdatePalette;

            // IsNeedToUpdatePalette is read before the panel joins the container and written back
            // after layout. Adding and laying out the panel therefore cannot alter the flag that
            // the update properties report.
            mContainerPanel.Controls.Add(mActivePanel);
            
            // recover after the control operation
            mContainerPanel.ResumeLayout(true);
            mContainerPanel.PerformLayout();
            // recover the UpdateSearchPalette state
            mActivePanel.IsNeedToUpdatePalette = isNeedUpdatePalette;

        }

        
        private void ChangeSelectedTreeItem(object sender, TreeViewEventArgs e)
        {
            ChangePanel();
        }

        /// <summary>
        /// Panels must write into mConfiguration before it is persisted, so the registry receives
        /// the values just edited.
        /// </summary>
        private void SaveSettings()
        {
            // trigger saving in all panels
            foreach(SettingsPanel curPanel in mSettingsPanelDict.Values)
            {
                if(curPanel != null)
                {
                    curPanel.SaveToConfiguration();
                }
            }
            
            if (mConfiguration != null)
            {
                mConfiguration.SaveToRegistry();
            } 
        }

        private void ButtonOkClicked(object sender, EventArgs e)
        {
            // Settings are saved before listeners are told, so handlers see the stored
            // configuration.
            SaveSettings(); // Store any settings to config
            
            // add if user has clicked OK then notify the user 
            // about the settings applied
            if (mSettingsChanged != null)
            {
                SettingsChangedEventArgs args = new SettingsChangedEventArgs(mConfiguration);
                mSettingsChanged(args);
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void ButtonCancelClicked(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ButtonHelpClicked(object sender, EventArgs e)
        {
            PaletteMgr.InvokeHelp(null, "SpecifyInfoCenterSettings");
        }
        #endregion
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (IDisposable disposableCtrl in this.Controls)
                    disposableCtrl.Dispose();

                // the dialog has been disposed, clear the instance handle so that
                // next time when we recreate the dialog in the same document
                // the dialog instance is not invalid
                mInstance = null;
            }

            base.Dispose(disposing);
        }

        private void InfoCenterSettingsDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            PaletteMgr.InvokeHelp(null, "SpecifyInfoCenterSettings");
        }
        #region Properties

        /// <summary> 
        /// Property to check if user has changed
        /// any setting affecting the info balloon
        /// </summary>
        /// <returns>true if user changed the 
        ///         balloon configuration, false otherwise</returns>
        public bool IsNeedToUpdateBalloon
        {
            // Each lookup in these properties throws KeyNotFoundException if the named panel was
            // not added. InitializePanels adds all six.
            get { return mSettingsPanelDict[PanelBalloonNotifyName].IsNeedToUpdatePalette; }
        }


        /// <summary> 
        /// Property to check if user has changed
        /// any setting affecting the search results section
        /// </summary>
        /// <returns>true if user changed the 
        ///         search config, false otherwise</returns>
        public bool IsNeedToUpdatePaletteSearch
        {
            get { return mSettingsPanelDict[PanelSearchResultsName].IsNeedToUpdatePalette; }
            set { mSettingsPanelDict[PanelSearchResultsName].IsNeedToUpdatePalette = value; }
        }

        /// <summary> 
        /// Property to check if user has changed
        /// any setting affecting the communication center
        /// </summary>
        /// <returns>true if user changed the 
        ///          communication sccount OR subscriptions
        ///          OR filter OR commcenter
        ///          false otherwise</returns>
        public bool IsNeedToUpdatePaletteCommCenter
        {
            get {
                    // True when any of the four communication-related panels reports a change.
                    return   (mSettingsPanelDict[PanelRSSFeedsName].IsNeedToUpdatePalette) ||
                            (mSettingsPanelDict[PanelBalloonNotifyName].IsNeedToUpdatePalette) ||
                            (mSettingsPanelDict[PanelAutodeskChannelName].IsNeedToUpdatePalette) ||
                            (mSettingsPanelDict[PanelCommCenterName].IsNeedToUpdatePalette);
                }
        }
        
        /// <summary> 
        /// Property to check if user has changed
        /// the subscription setting
        /// </summary>
        /// <returns>true if user changed the subscripiton 
        ///         setting, false otherwise </returns>
        public bool IsNeedToUpdatePollTimer
        {
            // The cast requires the General entry to stay a GeneralPanel. Any other type throws
            // InvalidCastException.
            get { return (((GeneralPanel)mSettingsPanelDict[PanelGeneralName]).IsNeedToUpdatePollTimer); }
        }

        /// <summary> 
        /// Property to check if user has changed
        /// the filter setting
        /// </summary>
        /// <returns>true if user changed the filter setting
        ///         false otherwise </returns>
        public bool IsNeedToUpdateFilter
        {
            // The same rule applies to the communication entry, which must stay a CommCenterPanel.
            get { return (((CommCenterPanel)mSettingsPanelDict[PanelCommCenterName]).mIsNeedToUpdateFilter); }
        }

        /// <summary> 
        /// Property to check if user has changed
        /// the animation setting
        /// </summary>
        /// <returns>true if user changed the animation setting
        ///         false otherwise </returns>
        public bool IsNeedToChangeAnimate
        {
            get { return (((GeneralPanel)mSettingsPanelDict[PanelGeneralName]).IsNeedToChangeanimate); }
        }

         /// <summary>
        /// Attach the setting dialog with SettingsChanged event
        /// </summary>

        public SettingsChangedEventHandler SettingsChanged
        {
            get 
            {
                // The handler is kept on the single instance, so this property reads and writes
                // that instance's delegate. With no instance, the getter returns null and the
                // setter does nothing.
                if (GetInstance() == null)
                {
                    return null;
                }
                return GetInstance().mSettingsChanged; 
            }

            set 
            {
                if (GetInstance() != null)
                {
                    // Assigning subscribes: each set adds a handler rather than replacing earlier
                    // ones.
                    GetInstance().mSettingsChanged += value;
                }
            }
        }
        #endregion
    }
}
