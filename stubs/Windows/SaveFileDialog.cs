// Stand-in for the host CAD program's file save dialog (Autodesk.AutoCAD.Windows): a plain form that asks for a file name.
using System;
using System.IO;
using System.Windows.Forms;
using HostStandIn;

namespace Autodesk.AutoCAD.Windows
{
    public partial class SaveFileDialog
    {
        [Flags]
        public enum SaveFileDialogFlags { AllowUrls = 2, NoTestFileCreate = 8, NoNetworkButton = 0x10 }

        private readonly string title, defaultName, extension;

        /// <summary>
        /// This stub ignores dialogName and flags, which AutoCAD's own dialog uses.
        /// </summary>
        public SaveFileDialog(string title, string defaultName, string extension, string dialogName, SaveFileDialogFlags flags)
        {
            this.title = title; this.defaultName = defaultName; this.extension = extension;
        }

        public string Filename { get; private set; } = "";

        public DialogResult ShowDialog()
        {
            TextBox name = new TextBox { Name = "fileName", Text = defaultName ?? "" };
            using (Form form = new FieldsForm(title, "Save", name))
            {
                DialogResult result = Host.ShowDialog(Host.MainWindow, form);
                Filename = Path.HasExtension(name.Text) ? name.Text : name.Text + "." + extension;
                return result;
            }
        }
    }
}
