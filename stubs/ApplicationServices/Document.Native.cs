// Stand-in for the host CAD program's document (Autodesk.AutoCAD.ApplicationServices): a wrapper of its native document.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public sealed partial class Document : DisposableWrapper
    {
    }
}
