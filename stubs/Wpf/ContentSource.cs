// Stand-in for the host's Autodesk.Windows content source: a WPF element whose content is built on demand.
using System.Windows;

namespace Autodesk.Windows
{
    public class ContentSource : FrameworkElement
    {
        public object Content { get; set; }
        public virtual void LoadContent() { }
    }
}
