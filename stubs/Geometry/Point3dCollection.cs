// Stand-in for the host CAD program's point collection (Autodesk.AutoCAD.Geometry): the parts only name the type.
namespace Autodesk.AutoCAD.Geometry
{
    public sealed partial class Point3dCollection
    {
    }
}
