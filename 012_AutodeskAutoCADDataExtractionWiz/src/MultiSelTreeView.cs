using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// This class implements a MultiSelTreeView whith provides 
    /// the same functionality as the one defined in MSDN documentation.
    /// </summary>
    public class MultiSelTreeView : TreeView
    {
        #region Private Constants
        /// <summary>
        /// Key code for Control key
        /// </summary>
        private const int VK_CONTROL = 17;

        /// <summary>
        /// Key code for Shift key
        /// </summary>
        private const int VK_SHIFT = 16;
        #endregion

        #region Private Variables
        /// <summary>
        /// List of selected nodes
        /// </summary>
        private List<TreeNode> _nodeList = new List<TreeNode>();

        /// <summary>
        /// Recently clicked node
        /// </summary>
        private TreeNode lastClickedNode = null;

        /// <summary>
        /// selected nodes
        /// </summary>
        private List<TreeNode> selectedNodes = new List<TreeNode>();

        /// <summary>
        /// Pinvoke for Getting state of key
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetKeyState")]
        private static extern short GetKeyState(int nVirtKey);
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor sets the owner draw mode
        /// </summary>
        public MultiSelTreeView()
        {
            // Owner drawing is needed so that every node in the custom selection list can be
            // painted highlighted, not only the native single selection.
            this.DrawMode = TreeViewDrawMode.OwnerDrawAll;
        }
        #endregion

        #region Overridden Events
        /// <summary>
        /// onDrawNode event gets called whenever a node is to be drawn
        /// </summary>
        /// <param name="e">Event Args</param>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            // re-validate the node List for any unwanted nodes.
            ValidateSelections();

            // Colors come solely from _nodeList; the native selection is always cancelled, so it
            // never marks a node.
            if (_nodeList.Contains(e.Node))
            {
                // Selected nodes are drawn in blue color.
                e.Node.BackColor = System.Drawing.SystemColors.Highlight;
                e.Node.ForeColor = System.Drawing.SystemColors.HighlightText;
            }
            else
            {
                // Unselected nodes are drawn in default colors.
                e.Node.BackColor = System.Drawing.Color.Empty;
                e.Node.ForeColor = System.Drawing.Color.Empty;
            }

            // Use default draw mode also.
            e.DrawDefault = true;

            // Include base call.
            base.OnDrawNode(e);
        }

        /// <summary>
        /// onKeyDown event, gets called for Navigating between nodes with Keys
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // re-validate the node List for any unwanted nodes.
            ValidateSelections();

            // Arrow keys collapse the selection to one node; Up from the first visible node wraps
            // to the deepest last node, Down from the last wraps to the first root.
            TreeNode lastSelectedNode = null;

            if (e.KeyCode == Keys.Up)
            {
                if (_nodeList.Count == 0)
                {
                    if (Nodes.Count > 0)
                    {
                        lastSelectedNode = Nodes[Nodes.Count - 1];
                        _nodeList.Add(lastSelectedNode);
                    }
                }
                else
                {
                    // Up moves from the last listed node, Down from the first, so a
                    // multi-selection shrinks toward its respective end.
                    TreeNode tmpNode = _nodeList[_nodeList.Count - 1].PrevVisibleNode;
                    if (tmpNode == null && Nodes.Count > 0)
                    {
                        tmpNode = Nodes[Nodes.Count - 1];
                        while (tmpNode.LastNode != null)
                            tmpNode = tmpNode.LastNode;
                    }
                    _nodeList.Clear();
                    _nodeList.Add(tmpNode);
                    lastSelectedNode = tmpNode;
                }
                this.Invalidate();
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (_nodeList.Count == 0)
                {
                    if (Nodes.Count > 0)
                    {
                        lastSelectedNode = Nodes[0];
                        _nodeList.Add(lastSelectedNode);
                    }
                }
                else
                {
                    TreeNode tmpNode = _nodeList[0].NextVisibleNode;
                    if (tmpNode == null && Nodes.Count > 0)
                        tmpNode = Nodes[0];
                    _nodeList.Clear();
                    _nodeList.Add(tmpNode);
                    lastSelectedNode = tmpNode;
                }
                this.Invalidate();
            }

            if (lastSelectedNode != null)
            {
                // A synthetic click routes keyboard moves through the same mouse-click
                // notification listeners receive.
                base.OnNodeMouseClick(new TreeNodeMouseClickEventArgs(lastSelectedNode,
                    MouseButtons.Left, 1, lastSelectedNode.Bounds.X, this.Bounds.Y));
            }

            base.OnKeyDown(e);

            if (lastSelectedNode != null)
            {
                lastSelectedNode.EnsureVisible();
            }
        }

        /// <summary>
        /// An inline routine used for selecting recursively the nodes of the control
        /// </summary>
        private void SelectNode(TreeNode node)
        {
            // Validate the TreeNode
            if (node == null)
                return;

            // Add it to the List
            selectedNodes.Add(node);

            // No other Nodes?
            if ((node.Nodes == null) || (node.Nodes.Count == 0))
                return;

            // Further process the child nodes
            foreach (TreeNode tmpNode in node.Nodes)
            {
                SelectNode(tmpNode);
            }
        }

        /// <summary>
        /// OnNodeMouseClick event
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // re-validate the node List for any unwanted nodes.
            ValidateSelections();
            // GetKeyState returns a negative value while the key is held down.
            short stateCtrl = GetKeyState(VK_CONTROL);
            short stateShift = GetKeyState(VK_SHIFT);

            List<TreeNode> invalidNodes = new List<TreeNode>();
            // Snapshot of the previous selection, used afterwards to repaint only nodes whose
            // state changed.
            invalidNodes.AddRange(_nodeList.ToArray());

            if (stateCtrl < 0 && stateShift >= 0) // Control is down and shift is not down
            {
                // Ctrl down AND node is already selected ==> deselect it
                if (_nodeList.Contains(e.Node))
                {
                    if (e.Button == MouseButtons.Left)
                        _nodeList.Remove(e.Node);
                }

                // Ctrl down AND node not yet selected ==> add it to selection
                else if (_nodeList.Count < 1 || (e.Node.Parent == _nodeList[0].Parent))
                {
                    _nodeList.Add(e.Node);
                }
            }
            else if (stateCtrl >= 0 && stateShift < 0) // Shift is down and Ctrl is not down
            {
                _nodeList.Clear();
                // Shift-click selects the sibling range between the last clicked node and this
                // one, including every descendant of each node in the range; a different parent
                // leaves nothing selected.
                if (lastClickedNode != null && e.Node.Parent == lastClickedNode.Parent)
                {
                    TreeNode tnStart = e.Node.Index > lastClickedNode.Index ? lastClickedNode : e.Node;
                    TreeNode tnEnd = e.Node.Index < lastClickedNode.Index ? lastClickedNode : e.Node;
                    
                    TreeNode tmpNode = tnStart;
                    while (tmpNode != null && tmpNode.Index < (tnEnd.Index + 1))
                    {
                        selectedNodes.Clear();
                        SelectNode(tmpNode);
                        foreach(TreeNode selNode in selectedNodes)
                            _nodeList.Add(selNode);
                        tmpNode = tmpNode.NextNode;
                    }
                }
            }
            else
            {
                // A plain click, or Ctrl and Shift together, replaces the selection with this
                // node.
                _nodeList.Clear();
                _nodeList.Add(e.Node);
            }

            // Let the base function do the default actions.
            base.OnNodeMouseClick(e);

            foreach (TreeNode tmpNode in invalidNodes)
            {
                if(_nodeList.Contains(tmpNode)==false)
                    this.Invalidate(tmpNode.Bounds);
            }

            foreach (TreeNode tmpNode in _nodeList)
            {
                if (invalidNodes.Contains(tmpNode) == false)
                    this.Invalidate(tmpNode.Bounds);
            }

            // Recorded for every click kind, so a Ctrl-click also moves the anchor for the next
            // Shift range.
            lastClickedNode = e.Node;
        }


        /// <summary>
        /// OnBeforeSelect, always force cancels any selection because TreeView only allows
        /// onde node at a time whereas we want to select multiple nodes.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            // We always want to cancel any selection.
            // because from TreeView's pov we are going to deal with 
            // It has a single selected node and 
            // we are going to deal with set of nodes.
            e.Cancel = true;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// SelectedNode property, in place of original SelectedNode property
        /// </summary>
        public new TreeNode SelectedNode
        {
            // Returns a node only when exactly one is selected; with zero or several it is null.
            get
            {
                // Return the First node in the List if there is only one element
                if (SelectedNodes.Count == 1)
                    return SelectedNodes[0];

                // Else return null.
                return null;
            }


            set
            {
                SelectedNodes.Clear();
                if (value != null)
                    SelectedNodes.Add(value);
            }
        }
        #endregion

        /// <summary>
        /// An inline routine to validate the nodes in the selection List 
        /// against the nodes actually added to the treeview
        /// </summary>
        private void ValidateSelections()
        {
            // Drops nodes whose ancestor chain no longer reaches this tree's root nodes, for
            // example after removal from the tree.
            if (_nodeList.Count == 0)
                return;
            List<int> indexesToRemove = new List<int>();
            int i = 0;
            foreach (TreeNode tmpNode in _nodeList)
            {
                TreeNode tmpNode2 = tmpNode;
                // Iterate the cycle it is in
                while (tmpNode2 != null)
                {
                    // Is it in the nodes?
                    if (this.Nodes.Contains(tmpNode2) == true)
                        break;

                    // Get its parent
                    tmpNode2 = tmpNode2.Parent;
                }

                // At this point we got the parent itself.
                bool validNode = (tmpNode2 != null);
                if (validNode == false)
                    indexesToRemove.Add(i);
                i++;
            }
            // Removing from the highest index down keeps the remaining stored indexes valid.
            indexesToRemove.Reverse();
            foreach (int index in indexesToRemove)
            {
                _nodeList.RemoveAt(index);
            }
        }
        
        /// <summary>
        /// SelectedNodes, public property
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            // Returns the live list itself, so callers edit the selection directly but must
            // invalidate the control to repaint it.
            get
            {
                // Validate the List before returning it
                ValidateSelections();
                return _nodeList;
            }

            set
            {
                _nodeList = value;

                // Validate the Lis t once again.
                ValidateSelections();
            }
        }
    }
}
