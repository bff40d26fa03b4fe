using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
  /// <summary>
  /// The filter tree pane: one node per filter proxy, kept in step with the manager's filters.
  /// Selecting a node makes its filter current, editing a label renames the filter, and layer
  /// rows dropped onto a group node join that group.
  /// </summary>
  internal class FilterTree : TreeView
  {
    private LayerViewManager mgr_;
    private TreeNode highlightedNode_;

    internal FilterTree()
    {
    }

    /// <summary>
    /// The node shown as the drop target while layers are dragged over the tree; null for none.
    /// </summary>
    public TreeNode HighlightedNode
    {
      get { return highlightedNode_; }
      set
      {
        if (highlightedNode_ != null)
          highlightedNode_.BackColor = Color.Empty;
        highlightedNode_ = value;
        if (highlightedNode_ != null)
          highlightedNode_.BackColor = SystemColors.Highlight;
      }
    }

    /// <summary>
    /// The selected nodes; the tree selects one node at a time.
    /// </summary>
    public ArrayList SelectedNodes
    {
      get
      {
        ArrayList nodes = new ArrayList();
        if (SelectedNode != null)
          nodes.Add(SelectedNode);
        return nodes;
      }
    }

    internal void WireEvents(LayerViewManager mgr, ImageList imageList)
    {
      mgr_ = mgr;
      ImageList = imageList;
      mgr_.FilterAdded += new LayerViewManager.AddFilterEventHandler(mgr_FilterAdded);
      mgr_.FilterRemoved += new LayerViewManager.RemoveFilterEventHandler(mgr_FilterRemoved);
      mgr_.CurrentFilterChanged += new LayerViewManager.CurrentFilterChangedEventHandler(mgr_CurrentFilterChanged);
    }

    /// <summary>
    /// The nodes were added as the manager loaded its filters; the root is opened and the current
    /// filter's node selected.
    /// </summary>
    internal void InitializeTree()
    {
      if (Nodes.Count > 0)
        Nodes[0].Expand();
      if (mgr_.CurrentFilterProxy != null && mgr_.CurrentFilterProxy.TreeNode != null)
        SelectedNode = mgr_.CurrentFilterProxy.TreeNode;
    }

    /// <summary>
    /// The child node of parent (or the top node when parent is null) that stands for the proxy.
    /// </summary>
    public TreeNode FindNode(TreeNode parent, LayerFilterProxy proxy)
    {
      foreach (TreeNode node in (parent == null ? Nodes : parent.Nodes))
      {
        if (node.Tag == proxy)
          return node;
      }
      return null;
    }

    /// <summary>
    /// Adds a node for the proxy, and nodes for its nested filters below it.
    /// </summary>
    public TreeNode AddNode(TreeNodeCollection nodes, LayerFilterProxy proxy)
    {
      TreeNode node = new TreeNode(proxy.Name);
      int normal, selected;
      mgr_.GetImages(proxy.RealFilter, ImageList, out normal, out selected);
      node.ImageIndex = normal;
      node.SelectedImageIndex = selected;
      node.Tag = proxy;
      proxy.TreeNode = node;
      nodes.Add(node);

      foreach (LayerFilter filter in proxy.RealFilter.NestedFilters)
        AddNode(node.Nodes, mgr_.MapFilterToProxy(filter));

      return node;
    }

    public void Remove(TreeNodeCollection nodes, TreeNode node)
    {
      nodes.Remove(node);
    }

    public bool Contains(TreeNode node)
    {
      return node != null && node.TreeView == this;
    }

    private void mgr_FilterAdded(object sender, LayerViewManager.FilterOperationEventArgs e)
    {
      TreeNode node = AddNode(e.Parent == null ? Nodes : e.Parent.TreeNode.Nodes, e.Child);
      if (node.Parent != null)
        node.Parent.Expand();
    }

    private void mgr_FilterRemoved(object sender, LayerViewManager.FilterOperationEventArgs e)
    {
      TreeNode node = e.Child.TreeNode;
      if (!Contains(node))
        return;
      // The parent is selected first, so the tree does not pick some other node on its own.
      if (node == SelectedNode && node.Parent != null)
        SelectedNode = node.Parent;
      Remove(node.Parent == null ? Nodes : node.Parent.Nodes, node);
    }

    private void mgr_CurrentFilterChanged(object sender, LayerViewManager.CurrentFilterChangedEventArgs e)
    {
      if (e.Current != null && Contains(e.Current.TreeNode) && SelectedNode != e.Current.TreeNode)
        SelectedNode = e.Current.TreeNode;
    }

    protected override void OnAfterSelect(TreeViewEventArgs e)
    {
      base.OnAfterSelect(e);
      LayerFilterProxy proxy = e.Node.Tag as LayerFilterProxy;
      if (proxy != null && mgr_ != null)
        mgr_.CurrentFilterProxy = proxy;
    }

    /// <summary>
    /// A right button press selects the node under the mouse, so its menu acts on it.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        TreeNode node = GetNodeAt(e.X, e.Y);
        if (node != null)
          SelectedNode = node;
      }
      base.OnMouseDown(e);
    }

    protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
    {
      LayerFilterProxy proxy = e.Node.Tag as LayerFilterProxy;
      if (proxy == null || !proxy.RealFilter.AllowRename)
        e.CancelEdit = true;
      base.OnBeforeLabelEdit(e);
    }

    /// <summary>
    /// The new name goes through the filter record's checks; a refused name keeps the old one.
    /// </summary>
    protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
    {
      base.OnAfterLabelEdit(e);
      LayerFilterProxy proxy = e.Node.Tag as LayerFilterProxy;
      if (e.Label == null || proxy == null)
        return;
      if (proxy.FilterRecord.ValidateName(e.Label))
        proxy.FilterRecord.Name = e.Label;
      else
        e.CancelEdit = true;
    }

    private LayerGroup DropTarget(DragEventArgs e, out LayerFilterProxy proxy)
    {
      TreeNode node = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
      proxy = node == null ? null : node.Tag as LayerFilterProxy;
      HighlightedNode = node;
      if (proxy == null || !e.Data.GetDataPresent(typeof(ArrayList)))
        return null;
      return proxy.RealFilter as LayerGroup;
    }

    protected override void OnDragOver(DragEventArgs e)
    {
      LayerFilterProxy proxy;
      e.Effect = DropTarget(e, out proxy) != null ? DragDropEffects.Move : DragDropEffects.None;
      base.OnDragOver(e);
    }

    protected override void OnDragLeave(EventArgs e)
    {
      HighlightedNode = null;
      base.OnDragLeave(e);
    }

    /// <summary>
    /// Layer rows dropped onto a group node join the group; filter rows are ignored.
    /// </summary>
    protected override void OnDragDrop(DragEventArgs e)
    {
      LayerFilterProxy proxy;
      LayerGroup group = DropTarget(e, out proxy);
      HighlightedNode = null;
      if (group != null)
      {
        foreach (object item in (ArrayList)e.Data.GetData(typeof(ArrayList)))
        {
          LayerRecord lr = item as LayerRecord;
          if (lr != null && !group.LayerIds.Contains(lr.RealLayer.ObjectId))
            group.LayerIds.Add(lr.RealLayer.ObjectId);
        }
        proxy.FilterRecord.Invalidate();
        if (proxy == mgr_.CurrentFilterProxy)
          mgr_.CurrentView.SetCurrentView(proxy, mgr_.DisplayFiltersInLayerList, mgr_.InvertFilter);
      }
      base.OnDragDrop(e);
    }
  }
}
