// Part of the host stand-in: the plain form of its dialogs (property dialogs, file save, cell format): the fields one
// under another, then an accept button and Cancel.
using System.Windows.Forms;

namespace HostStandIn
{
    internal class FieldsForm : Form
    {
        internal FieldsForm(string title, string accept, params Control[] fields)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            int top = 12;
            foreach (Control field in fields)
            {
                field.Left = 12;
                field.Top = top;
                field.Width = 280;
                top += 30;
            }
            Button ok = new Button { Text = accept, DialogResult = DialogResult.OK, Left = 136, Top = top + 2 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 217, Top = top + 2 };
            Controls.AddRange(fields);
            Controls.AddRange(new Control[] { ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new System.Drawing.Size(304, top + 38);
        }
    }
}
