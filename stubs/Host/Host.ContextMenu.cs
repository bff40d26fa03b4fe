// Part of the host stand-in: a right click on an object, typed as CONTEXTMENU. The object picked becomes the
// pickfirst selection, its context menu extensions' items are listed, and the item whose number is typed is clicked.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using MenuItem = Autodesk.AutoCAD.Windows.MenuItem;

namespace HostStandIn
{
    public static partial class Host
    {
        private static void ContextMenu()
        {
            Editor ed = AcApplication.DocumentManager.MdiActiveDocument.Editor;
            PromptSelectionResult picked = ed.GetSelection();
            if (picked.Status != PromptStatus.OK) return;
            ObjectId id = picked.Value.GetObjectIds()[0];
            ed.SetImpliedSelection(new[] { id });
            List<MenuItem> items = AcApplication.ShowObjectContextMenu(id).SelectMany(i => i.MenuItems.Count > 0 ? i.MenuItems : new List<MenuItem> { i }).ToList();
            for (int i = 0; i < items.Count; i++) WriteLine((i + 1) + " " + items[i].Text);
            if (int.TryParse(ed.GetString("Item").StringResult, out int n) && n >= 1 && n <= items.Count) items[n - 1].PerformClick();
        }
    }
}
