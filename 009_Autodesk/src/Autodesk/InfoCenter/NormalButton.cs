/*
 * Button that, before each standard paint, builds a key message with WParam Keys.Menu and runs it
 * through PreProcessControlMessage, then paints as an ordinary Button.
 */
using System;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    internal class NormalButton : System.Windows.Forms.Button
    {
        protected override void OnPaint(PaintEventArgs pevent)
        {
            Keys modifiers = Keys.RButton | Keys.ShiftKey | Keys.Alt;

            KeyEventArgs keyData = new KeyEventArgs(modifiers);
            Message m = new System.Windows.Forms.Message();
            m.Msg = 0x0104;
            m.HWnd = Handle;
            m.LParam = new IntPtr(1 << 29 | 0x38 << 16 | 1);
            m.WParam = new IntPtr((int)Keys.Menu);
            PreProcessControlMessage(ref m);
            base.OnPaint (pevent);
        }
    }
}
