using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The settings dialog's list of panels: a tree without lines, selected on a single click.
    /// </summary>
    internal class TriangleTreeView : TreeView
    {
        public TriangleTreeView()
        {
            ShowLines = false;
            HideSelection = false;
            FullRowSelect = true;
        }
    }
}
