// Stand-in for the host CAD program's 3D solids (Autodesk.AutoCAD.DatabaseServices): box solids, kept in the drawing
// as their two corners (min and max), with their interference.
using System;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A box solid, its sides along the axes.</summary>
    public sealed partial class Solid3d : Entity
    {
        private Point3d min, max;

        public override Extents3d GeometricExtents => new Extents3d(min, max);

        /// <summary>
        /// Whether the two solids share a volume (touching faces do not); when they do and it is asked for,
        /// that common volume as a new solid, in no database yet.
        /// </summary>
        public void CheckInterference(Solid3d otherSolid, bool createNewSolid, out bool solidsInterfere, out Solid3d commonVolumeSolid)
        {
            Point3d low = new Point3d(Math.Max(min.X, otherSolid.min.X), Math.Max(min.Y, otherSolid.min.Y), Math.Max(min.Z, otherSolid.min.Z));
            Point3d high = new Point3d(Math.Min(max.X, otherSolid.max.X), Math.Min(max.Y, otherSolid.max.Y), Math.Min(max.Z, otherSolid.max.Z));
            solidsInterfere = low.X < high.X && low.Y < high.Y && low.Z < high.Z;
            commonVolumeSolid = solidsInterfere && createNewSolid ? new Solid3d { min = low, max = high } : null;
        }
    }
}
