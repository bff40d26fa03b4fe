// Stand-in for the host CAD program's application services (Autodesk.AutoCAD.ApplicationServices): context menu extensions
// for objects of a class. The host shows them on a right click on such objects (ShowObjectContextMenu).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        internal static readonly List<KeyValuePair<RXClass, ContextMenuExtension>> ObjectContextMenus = new List<KeyValuePair<RXClass, ContextMenuExtension>>();

        public static void AddObjectContextMenuExtension(RXClass rxClass, ContextMenuExtension extension) =>
            ObjectContextMenus.Add(new KeyValuePair<RXClass, ContextMenuExtension>(rxClass, extension));

        public static void RemoveObjectContextMenuExtension(RXClass rxClass, ContextMenuExtension extension) =>
            ObjectContextMenus.RemoveAll(p => p.Key.Equals(rxClass) && p.Value == extension);

        /// <summary>A right click on the object: the extensions of its class open (Popup) and give their items.</summary>
        internal static List<MenuItem> ShowObjectContextMenu(ObjectId id)
        {
            List<MenuItem> items = new List<MenuItem>();
            foreach (ContextMenuExtension extension in ObjectContextMenus.Where(p => p.Key.Type.IsInstanceOfType(id.GetObject(OpenMode.ForRead))).Select(p => p.Value))
            {
                extension.OnPopup();
                items.AddRange(extension.MenuItems);
            }
            return items;
        }
    }
}
