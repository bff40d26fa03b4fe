// Stand-in for the host CAD program's blocks (Autodesk.AutoCAD.DatabaseServices): block references with their
// attributes, texts, and the xref flags and references of block definitions; only the members the parts call.
// A reference's attributes are the live objects it owns.
using System.Collections;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class DBText : Entity
    {
        public string TextString { get; set; } = "";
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
        public string Name => ((BlockTableRecord)BlockTableRecord.Target).Name;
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
