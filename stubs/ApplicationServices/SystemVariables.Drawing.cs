// Part of the host stand-in: the read-only system variables that follow from the drawing's file.
using System.IO;
using Autodesk.AutoCAD.DatabaseServices;

namespace HostStandIn
{
    public static partial class SystemVariables
    {
        /// <summary>DWGNAME, DWGPREFIX and DWGTITLED of the drawing, or null for another variable.</summary>
        private static object FromFile(Database db, string name)
        {
            string file = db.Filename;
            switch (name.ToUpperInvariant())
            {
                case "DWGNAME": return file.Length > 0 ? Path.GetFileName(file) : "Drawing1.dwg";
                case "DWGPREFIX": return file.Length > 0 ? Path.GetDirectoryName(file) + Path.DirectorySeparatorChar : Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;
                case "DWGTITLED": return (short)(file.Length > 0 ? 1 : 0);
                default: return null;
            }
        }
    }
}
