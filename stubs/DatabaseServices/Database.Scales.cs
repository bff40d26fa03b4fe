// Stand-in for the host CAD program's annotation scales (Autodesk.AutoCAD.DatabaseServices): the drawing's scale list,
// saved with it, and its object context collection "ACDB_ANNOTATIONSCALES", whose temporary scales came from xrefs.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        /// <summary>The scale list in order: each scale's name, paper units and drawing units.</summary>
        internal List<string> scaleNames = new List<string>();
        internal List<double> scalePaperUnits = new List<double>();
        internal List<double> scaleDrawingUnits = new List<double>();
        /// <summary>The scales of the list that xrefs brought in.</summary>
        internal List<string> xrefScaleNames = new List<string>();

        public ObjectContextManager ObjectContextManager => new ObjectContextManager(this);
    }

    public sealed partial class ObjectContextManager
    {
        private readonly Database database;

        internal ObjectContextManager(Database database) { this.database = database; }

        public ObjectContextCollection GetContextCollection(string collectionName)
        {
            if (collectionName != "ACDB_ANNOTATIONSCALES") return null;
            List<ObjectContext> scales = new List<ObjectContext>();
            foreach (string name in database.scaleNames)
                scales.Add(new AnnotationScale(name, database.xrefScaleNames.Contains(name)));
            return new ObjectContextCollection(scales);
        }
    }

    public sealed partial class ObjectContextCollection : IEnumerable<ObjectContext>
    {
        private readonly List<ObjectContext> contexts;

        internal ObjectContextCollection(List<ObjectContext> contexts) { this.contexts = contexts; }

        public IEnumerator<ObjectContext> GetEnumerator() => contexts.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => contexts.GetEnumerator();
    }

    public abstract partial class ObjectContext { }

    public sealed partial class AnnotationScale : ObjectContext
    {
        internal AnnotationScale(string name, bool temporary) { Name = name; IsTemporaryScale = temporary; }

        public string Name { get; }
        public bool IsTemporaryScale { get; }
    }
}
