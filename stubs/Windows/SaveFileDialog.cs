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

        public SaveFileDialog(string title, string defaultName, string extension, string dialogName, SaveFileDialogFlags flags)
        {
            this.title = title; this.defaultName = defaultName; this.extension = extension;
        }

        public string Filename { get; private set; } = "";

        public DialogResult ShowDialog()
        {
            using (Form form = new Form { Text = title, Name = "SaveFileDialog", Width = 420, Height = 120, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                TextBox name = new TextBox { Name = "fileName", Left = 10, Top = 10, Width = 390, Text = defaultName ?? "" };
                Button save = new Button { Text = "Save", DialogResult = DialogResult.OK, Left = 240, Top = 45 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 325, Top = 45 };
                form.Controls.AddRange(new Control[] { name, save, cancel });
                form.AcceptButton = save;
                form.CancelButton = cancel;
                DialogResult result = Host.ShowDialog(Host.MainWindow, form);
                Filename = Path.HasExtension(name.Text) ? name.Text : name.Text + "." + extension;
                return result;
            }
        }
    }
}
