// Stand-in for the host CAD program's blocks (Autodesk.AutoCAD.DatabaseServices): block references with their
// attributes, texts with their extents, and the xref flags and references of block definitions; only the members the parts call.
// A reference's attributes are the live objects it owns.
using System.Collections;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBText : Entity
    {
        public string TextString { get; set; } = "";
        internal Point3d Position { get; set; }
        internal double Height { get; set; } = 1;

        /// <summary>From the insertion point, each character as wide as the text is high.</summary>
        public override Extents3d GeometricExtents =>
            new Extents3d(Position, new Point3d(Position.X + TextString.Length * Height, Position.Y + Height, Position.Z));
    }

    /// <summary>An attribute of a block reference: its tag and its text.</summary>
    public partial class AttributeReference : DBText
    {
        public string Tag { get; set; } = "";
    }

    /// <summary>An insert of a block definition at a point.</summary>
    public partial class BlockReference : Entity
    {
        public ObjectId BlockTableRecord { get; set; }
        public Point3d Position { get; set; }
        internal double ScaleFactor { get; set; } = 1;
        public string Name => ((BlockTableRecord)BlockTableRecord.Target).Name;

        /// <summary>The extents of the block's entities, scaled and moved to the reference's position.</summary>
        public override Extents3d GeometricExtents => Around(Database.Owned(BlockTableRecord.HandleValue).Cast<Entity>()
            .Select(e => e.GeometricExtents).SelectMany(box => new[] { box.MinPoint, box.MaxPoint })
            .Select(p => new Point3d(Position.X + p.X * ScaleFactor, Position.Y + p.Y * ScaleFactor, Position.Z + p.Z * ScaleFactor)));
        public AttributeCollection AttributeCollection => new AttributeCollection(this);
    }

    /// <summary>The attributes of a block reference, by id.</summary>
    public partial class AttributeCollection : IEnumerable
    {
        private readonly BlockReference owner;

        internal AttributeCollection(BlockReference owner) { this.owner = owner; }

        public IEnumerator GetEnumerator()
        {
            foreach (DBObject obj in owner.Database.Owned(owner.handle))
                if (obj is AttributeReference) yield return obj.ObjectId;
        }
    }

    public sealed partial class BlockTableRecord
    {
        /// <summary>The definition comes from another drawing: attached or overlaid.</summary>
        public bool IsFromExternalReference { get; internal set; }
        public bool IsFromOverlayReference { get; internal set; }

        /// <summary>The live references of this block in its drawing.</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            foreach (DBObject obj in Database.Objects.Values)
                if (obj is BlockReference reference && !obj.IsErased && reference.BlockTableRecord == ObjectId) ids.Add(obj.ObjectId);
            return ids;
        }
    }
}
