// Part of the host stand-in: system variables, kept in the drawing, with their types and defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using Autodesk.AutoCAD.DatabaseServices;

namespace HostStandIn
{
    public static partial class SystemVariables
    {
        /// <summary>Each variable the parts read, with the boxed default that gives its type.</summary>
        private static readonly Dictionary<string, object> Defaults = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "CMDECHO", (short)1 },
            { "CVPORT", (short)2 },
            { "BLOCKEDITOR", (short)0 },
            { "LAYERFILTERALERT", (short)2 },
            { "SHOWLAYERUSAGE", (short)0 },
            { "LAYEREVAL", (short)0 },
            { "LAYERNOTIFY", (short)0 },
            { "CANNOSCALE", "1:1" },
            { "PSTYLEMODE", (short)1 },
            { "SETBYLAYERMODE", (short)127 },
        };

        public static object Get(Database db, string name)
        {
            if (db.systemVariables.TryGetValue(name, out object value)) return value;
            if ((value = FromFile(db, name)) != null) return value;
            if (Defaults.TryGetValue(name, out value)) return value;
            throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.InvalidInput, "unknown system variable " + name);
        }

        public static void Set(Database db, string name, object value)
        {
            Get(db, name);
            db.systemVariables[name] = Convert(name, value);
        }

        /// <summary>The value in the variable's own type.</summary>
        internal static object Convert(string name, object value)
        {
            if (!Defaults.TryGetValue(name, out object known)) return value;
            return System.Convert.ChangeType(value, known.GetType(), CultureInfo.InvariantCulture);
        }
    }
}
