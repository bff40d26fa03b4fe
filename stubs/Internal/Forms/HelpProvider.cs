// Stand-in for the host CAD program's dialog help (Autodesk.AutoCAD.Internal.Forms): help is not rebuilt, its topic is printed.
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms
{
    public partial class HelpProvider
    {
        public string HelpFileName { get; set; }
        public string HelpPrefix { get; set; }
        public string HelpTopic { get; set; }

        /// <summary>Gives a control its help context id; the stand-in has no context help.</summary>
        public void Add(object control, int helpId) { }

        /// <summary>F1 on the control prints the help topic and the control's topic.</summary>
        public void Add(Control control, string topic)
        {
            control.HelpRequested += (s, e) => ApplicationServices.Application.InvokeHelp(HelpTopic, topic);
        }

        public void InvokeHelp() => InvokeHelp(HelpTopic);
        public void InvokeHelp(string topic) => ApplicationServices.Application.InvokeHelp(HelpFileName ?? HelpPrefix, topic);
    }
}
