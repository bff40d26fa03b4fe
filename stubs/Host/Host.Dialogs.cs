// Part of the host stand-in: dialog behaviour. Message boxes that the parts show go to the DialogShown hook too, as the dialogs
// shown through the host do; a button's DialogResult closes its dialog after the button's Click handlers, as under .NET (Mono closes first).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HostStandIn
{
    public static partial class Host
    {
        private static readonly HashSet<Form> seenMessageBoxes = new HashSet<Form>();

        /// <summary>Each button that closes the dialog does so once its Click handlers have run, unless they closed it or tried to.</summary>
        private static void CloseAfterClick(Form form)
        {
            bool tried = false;
            form.FormClosing += (s, e) => tried = true;
            void Rewire(Control parent)
            {
                foreach (Control control in parent.Controls)
                {
                    if (control is Button button && button.DialogResult != DialogResult.None)
                    {
                        DialogResult result = button.DialogResult;
                        button.DialogResult = DialogResult.None;
                        button.Click += (s, e) =>
                        {
                            if (!tried && !form.IsDisposed && form.Visible) form.DialogResult = result;
                            tried = false;
                        };
                    }
                    Rewire(control);
                }
            }
            Rewire(form);
        }

        /// <summary>Looks for new message boxes while the windows run.</summary>
        private static void WatchMessageBoxes()
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                seenMessageBoxes.RemoveWhere(f => f.IsDisposed);
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                    if (form.GetType().FullName.EndsWith("MessageBoxForm") && form.Visible && seenMessageBoxes.Add(form)) DialogShown?.Invoke(form);
            };
            timer.Start();
        }
    }
}
