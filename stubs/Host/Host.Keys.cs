// Part of the host stand-in: while it waits for typed input the windows stay alive, and their keys pass through the
// controls' own key handling (ProcessCmdKey, ProcessDialogKey: Enter in a query box) as in a message loop; Mono's
// DoEvents leaves that step out.
using System.Windows.Forms;

namespace HostStandIn
{
    public static partial class Host
    {
        private static readonly KeyFilter keys = new KeyFilter();

        private static void DoEvents()
        {
            Application.AddMessageFilter(keys);
            try { Application.DoEvents(); }
            finally { Application.RemoveMessageFilter(keys); }
        }

        private class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                const int WM_KEYFIRST = 0x100, WM_KEYLAST = 0x109;
                Control control = m.Msg >= WM_KEYFIRST && m.Msg <= WM_KEYLAST ? Control.FromChildHandle(m.HWnd) : null;
                return control != null && control.PreProcessControlMessage(ref m) == PreProcessControlState.MessageProcessed;
            }
        }
    }
}
