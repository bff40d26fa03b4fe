// Stand-in for the host CAD program's help provider (Autodesk.AutoCAD.Internal.Forms): F1 on a registered control prints its topic.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms
{
    public partial class HelpProvider
    {
        public string HelpTopic { get; set; }

        public void Add(Control control, string topic)
        {
            control.HelpRequested += (s, e) => ApplicationServices.Application.InvokeHelp(HelpTopic, topic);
        }
    }
}
