// Stand-in for the host CAD program's colours (Autodesk.AutoCAD.Colors): a wrapper of the native colour; a new one is ByLayer.
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Colors
{
    public sealed partial class Color : DisposableWrapper
    {
        public Color() : this(ColorMethod.ByLayer, 256, 0, 0, 0) { }
    }
}
