using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ExportLayout
{
    public sealed partial class Trimmer
    {
        /// <summary>
        /// Compares the entity's extents with the boundary's: inside when they lie within it, outside
        /// when the two boxes don't meet, else on the boundary.
        /// </summary>
        private static Containment CheckBoundingBoxContainment(Entity ent, Entity boundary)
        {
            Extents3d box = ent.GeometricExtents;
            Extents3d limit = boundary.GeometricExtents;
            if (box.MinPoint.X >= limit.MinPoint.X && box.MinPoint.Y >= limit.MinPoint.Y
                && box.MaxPoint.X <= limit.MaxPoint.X && box.MaxPoint.Y <= limit.MaxPoint.Y)
                return Containment.InsideBoundary;
            if (box.MaxPoint.X < limit.MinPoint.X || box.MinPoint.X > limit.MaxPoint.X
                || box.MaxPoint.Y < limit.MinPoint.Y || box.MinPoint.Y > limit.MaxPoint.Y)
                return Containment.OutsideBoundary;
            return Containment.OnBoundary;
        }
    }
}
