// Part of the host stand-in: message boxes that the parts show go to the DialogShown hook too, as the dialogs shown through the host do.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace HostStandIn
{
    public static partial class Host
    {
        private static readonly HashSet<Form> seenMessageBoxes = new HashSet<Form>();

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
