// Stand-in for the host CAD program's visual styles (Autodesk.AutoCAD.DatabaseServices): named objects of the
// drawing's visual style dictionary, only their names and ids.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class DBVisualStyle : DBObject { }

    public partial class Database
    {
        internal ObjectId visualStyleDictionary;

        /// <summary>The drawing's visual styles; none when the drawing has no visual style dictionary.</summary>
        internal IEnumerable<DBDictionaryEntry> VisualStyles => visualStyleDictionary.IsValid
            ? ((DBDictionary)visualStyleDictionary.Target).Cast<DBDictionaryEntry>() : Enumerable.Empty<DBDictionaryEntry>();

        public StringCollection GetVisualStyleList()
        {
            StringCollection names = new StringCollection();
            names.AddRange(VisualStyles.Select(e => e.Key).ToArray());
            return names;
        }
    }
}
