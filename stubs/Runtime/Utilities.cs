// Stand-in for the host CAD program's runtime utilities (Autodesk.AutoCAD.Runtime): only the members the parts call.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    public static partial class Utilities
    {
        /// <summary>The host's reserved names, e.g. the general cell format.</summary>
        public static string GetReservedString(ReservedStringEnumType type, bool localized) => type == ReservedStringEnumType.GeneralFormat ? "_GENERAL" : "";
    }
}
