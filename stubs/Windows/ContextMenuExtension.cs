// Stand-in for the host CAD program's context menu extensions (Autodesk.AutoCAD.Windows): only the members the parts call.
// The host shows an extension's items on a right click: it raises Popup, then lists the items; a click raises the item's Click.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Windows
{
    public partial class MenuItemCollection : List<MenuItem> { }

    public partial class MenuItem
    {
        public MenuItem(string text) { Text = text; }
        public string Text { get; set; }
        public bool Enabled { get; set; } = true;
        public MenuItemCollection MenuItems { get; } = new MenuItemCollection();
        public event EventHandler Click;
        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public partial class ContextMenuExtension
    {
        public string Title { get; set; }
        public MenuItemCollection MenuItems { get; } = new MenuItemCollection();
        public event EventHandler Popup;
        internal void OnPopup() => Popup?.Invoke(this, EventArgs.Empty);
    }
}
