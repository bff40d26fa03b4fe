// Stand-in for the host CAD program's standard task dialogs (Autodesk.AutoCAD.Internal): each shows its message in a message box.
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal
{
    public static partial class AcadTaskDialogs
    {
        private static void Show(string title, string text) => MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static void ShowInvalidNameEmptyNameTD(string title, string name, IntPtr parent) => Show(title, name + ": the name is empty.");
        public static void ShowInvalidNameUnsupportedCharactersTD(string title, string name, IntPtr parent) => Show(title, name + ": the name holds characters that are not allowed.");
        public static void ShowDuplicateNameErrorTD(string title, string name, IntPtr parent) => Show(title, name + ": the name is already in use.");
    }
}
