// Stand-in for the host CAD program's internal view and visual style utilities (Autodesk.AutoCAD.Internal):
// the interactive zoom, pan and orbit only print, as graphics are not rebuilt.
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.Internal
{
    public partial class Utils
    {
        public static void Zoom() => Host.WriteLine("Zoom");
        public static void Pan() => Host.WriteLine("Pan");
        public static void Orbit() => Host.WriteLine("Orbit");

        /// <summary>All but the 2D wireframe style show 3D.</summary>
        public static bool Is3dVisualStyle(string name) => !string.Equals(name, "2dWireframe", System.StringComparison.OrdinalIgnoreCase);

        /// <summary>The name of the working drawing's visual style, or "" where the id names none.</summary>
        public static string visualStyleName(ObjectId id)
        {
            foreach (DBDictionaryEntry entry in HostApplicationServices.WorkingDatabase.VisualStyles)
                if (entry.Value == id) return entry.Key;
            return "";
        }

        public static ObjectId visualStyleId(string name)
        {
            foreach (DBDictionaryEntry entry in HostApplicationServices.WorkingDatabase.VisualStyles)
                if (string.Equals(entry.Key, name, System.StringComparison.OrdinalIgnoreCase)) return entry.Value;
            return ObjectId.Null;
        }
    }
}
