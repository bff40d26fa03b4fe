// Stand-in for the host's Autodesk.Windows tooltip control: a WinForms ToolTip that also covers a control's children.
using System.Windows.Forms;

namespace Autodesk.Windows
{
    public class ControlToolTip : ToolTip
    {
        /// <summary>Gives the control's children the control's own tooltip text.</summary>
        public void SetToolTipForChildItems(Control control)
        {
            foreach (Control child in control.Controls) SetToolTip(child, GetToolTip(control));
        }
    }
}
