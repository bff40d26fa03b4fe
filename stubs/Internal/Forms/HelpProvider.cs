// Stand-in for the host CAD program's dialog help (Autodesk.AutoCAD.Internal.Forms): help is not rebuilt, its topic is printed.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms
{
    public partial class HelpProvider
    {
        public string HelpTopic { get; set; }

        /// <summary>Gives a control its help context id.</summary>
        public void Add(Control control, int helpId) { }

        public void InvokeHelp() => ApplicationServices.Application.InvokeHelp(null, HelpTopic);
    }
}
