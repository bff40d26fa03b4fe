// Stand-in for the host CAD program's visual styles (Autodesk.AutoCAD.DatabaseServices): named objects of the
// drawing's visual style dictionary, only their names and ids.
using System.Collections.Specialized;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class DBVisualStyle : DBObject { }

    public partial class Database
    {
        internal ObjectId visualStyleDictionary;

        /// <summary>The names of the drawing's visual styles; none when the drawing has no visual style dictionary.</summary>
        public StringCollection GetVisualStyleList()
        {
            StringCollection names = new StringCollection();
            if (visualStyleDictionary.IsValid)
                foreach (DBDictionaryEntry entry in (DBDictionary)visualStyleDictionary.Target) names.Add(entry.Key);
            return names;
        }
    }
}
