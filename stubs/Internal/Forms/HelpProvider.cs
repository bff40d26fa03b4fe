// Stand-in for the host CAD program's dialog help (Autodesk.AutoCAD.Internal.Forms): help is not rebuilt, its topic is printed.
namespace Autodesk.AutoCAD.Internal.Forms
{
    public partial class HelpProvider
    {
        public string HelpFileName { get; set; }
        public string HelpPrefix { get; set; }
        public string HelpTopic { get; set; }

        /// <summary>Gives a control its help context id; the stand-in has no context help.</summary>
        public void Add(object control, int helpId) { }

        public void InvokeHelp() => InvokeHelp(HelpTopic);
        public void InvokeHelp(string topic) => ApplicationServices.Application.InvokeHelp(HelpFileName ?? HelpPrefix, topic);
    }
}
