using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
  /// <summary>Placeholder until the filter editor is written.</summary>
  internal class FilterEditor : Form
  {
    internal FilterEditor(LayerViewManager mgr, LayerFilterProxy proxy, ImageList imageList, ContextMenu headerMenu)
    {
    }
  }
}
