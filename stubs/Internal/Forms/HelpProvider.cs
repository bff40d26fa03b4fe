// Stand-in for the host CAD program's dialog help (Autodesk.AutoCAD.Internal.Forms): help is not rebuilt, its topic is printed.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms
{
    public partial class HelpProvider
    {
        public string HelpTopic { get; set; }

        /// <summary>Gives a control its help context id.</summary>
        public void Add(Control control, int helpId) { }

        /// <summary>F1 on the control prints the help topic and the control's topic.</summary>
        public void Add(Control control, string topic)
        {
            control.HelpRequested += (s, e) => ApplicationServices.Application.InvokeHelp(HelpTopic, topic);
        }

        public void InvokeHelp() => ApplicationServices.Application.InvokeHelp(null, HelpTopic);
    }
}
