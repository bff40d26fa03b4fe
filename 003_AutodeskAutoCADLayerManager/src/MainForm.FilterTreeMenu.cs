/*
 * Handles the layer manager form's events: idle refresh, loading, Apply and OK, and the context
 * menus of the filter tree and the layer grid. It also shows or hides the two built-in filter
 * nodes for unreconciled layers and viewport overrides. Most menu items come as a Click handler
 * and an Update handler, where Update sets Enabled and Visible from the current selection. All
 * handlers share mgr_, which holds the current filter proxy, the current view and all layer
 * records. Each node in tvFilters_ carries its LayerFilterProxy in Tag. The toolBarClick_ flag is
 * set only while a toolbar button replays its menu item, so new filters and groups go to the root.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// Summary description for MainForm
    /// </summary>
    public sealed partial class MainForm: Form
    {
        #region -event handlers-

        /// <summary>
        /// Runs each time the application goes idle. It refreshes the enabled state of every button
        /// on both toolbars and rewrites both status panels, so this runs very often and should
        /// stay cheap.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            foreach (ToolBarButton tbButton in tbList_.Buttons)
                tbButton.UpdateItem();

            foreach (ToolBarButton tbButton in tbTree_.Buttons)
                tbButton.UpdateItem();

            // A null or empty description selects the status format without a description.
            // Otherwise the layer name and description both fill the longer format.
            string? currentLayerDescription = (string)mgr_.CurrentLayer.Description;

            if (currentLayerDescription == null || currentLayerDescription.Length == 0)
                statusBarPanelCurrent_.Text = String.Format(LocalResources.GetString ("CurrentLayerStatusText"), mgr_.CurrentLayer.Name);
            else
                statusBarPanelCurrent_.Text = String.Format(LocalResources.GetString ("CurrentLayerStatusTextWithDescription"), mgr_.CurrentLayer.Name, currentLayerDescription);

            // count2 counts only the view's rows from IndexOfFirstLayer to the end. For example,
            // Count 10 with IndexOfFirstLayer 3 gives 7. If IndexOfFirstLayer is negative, Count
            // minus Count gives 0.
            int count2 = mgr_.CurrentView.Count - (mgr_.CurrentView.IndexOfFirstLayer < 0 ? mgr_.CurrentView.Count : mgr_.CurrentView.IndexOfFirstLayer);
            statusBarPanelOverall_.Text = String.Format(LocalResources.GetString("OverallStatusText"), mgr_.CurrentFilterProxy.Name, mgr_.AllLayers.Count,  count2);
        }

        // type
        //  0 - Unreconciled
        //  1 - Viewport Override
        public void ShowHideBuiltInFilterProxy(int type)
        {
            // Type 0 looks up the unreconciled filter by its localized name, and any other value
            // looks up the viewport overrides filter. Only types 0 and 1 run a scan below, so for
            // any other value display stays false and an existing node is removed.
            string filterName = null!;
            
            if(type == 0)// this is not a bug, unreconciled filter will display Unreconciled 
                filterName = LocalResources.GetString("FilterProxy_UnreconcileNew");
            else //type = 1 this is not a bug, viewport overrides filter will display Viewport Overrides
                filterName = LocalResources.GetString("FilterProxy_ViewportOverrides");

            // If no filter with that name exists, the tree is left untouched. This variable holds
            // whichever built-in filter was found, for either type.
            LayerFilterProxy? viewportOverridesFilter = mgr_.FindFilter(filterName);
            
            if (viewportOverridesFilter == null)
                return;

            // display becomes true as soon as one layer qualifies. If AllLayers is empty, or no
            // layer qualifies, it stays false and the node is removed below.
            bool display = false;
            

            // Unreconcile new
            if(type == 0)
            {
                // See what LAYEREVAL/H is set to...
                short layerevalVar = (short) Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable ("LAYEREVAL");
            
                // ... and what LAYEREVAL/H means
                // 0 - Never filter changes
                // 1 - Filter changes to -XREF Dependent layers
                // 2 - Filter changes to Xrefs or any new layers 
                //		that have been created programmatically

                // We perform different logic based on these 
                // different settings of LAYEREVAL.
                // We need to test whether the LAYER 0 is reconciled,
                // and if it is not, then we are guaranteed to have at 
                // least one filtered layer.

                TransactionManager tm = mgr_.CurrentDatabase.TransactionManager;
                // The layer 0 id serves twice: to read its reconciled flag, and to keep layer 0
                // out of the LAYEREVAL 2 test.
                ObjectId layerZeroId = SymbolUtilityServices.GetLayerZeroId (mgr_.CurrentDatabase);
                // Layer 0 is opened for read through the current database's transaction manager
                // only to read IsReconciled.
                LayerTableRecord ltr = tm.GetObject(layerZeroId, OpenMode.ForRead) as LayerTableRecord;

                // The per-layer scan runs only when layer 0 reports IsReconciled. Otherwise
                // display keeps its false value for this type.
                if (ltr.IsReconciled)
                {
                    foreach (LayerRecord lr in mgr_.AllLayers)
                    {
                        // With LAYEREVAL 1, a layer qualifies if it is dependent and unreconciled.
                        // With LAYEREVAL 2, any unreconciled layer qualifies except layer 0 and
                        // the Defpoints layer of that layer's own database. With LAYEREVAL 0,
                        // neither clause can be true, so no layer qualifies.
                        bool del = (layerevalVar == 1 && lr.RealLayer.IsDependent && !lr.IsReconciled) || 
                            (layerevalVar == 2 && !lr.IsReconciled && layerZeroId != lr.RealLayer.ObjectId && SymbolUtilityServices.GetLayerDefpointsId(lr.RealLayer.Database) != lr.RealLayer.ObjectId);
                    
                        if (del)
                        {
                            display = true;
                            break;
                        }
                    }	
                }
                
            }

            //viewport override new
            if(type == 1)
            {
                // For viewport overrides, one layer with IsOverride set is enough to show the
                // node.
                foreach (LayerRecord lr in mgr_.AllLayers)
                {
                    bool del = (type == 1 && lr.IsOverride);

                    if (del)
                    {
                        display = true;
                        break;
                    }
                }	
            }
                
            // Built-in nodes live directly under the node of the root filter proxy, and both the
            // lookup and the add or remove below use that branch.
            TreeNode propertyBranchRoot = tvFilters_.FindNode(null, mgr_.RootFilterProxy);
            TreeNode unreconciledNode = tvFilters_.FindNode(propertyBranchRoot, viewportOverridesFilter);
            bool nodesChanged = false;

            // A node is added only if it should show and is absent, and removed only if it should
            // hide and is present, so repeated calls leave the tree unchanged.
            if (display && unreconciledNode == null)
            {
                tvFilters_.AddNode(propertyBranchRoot.Nodes, viewportOverridesFilter);
                // The layer list only needs rebuilding when filters are also shown as rows in it.
                if (mgr_.DisplayFiltersInLayerList)
                    nodesChanged = true;
            }

            if (!display && unreconciledNode != null)
            {
                // The selection moves to the parent before removal, so the tree never keeps a
                // removed node as its selected node.
                if (unreconciledNode == tvFilters_.SelectedNode)
                    tvFilters_.SelectedNode = unreconciledNode.Parent;
                Debug.Assert(unreconciledNode.Parent != null);
                tvFilters_.Remove(propertyBranchRoot.Nodes, unreconciledNode);
                if (mgr_.DisplayFiltersInLayerList)
                    nodesChanged = true;
            }

            // Rebuilds the current view from the selected node's proxy, or from the root branch
            // when nothing is selected. This makes a row for the added or removed filter appear or
            // disappear.
            if (nodesChanged)
            {
                TreeNode selNode = tvFilters_.SelectedNode ?? propertyBranchRoot;
                mgr_.CurrentView.SetCurrentView((LayerFilterProxy)selNode.Tag, mgr_.DisplayFiltersInLayerList, mgr_.InvertFilter);
            }

        }

        /// <summary>
        /// Re-evaluates both built-in nodes, unreconciled (0) first and then viewport overrides
        /// (1). It is called after loading and after each Apply.
        /// </summary>
        public void ShowHideBuiltInFilterProxy()
        {
            for (int type = 0; type < 2; type++)
            {
                ShowHideBuiltInFilterProxy(type);
            }
        }
        
        /// <summary>
        /// Initialize must run before InitializeColumns and InitializeTree, which read mgr_ and its
        /// CurrentView. ShowHideBuiltInFilterProxy needs the built tree, because it looks nodes up
        /// in it. A filter passed in becomes the selected node. With none, the first node is
        /// selected unless the current-layer-filter setting is on.
        /// </summary>
        void LoadConfiguration (Autodesk.AutoCAD.DatabaseServices.Database db, LayerFilter? filter)
        {
            // first hook up events
            tvFilters_.WireEvents (mgr_, imageList1_);

            mgr_.Initialize (db, false, filter);
            gridLayers_.InitializeColumns (mgr_, mgr_.CurrentView, imageList1_, false);
            tvFilters_.InitializeTree ();
            
            ShowHideBuiltInFilterProxy();

            // select a node in the tree
            if (filter != null)
                tvFilters_.SelectedNode = mgr_.CurrentFilterProxy.TreeNode;
            else if (!Autodesk.AutoCAD.Internal.LayerUtilities.UseCurrentLayerFilter)
                tvFilters_.SelectedNode = tvFilters_.Nodes[0];
            
            // Apply starts disabled after loading. btnApply__Click disables it again after each
            // commit.
            btnApply_.Enabled = false;

            // hook up some view events
            mgr_.CurrentView.ListChanged += CurrentView_ListChanged;
            // The view events are attached only after Initialize has built mgr_.CurrentView.
            mgr_.CurrentLayerChanged += mgr__CurrentLayerChanged;
            
            // assign invert checkbox
            checkBoxInvert_.Checked = mgr_.InvertFilter;

            // Remove / Add layer usage form Configuration File
            if (mgr_.ShowLayerUsage)
                checkBoxLayerUsage_.Checked = mgr_.ShowLayerUsage;
            else mgr_.GenerateLayerUsageData();
        }

        /// <summary>
        /// Gives callers outside the form access to the same manager that all handlers here use.
        /// </summary>
        public LayerViewManager LayerViewManager
        {
            get
            {
                return mgr_;
            }
        }
        #region UI Update Handlers

        /// <summary>
        /// Write-only switch for the whole form. Re-enabling it also forces a grid layout pass.
        /// </summary>
        bool NativeEnabled
        {
            set 
            { 
                Enabled = value; 
                
                // RefreshUI.  Workaround.  Grid won't refresh without this
                if (value)
                    gridLayers_.PerformLayout();
            }
        }

        #endregion // UI Udpate Handlers

        /// <summary>
        /// Apply disables the form and shows the wait cursor while committing. The finally block
        /// restores the cursor and re-enables the form even if Commit throws, though in that case
        /// Apply stays enabled.
        /// </summary>
        private void btnApply__Click(object sender, EventArgs e)
        {
            NativeEnabled = false;

            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                // The grid selection is saved before the commit and restored after the screen
                // update, so the same rows stay selected afterwards.
                gridLayers_.SaveSelection ();

                mgr_.Commit (true);
                // The built-in filter nodes are re-evaluated against the committed layer state.
                ShowHideBuiltInFilterProxy();
                
                // Graphics are flushed for the active document and the screen updated, so the
                // drawing shows the committed layer changes.
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.TransactionManager.FlushGraphics ();
                Autodesk.AutoCAD.ApplicationServices.Application.UpdateScreen ();
                
                gridLayers_.RestoreSelection ();
                
                // disable the approch button now that we've appraoched
                btnApply_.Enabled = false;
            }
            finally
            {
                Cursor.Current = oldCursor;
                
                NativeEnabled = true;
            }
        }

        /// <summary>
        /// OK sets okClosed_ and disables the form before committing with false. Unlike Apply, it
        /// never re-enables the form.
        /// </summary>
        private void btnOK__Click(object sender, EventArgs e)
        {
            okClosed_ = true;
            NativeEnabled = false;
            
            mgr_.Commit (false);
        }

        /// <summary>
        /// Each toolbar button keeps its menu item in Tag, so a toolbar click runs the same Click
        /// handler as the menu. toolBarClick_ is true only during PerformClick, and the finally
        /// block clears it even if the handler throws.
        /// </summary>
        private void OnToolbarButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            try
            {
                toolBarClick_ = true;
                
                MenuItem mi = (MenuItem)e.Button.Tag;
                mi.PerformClick();
            }
            finally
            {
                toolBarClick_ = false;
            }
        }

        /// <summary>
        /// Groups and dynamically generated filters cannot be edited and report OK without opening
        /// anything. A caller such as the new-filter handler therefore never removes them as
        /// cancelled. This early return happens before the form is disabled.
        /// </summary>
        public DialogResult ShowFilterPropertiesDialog()
        {
            // Can't edit the properties of a predefined group or a group hacked into
            // place by the ACPropertyDatabase subsystem.
            if (mgr_.CurrentFilter is LayerGroup || mgr_.CurrentFilter.DynamicallyGenerated)
                return DialogResult.OK;   // just pretend he hit ok

            try
            {
                NativeEnabled = false;

                // ShowEditor returns OK, Cancel or ShowManaged. ShowManaged means the managed
                // FilterEditor is opened here, and its modal result is turned into OK or Cancel.
                LayerFilter.DialogResult dlgResult = mgr_.CurrentFilter.ShowEditor();

                if (dlgResult == LayerFilter.DialogResult.ShowManaged)
                {
                    // The description item is taken out of the grid header context menu before
                    // that menu is handed to the FilterEditor.
                    cmGridHeader_.MenuItems.Remove(ID_LISTHEADERCTX_DESCRIPTION);
                    
                    FilterEditor dlg = new FilterEditor(mgr_, mgr_.CurrentFilterProxy, imageList1_, cmGridHeader_);

                    if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog (this, dlg) == DialogResult.OK)
                        dlgResult = LayerFilter.DialogResult.OK;
                    else    /*Cancel*/
                        dlgResult = LayerFilter.DialogResult.Cancel;
                }

                if (dlgResult == LayerFilter.DialogResult.OK)
                {
                    // refresh the TreeNode
                    LayerFilterProxy dlgProxy = mgr_.CurrentFilterProxy;
                    // it's important to refresh the list BEFORE the tree node
                    // because if the node isn't selected, the tree view will
                    // change the selection, effectively reseting the list view.
                    // Clearing the current view and setting it again here prevents
                    // this from happening.
                    mgr_.CurrentView.SetCurrentView(dlgProxy, mgr_.DisplayFiltersInLayerList, mgr_.InvertFilter);

                    // The tree node is rebuilt only after the view has been reset to the edited
                    // proxy.
                    RefreshFilterNode(dlgProxy.RealFilter);

                    return DialogResult.OK;
                }
                else
                {
                    // Any result other than OK is returned as Cancel. Debug builds assert that it
                    // really was Cancel.
                    Debug.Assert(dlgResult == LayerFilter.DialogResult.Cancel);
                    return DialogResult.Cancel;
                }
            }
            finally
            {
                // Re-enables the form on every path through the try, including an exception from
                // the editor.
                NativeEnabled = true;
            }
        }

        /// <summary>
        /// Rebuilds the tree node for a filter while keeping its selected and expanded state. It
        /// throws NullReferenceException if the filter's proxy has no node.
        /// </summary>
        public void RefreshFilterNode(LayerFilter filter)
        {
            LayerFilterProxy newProxy = mgr_.MapFilterToProxy(filter);

            TreeNode? oldNode = newProxy.TreeNode ?? throw new NullReferenceException();
            bool selected = oldNode.IsSelected;

            // The old node is taken out of the manager's map before it leaves the tree. The proxy
            // is then fetched again through MapFilterToProxy rather than reused.
            mgr_.RemoveNodeFromMap(oldNode);

            FilterTree tree = (FilterTree)oldNode.TreeView;

            // Top-level nodes have no parent, so they are removed from the tree's own node
            // collection.
            if (oldNode.Parent != null)
                tree.Remove(oldNode.Parent.Nodes, oldNode);
            else
                tree.Remove(tree.Nodes, oldNode);

            newProxy = mgr_.MapFilterToProxy(filter);

            LayerFilterProxy parentProxy = mgr_.MapFilterToProxy(filter.Parent);
            // The proxy is re-added under its parent filter's proxy, which puts a fresh node at
            // that place in the tree.
            mgr_.AddExistingFilterProxy(parentProxy, newProxy, true);

            if (selected)
                newProxy.TreeNode!.TreeView!.SelectedNode = newProxy.TreeNode;

            // IsExpanded is read from the old, already removed node, whose state was kept when it
            // was detached.
            if (oldNode.IsExpanded)
                newProxy.TreeNode.Expand();
        }
        
        /// <summary>
        /// Reloads every layer from the manager and keeps the same grid rows selected.
        /// </summary>
        public void RefreshLayerList()
        {
            gridLayers_.SaveSelection ();
            mgr_.ReloadLayers ();
            gridLayers_.RestoreSelection ();
        }
        
		private void ID_MENUITEM_TREECTX_NEWFILTER_Click(object sender, EventArgs e)
		{
            // The Apply state is saved so that a cancelled new filter leaves Apply as it was.
            bool oldEnabledValue = btnApply_.Enabled;
			RestoreTree ();

			// add a new filter
			LayerFilterProxy proxy = mgr_.MapFilterToProxy (new LayerFilter ());

			// The new filter gets a name from the localized base name that no existing filter
			// uses.
			proxy.Name = mgr_.GetNextUniqueFilterName (LocalResources.GetString ("PropertiesFilter"));

			// hack.  if this routine is called it's because an 
			// item in the toolbar was clicked and we should add it to the root
			// not into the selected node
			if (toolBarClick_)
				mgr_.AddFilterProxy (null!, proxy);
			else
				mgr_.AddFilterProxy (mgr_.CurrentFilterProxy, proxy);

			// If the properties dialog is cancelled, the current filter proxy is removed and Apply
			// is put back to its saved state.
			if (ShowFilterPropertiesDialog () == DialogResult.Cancel)
            {
				mgr_.RemoveFilterProxy (mgr_.CurrentFilterProxy);
                btnApply_.Enabled = oldEnabledValue;
            }
		}

        /// <summary>
        /// From the toolbar it is always enabled, since the new filter goes to the root. From the
        /// menu it needs exactly one selected node whose filter allows nesting.
        /// </summary>
        private void ID_MENUITEM_TREECTX_NEWFILTER_Update(object sender, UpdateUIEventArgs e)
        {
            if (e.ToolbarUpdate)
                e.Enabled = true;
            else if (tvFilters_.SelectedNodes.Count == 1 &&
				((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter.AllowNested)
                e.Enabled = true;
            else
                e.Enabled = false;
        }

		/// <summary>
		/// Creates a group with a unique name, places it at the root (toolbar) or under the current
		/// proxy (menu), then opens the selected node's label for editing.
		/// </summary>
		private void ID_MENUITEM_TREECTX_NEWGROUP_Click(object sender, EventArgs e)
		{
			RestoreTree ();

			// add a new group
			LayerFilterProxy proxy = mgr_.MapFilterToProxy (new LayerGroup ());
			
			proxy.Name = mgr_.GetNextUniqueFilterName (LocalResources.GetString ("GroupFilter"));

			// hack.  if this routine is called it's because an 
			// item in the toolbar was clicked and we should add it to the root
			// not into the selected node
			if (toolBarClick_)
				mgr_.AddFilterProxy (null!, proxy);
			else
				mgr_.AddFilterProxy (mgr_.CurrentFilterProxy, proxy);

			tvFilters_.SelectedNode.BeginEdit ();
		}

        /// <summary>
        /// From the menu it needs exactly one selected node, which must be a group or a top-level
        /// filter (no parent).
        /// </summary>
        private void ID_MENUITEM_TREECTX_NEWGROUP_Update(object sender, UpdateUIEventArgs e)
        {
            if (e.ToolbarUpdate)
                e.Enabled = true;
            else if (tvFilters_.SelectedNodes.Count == 1 &&
                (((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter is LayerGroup ||
                ((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter.Parent == null))
                e.Enabled = true;
            else
                e.Enabled = false;
        }

		private void ID_MENUITEM_TREECTX_RENAME_Click(object sender, EventArgs e)
		{
			// Starts editing the label of the selected node.
			tvFilters_.SelectedNode.BeginEdit ();
		}

        /// <summary>
        /// Rename needs exactly one selected node whose filter allows renaming.
        /// </summary>
        private void ID_MENUITEM_TREECTX_RENAME_Update(object sender, UpdateUIEventArgs e)
        {
            if (tvFilters_.SelectedNodes.Count == 1 && 
                ((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter.AllowRename)
                e.Enabled = true;
            else
                e.Enabled = false;
        }



		private void ID_MENUITEM_TREECTX_DELETE_Click(object sender, EventArgs e)
		{
            // The selection is copied into an array first, so the loop does not walk a collection
            // that removing proxies may change.
            TreeNode[] nodes = new TreeNode[tvFilters_.SelectedNodes.Count];
            tvFilters_.SelectedNodes.CopyTo(nodes, 0);

			for (int i = 0; i < nodes.Length; i++)
			{
                // check to see if it is already removed.  don't know exactly how it is being removed....
                if (tvFilters_.Contains(nodes[i]))
                {
				    LayerFilterProxy proxy = (LayerFilterProxy)nodes[i].Tag;
                    
                    // Filters that forbid deletion are skipped silently. Allowed ones are disposed
                    // only after their proxy has been removed.
                    if (proxy.RealFilter.AllowDelete)
                    {
				        mgr_.RemoveFilterProxy (proxy);
                        proxy.RealFilter.Dispose();
                    }
                }
			}
		}

        /// <summary>
        /// Enabled if any selected node allows deletion. The Click handler then skips the nodes
        /// that do not.
        /// </summary>
        private void ID_MENUITEM_TREECTX_DELETE_Update(object sender, UpdateUIEventArgs e)
        {
            e.Enabled = false;
            
            foreach (TreeNode treeNode in tvFilters_.SelectedNodes)
            {
                if (((LayerFilterProxy)treeNode.Tag!).RealFilter.AllowDelete)
                {
                    e.Enabled = true;
                    break;
                }
            }
        }
        
		private void ID_MENUITEM_TREECTX_PROPERTIES_Click(object sender, EventArgs e)
		{
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;
            
            ShowFilterPropertiesDialog ();
		}

        /// <summary>
        /// Shows the item only under the same conditions ShowFilterPropertiesDialog accepts:
        /// exactly one node, not dynamically generated, and not a group.
        /// </summary>
        private void ID_MENUITEM_TREECTX_PROPERTIES_Update(object sender, UpdateUIEventArgs e)
        {
            LayerFilter filter = ((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter;

            if (tvFilters_.SelectedNodes.Count == 1 && !filter.DynamicallyGenerated && !(filter is LayerGroup))
            {
                e.Visible = true;
                e.Enabled = true;
            }
            else
            {
                e.Enabled = false;
                e.Visible = false;
            }
        }

        /// <summary>
        /// Adding or replacing layers by selection is offered only for a single selected group, and
        /// only while the filter is not inverted.
        /// </summary>
        private void ID_MENUITEM_TREECTX_SELECTLAYERS_Update(object sender, UpdateUIEventArgs e)
        {
            // default to removing the item
            e.Visible = false;
            e.Enabled = false;

            if (tvFilters_.SelectedNodes.Count == 1 && ((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter is LayerGroup && !mgr_.InvertFilter)
            {
                e.Visible = true;
                e.Enabled = true;
            }
        }

        /// <summary>
        /// Asks for a selection in the active document's editor. If the prompt is not OK, nothing
        /// changes. With replace set, every layer row is removed from the view first. Then the
        /// layer of each selected entity is added once, and the filter record and view are
        /// refreshed a single time.
        /// </summary>
        void AddOrReplaceLayers(bool replace, string prompt)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;

            // active document may have changed, so we need to
            // obtain this every time
            Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            
            // select
            Autodesk.AutoCAD.EditorInput.PromptSelectionResult psr = ed.GetSelection ();

            if (psr.Status == Autodesk.AutoCAD.EditorInput.PromptStatus.OK)
            {
                if (replace)
                {
                    LayerView view = mgr_.CurrentView;

                    // remove all the layers from the current view
                    for (int i=view.Count-1; view.IndexOfFirstLayer >= 0 && i>=view.IndexOfFirstLayer; i--)
                        view.RemoveLayer (mgr_.CurrentFilterProxy, (LayerRecord)view[i], false);
                }
                
                TransactionManager tm = mgr_.CurrentDatabase.TransactionManager;
                
                // add selection set to group
                foreach (Autodesk.AutoCAD.DatabaseServices.ObjectId lid in psr.Value.GetObjectIds ())
                {
                    // Each entity is opened for read only to get its LayerId, and the finally
                    // block disposes it even if mapping the layer throws.
                    Autodesk.AutoCAD.DatabaseServices.Entity ent = (Autodesk.AutoCAD.DatabaseServices.Entity)tm.GetObject (lid, OpenMode.ForRead);
                    try
                    {
                        LayerRecord lr = mgr_.MapLayerIdToLayerRecord (ent.LayerId);

                        // The IndexOf check ensures that several entities on one layer add that
                        // layer only once.
                        if (mgr_.CurrentView.IndexOf (lr) < 0)
                            mgr_.CurrentView.AddLayer (mgr_.CurrentFilterProxy, lr, false);
                    }
                    finally
                    {
                        ent.Dispose();
                    }
                }
                
                // The filter record is invalidated and the view reset once after the whole batch,
                // not once per layer.
                mgr_.CurrentFilterProxy.FilterRecord.Invalidate ();
                mgr_.CurrentView.FireReset ();
            }
        }

        private void ID_MENUITEM_TREECTX_SELECTLAYERS_ADD_Click(object sender, EventArgs e)
        {
            AddOrReplaceLayers (false, LocalResources.GetString ("SelectObjectsForAdd"));
        }

        private void ID_MENUITEM_TREECTX_SELECTLAYERS_REPLACE_Click(object sender, EventArgs e)
        {
            AddOrReplaceLayers (true, LocalResources.GetString ("SelectObjectsForReplace"));
        }

        /// <summary>
        /// Turns a filter into a group with the same name. The group takes the ids of every layer
        /// row in the current view and receives the filter's nested filters. It then replaces the
        /// old filter under the same parent and in the manager. The same tree node and proxy stay
        /// in place, and only RealFilter and the node's images change.
        /// </summary>
        private void ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP_Click(object sender, EventArgs e)
        {
            LayerFilterProxy oldProxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;

            
            // create the filter group
            LayerGroup newFilter = new LayerGroup ();

            foreach (object o in mgr_.CurrentView)
            {
                LayerRecord? record = o as LayerRecord;
                
                if (record != null)
                {
                    Debug.Assert(mgr_.MapLayerNameToLayerRecord(record.Name) != null);
                    newFilter.LayerIds.Add(record.RealLayer.ObjectId);
                }
            }
            
            LayerFilter parent = oldProxy.RealFilter.Parent;
            // hack.  remove the one and then add it back here
            parent.NestedFilters.Remove (oldProxy.RealFilter);


            LayerFilterCollection oldFilters = oldProxy.RealFilter.NestedFilters;
            LayerFilterCollection newFilters = ((LayerFilter)newFilter).NestedFilters;

            // fill up the new filter group with the old filters
            foreach (LayerFilter f in oldFilters.Cast<LayerFilter>().ToList())
            {
                oldFilters.Remove (f);
                newFilters.Add (f);
            }
            
            // remove the old filter (from the list too!), and add in the new one
            parent.NestedFilters.Add (newFilter);
            // The group takes the old filter's name, so the node label stays the same.
            newFilter.Name = oldProxy.RealFilter.Name;

            mgr_.ReplaceFilterForProxy (oldProxy.RealFilter, newFilter);

            // release the filter
            oldProxy.RealFilter.Dispose();
            
            // update the proxy
            oldProxy.RealFilter = newFilter;
            
            // from the assignment above, cause the images to be reloaded
            int imgIndex, selImgIndex;
            // The images are looked up again because the node now stands for a group instead of a
            // filter.
            mgr_.GetImages (newFilter, oldProxy.TreeNode.TreeView.ImageList, out imgIndex, out selImgIndex);
            oldProxy.TreeNode.ImageIndex = imgIndex;
            oldProxy.TreeNode.SelectedImageIndex = selImgIndex;
        }

        /// <summary>
        /// Enabled only for one selected node whose filter meets all of these: not an id filter,
        /// not dynamically generated, deletable, with a parent that is dynamically generated or an
        /// id filter, and with at least one nested filter.
        /// </summary>
        private void ID_MENUITEM_TREECTX_CONVERTFILTERTOGROUP_Update(object sender, UpdateUIEventArgs e)
        {
            e.Enabled = false;
            if (tvFilters_.SelectedNodes.Count == 1)
            {
                    LayerFilter filter = ((LayerFilterProxy)tvFilters_.SelectedNode?.Tag!).RealFilter;
                    
                    if (!filter.IsIdFilter &&
                        !filter.DynamicallyGenerated &&
                        filter.AllowDelete &&
                        (filter.Parent.DynamicallyGenerated || filter.Parent.IsIdFilter) &&
                        (filter.NestedFilters.Count > 0))
                    {
                        // make sure no filters are dynamically generated
                        foreach (LayerFilter f in filter.NestedFilters)
                        {
                            // A single dynamically generated child returns early, which leaves the
                            // item disabled because Enabled was set false first.
                            if (f.DynamicallyGenerated)
                                return;
                        }

                        e.Enabled = true;
                    }
            }
        }

        /// <summary>
        /// The visibility submenu needs exactly one selected node.
        /// </summary>
        private void ID_MENUITEM_TREECTX_VISIBILITY_Update(object sender, UpdateUIEventArgs e)
        {
            if (tvFilters_.SelectedNodes.Count == 1)
                e.Enabled = true;
            else
                e.Enabled = false;
        }
        
        private void ID_MENUITEM_TREECTX_VISIBILITY_ON_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;
            // The on, off, freeze and thaw handlers only set a flag on the selected proxy's
            // FilterRecord. That record applies the flag to its layers.
            proxy.FilterRecord.IsOn = true;
        }

        private void ID_MENUITEM_TREECTX_VISIBILITY_OFF_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;
            proxy.FilterRecord.IsOn = false;
        }

        private void ID_MENUITEM_TREECTX_VISIBILITY_FROZEN_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;
            proxy.FilterRecord.IsFrozen = true;
        }

        private void ID_MENUITEM_TREECTX_VISIBILITY_THAWED_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;
            proxy.FilterRecord.IsFrozen = false;
        }

        private void ID_MENUITEM_TREECTX_LOCK_Update(object sender, UpdateUIEventArgs e)
        {
            if (tvFilters_.SelectedNodes.Count == 1)
                e.Enabled = true;
            else
                e.Enabled = false;
        }

        private void ID_MENUITEM_TREECTX_LOCK_LOCK_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;

            // Lock and unlock likewise set IsLocked on the selected proxy's FilterRecord.
            proxy.FilterRecord.IsLocked = true;
        }

        private void ID_MENUITEM_TREECTX_LOCK_UNLOCK_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;

            proxy.FilterRecord.IsLocked = false;
        }

        private void ID_MENUITEM_TREECTX_VIEWPORT_FREEZE_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;

            // Freeze sets ViewportVisibilityCurrent true, and Thaw below sets it false.
            proxy.FilterRecord.ViewportVisibilityCurrent = true;
        }

        private void ID_MENUITEM_TREECTX_VIEWPORT_THAW_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = (LayerFilterProxy)tvFilters_.SelectedNode?.Tag!;

            proxy.FilterRecord.ViewportVisibilityCurrent = false;
        }

        /// <summary>
        /// Viewport items are disabled whenever the database's TileMode is set, and otherwise need
        /// exactly one selected node.
        /// </summary>
        private void ID_MENUITEM_TREECTX_VIEWPORT_Update(object sender, UpdateUIEventArgs e)
        {
            if (mgr_.CurrentDatabase.TileMode)
                e.Enabled = false;
            else if (tvFilters_.SelectedNodes.Count == 1)
                e.Enabled = true;
            else
                e.Enabled = false;
        }

        private void ID_MENUITEM_TREECTX_ISOLATEGROUP_Update(object sender, UpdateUIEventArgs e)
        {
            if (tvFilters_.SelectedNodes.Count == 1)
                e.Enabled = true;
            else
                e.Enabled = false;
        }

        /// <summary>
        /// Active-viewport isolation depends only on TileMode, not on the selection.
        /// </summary>
        private void ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY_Update(object sender, UpdateUIEventArgs e)
        {
            if (mgr_.CurrentDatabase.TileMode)
                e.Enabled = false;
            else
                e.Enabled = true;
        }

        /// <summary>
        /// Each layer matched by the current filter is thawed and given ViewportVisibilityCurrent
        /// false. Every other layer gets true. An InvalidPropertyValueException on one layer is
        /// reported and the loop moves on to the next.
        /// </summary>
        private void ID_MENUITEM_TREECTX_ISOLATEGROUP_ACTIVEVIEWPORTONLY_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = mgr_.CurrentFilterProxy;

            foreach (LayerRecord lr in mgr_.AllLayers)
            {
                try
                {
                    if (proxy.RealFilter.Filter (lr.RealLayer))
                    {
                        lr.IsFrozen = false;
                        lr.ViewportVisibilityCurrent = false;
                    }
                    else
                    {
                        lr.ViewportVisibilityCurrent = true;
                    }
                }
                catch (InvalidPropertyValueException ex)
                {
                    LayerViewManager.ReportError (ex);
                }
            }
        }

        /// <summary>
        /// Only layers the current filter rejects are frozen. Matching layers are not thawed or
        /// changed.
        /// </summary>
        private void ID_MENUITEM_TREECTX_ISOLATEGROUP_ALLVIEWPORTS_Click(object sender, EventArgs e)
        {
            LayerFilterProxy proxy = mgr_.CurrentFilterProxy;

            foreach (LayerRecord lr in mgr_.AllLayers)
            {
                try
                {
                    if (!proxy.RealFilter.Filter (lr.RealLayer))
                        lr.IsFrozen = true;
                }
                catch (InvalidPropertyValueException ex)
                {
                    LayerViewManager.ReportError (ex);
                }
            }
        }

        private void ID_MENUITEM_LISTCTX_MAKECURRENT_Click(object sender, EventArgs e)
        {
            gridLayers_.SetCurrentLayer ();
        }

        /// <summary>
        /// Enabled whenever the grid has a current row. Shared by the list item handlers.
        /// </summary>
        void EnableIfListNotEmpty (UpdateUIEventArgs e)
        {
            if (gridLayers_.CurrentRowIndex >= 0)
                e.Enabled = true;
            else
                e.Enabled = false;
        }

        /// <summary>
        /// Make Current also needs a single selected row, and that row must not be a filter row.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_MAKECURRENT_Update(object sender, UpdateUIEventArgs e)
        {
            EnableIfListNotEmpty (e);
            if (e.Enabled)
            {
                if (gridLayers_.SelectedRows.Count > 1 || gridLayers_.ListManager.Current is FilterRecord)
                    e.Enabled = false;
            }
        }

        /// <summary>
        /// The new layer is placed relative to the current row when that row is a layer, or with
        /// null when there is no current row or it is a filter row.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_NEWLAYER_Click(object sender, EventArgs e)
        {
            LayerRecord? over = null;

            if (gridLayers_.CurrentRowIndex >= 0)
                over = mgr_.CurrentView[gridLayers_.CurrentRowIndex] as LayerRecord;

            LayerRecord lr  = mgr_.AddNewLayer (over);
            // A new layer can be unreconciled, so the unreconciled node is re-evaluated and the
            // filter rows are invalidated.
            ShowHideBuiltInFilterProxy(0);
            mgr_.CurrentView.InvalidateFilterRecords (null);

            int i = gridLayers_.Columns["Name"].Index;
            int rowIndex = mgr_.CurrentView.IndexOf (lr);

            // Name editing starts only if the new layer is shown in the current view, meaning
            // rowIndex is not negative.
            if (rowIndex >= 0)
            {
                int columnIndex = i;
                gridLayers_.CurrentCell = gridLayers_[columnIndex, rowIndex];
                gridLayers_.BeginEdit (false);
            }
        }

        private void ID_MENUITEM_LISTCTX_RENAMELAYER_Click(object sender, EventArgs e)
        {
            int columnIndex = gridLayers_.Columns["Name"].Index;
            
            int rowIndex = gridLayers_.CurrentRowIndex;

            // Moves the current cell to the Name column without clearing the selection, then
            // starts editing.
            gridLayers_.CurrentCellNoClear (rowIndex, columnIndex);
            gridLayers_.BeginEdit (false);
        }

        private void ID_MENUITEM_LISTCTX_RENAMELAYER_Update(object sender, UpdateUIEventArgs e)
        {
            // Needs exactly one selected row. A filter row also needs its filter to allow
            // renaming.
            e.Enabled = (gridLayers_.SelectedRows.Count==1);
            
            if (e.Enabled && gridLayers_.ListManager.Current is FilterRecord)
            {
                FilterRecord? fr = gridLayers_.ListManager.Current as FilterRecord;

                e.Enabled = fr!.LayerFilterProxy.RealFilter.AllowRename;
            }
        }

        /// <summary>
        /// Toggles IsErased on each selected, erasable layer record, after switching on layer
        /// usage. currentStateIsNotXref counts selected records that were not erased before, and
        /// stateIsNowXref counts those erased after. For example, 3 selected unerased layers of
        /// which 2 are erasable give 3 and 2, so removeCount is 1 and the single format gets 3. If
        /// all 3 are erasable, both counts are 3 and no message appears.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_DELETELAYER_Click(object sender, EventArgs e)
        {
            checkBoxLayerUsage_.Checked = true;

            int stateIsNowXref = 0;
            int currentStateIsNotXref = 0;

            // there's no point in testing the table itself because
            // a layer might be inside a block

            for (int i = 0; i < mgr_.CurrentView.Count; i++)
            {
                if (gridLayers_.Rows[i].Selected)
                {
                    LayerRecord? record = mgr_.CurrentView[i] as LayerRecord;
                    if (record != null)
                    {
                        if (!record.IsErased)
                            currentStateIsNotXref++;

                        if (record != null)
                        {                     
                            if(record.AllowErase)          
                                record.IsErased = !record.IsErased;

                            if(record.IsErased)
                                stateIsNowXref++;          
                        }
                    }	
                }
            }

            if (currentStateIsNotXref != stateIsNowXref)
            {                   
                int removeCount = currentStateIsNotXref - stateIsNowXref;

                string? formatStr = null;

                // A lone selected layer that could not be erased gives 1 and 0 and uses the plain
                // message. A negative removeCount matches no branch, so only the rules text is
                // shown.
                if (removeCount == 1 && currentStateIsNotXref == 1)
                {
                    formatStr = LocalResources.GetString("IDS_NOM_LAYER_DELETE");
                }
                else if (removeCount == 1)
                {
                    formatStr = String.Format(LocalResources.GetString("IDS_NOM_LAYER_DELETE_SINGLE"), currentStateIsNotXref);
                }
                else if (removeCount > 1)
                {
                    formatStr = String.Format(LocalResources.GetString("IDS_NOM_LAYER_DELETE_MULTIPLE"), removeCount,  currentStateIsNotXref);
                }

                LayerViewManager.ShowMessage(formatStr + "\n\n" + LocalResources.GetString("IDS_NOM_LAYER_DELETE_RULES"));
                // Mono focuses no control once the message closes, and a click on the list does not
                // give it the keys again.
                gridLayers_.Focus();
            }
        }
        /// <summary>
        /// Enabled if any selected row in the view is a layer record.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_DELETELAYER_Update(object sender, UpdateUIEventArgs e)
        {
            e.Enabled = false;
            for (int i = 0; i < mgr_.CurrentView.Count; i++)
                if (gridLayers_.Rows[i].Selected && mgr_.CurrentView[i] is LayerRecord)
                {
                    e.Enabled = true;
                    break;
                }
        }

        /// <summary>
        /// Marks each selected unreconciled layer reconciled, skipping filter rows. It then syncs
        /// the view with the current filter, and finally re-evaluates the unreconciled node.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_RECONCILELAYER_Click(object sender, EventArgs e)
        {
            object o;
            foreach (DataGridViewRow row in gridLayers_.SelectedRows)
            {
                // it might be a group
                o = gridLayers_.ListManager.List[row.Index];

                if (o is LayerRecord record && !record.IsReconciled)
                {
                    record.IsReconciled = true;
                }
            }
            LayerViewManager.Current.CurrentView.SyncWithCurrentFilter();
            //Update the unreconciled new filter
            ShowHideBuiltInFilterProxy(0);
        }

        /// <summary>
        /// The grid is scrolled fully right and DoEvents processes that scroll before editing
        /// begins. The description cell of the current row is then edited without clearing the
        /// selection.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION_Click(object sender, EventArgs e)
        {
            LayerGridTextColumn? descColumn = (LayerGridTextColumn?)gridLayers_.Columns["Description"];

            // scroll the grid horizontal scroll bar all the way to the end
            // this seems to prevent the edit from stopping as soon as another scroll
            // event occurs which is what was happening when doing CurrentCell.BeginEdit
            gridLayers_.InvokeScroll (gridLayers_.HorizontalScrollBar, new ScrollEventArgs (ScrollEventType.Last, gridLayers_.HorizontalScrollBar.Maximum));
            System.Windows.Forms.Application.DoEvents ();

            gridLayers_.CurrentCellNoClear (gridLayers_.CurrentRowIndex, descColumn!.Index);
            gridLayers_.BeginEdit (false);
        }

        /// <summary>
        /// Needs a current row that is selected, a visible Description column, and a record whose
        /// Description is not null.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_CHANGEDESCRIPTION_Update(object sender, UpdateUIEventArgs e)
        {
            e.Enabled = false;
            
            if (gridLayers_.CurrentRowIndex < 0 || !gridLayers_.Columns["Description"].Visible)
                return;

            if (gridLayers_.Rows[gridLayers_.CurrentRowIndex].Selected && ((AbstractRecord)mgr_.CurrentView[gridLayers_.CurrentRowIndex]).Description != null)
                e.Enabled = true;
        }

        /// <summary>
        /// The selected layer rows are collected first, from the bottom up, and then removed from
        /// the current filter proxy's view. Collecting first means removal cannot shift the indices
        /// being read. Filter rows are skipped, and the refresh happens once at the end.
        /// </summary>
        private void ID_MENUITEM_LISTCTX_REMOVEFROMGROUPFILTER_Click(object sender, EventArgs e)
        {
            ArrayList layerRecordsToRemove = new ArrayList ();

            for (int i = gridLayers_.ListManager.Count-1; i>=0; i--)
            {
                if (gridLayers_.Rows[i].Selected)
                {
                    LayerRecord? lr = gridLayers_.ListManager.List[i] as LayerRecord;
                    if (lr != null)
                        layerRecordsToRemove.Add (lr);
                }
            }

            foreach (LayerRecord lr in layerRecordsToRemove)
                mgr_.CurrentView.RemoveLayer (mgr_.CurrentFilterProxy, lr, false);

            mgr_.CurrentFilterProxy.FilterRecord.Invalidate ();
            mgr_.CurrentView.FireReset ();
        }

        #endregion
    }
}
