// Stand-in for the host CAD program's resource helper (Autodesk.AutoCAD.Internal.ResourceUtil): only the members the parts call.
using System;
using System.Globalization;
using System.Resources;

namespace Autodesk.AutoCAD.Internal
{
    public partial class ResourceUtil
    {
        /// <summary>The string of the resources named after the type (the type's full name).</summary>
        public static string GetString(Type type, string name) => new ResourceManager(type).GetString(name);

        public static string FormatByLocale(Type type, string name, params object[] args) => string.Format(CultureInfo.CurrentCulture, GetString(type, name), args);

        public static string FormatInvariant(string format, params object[] args) => string.Format(CultureInfo.InvariantCulture, format, args);
    }
}
