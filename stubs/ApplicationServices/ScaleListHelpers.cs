// Stand-in for the host CAD program's scale list services (Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers):
// the scale list of the active drawing (kept in the drawing, see Database.Scales.cs), the default scales and the
// user's choice to skip the reset warning, kept in the host's profile. Arrays are filled in place; one-element int arrays return the counts.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class ScaleListHelpers
    {
        private static readonly (string Name, double Paper, double Drawing)[] Defaults =
        {
            ("1:1", 1, 1), ("1:2", 1, 2), ("1:4", 1, 4), ("1:5", 1, 5), ("1:8", 1, 8), ("1:10", 1, 10), ("1:16", 1, 16),
            ("1:20", 1, 20), ("1:30", 1, 30), ("1:40", 1, 40), ("1:50", 1, 50), ("1:100", 1, 100),
            ("2:1", 2, 1), ("4:1", 4, 1), ("8:1", 8, 1), ("10:1", 10, 1), ("100:1", 100, 1),
        };

        /// <summary>User settings, kept in the host's profile, not in the drawing.</summary>
        private static IConfigurationSection Settings => UserConfigurationManager.OpenSection("ScaleList");

        private static Database Db => Application.DocumentManager.MdiActiveDocument.Database;

        public static bool getHideScaleListResetConfirmWarning() => (bool)Settings.ReadProperty("HideResetConfirmWarning", false);
        public static void setHideScaleListResetConfirmWarning(bool hide) => Settings.WriteProperty("HideResetConfirmWarning", hide);

        public static void getDefaultScaleList(string[] names, double[] paper, double[] drawing, int[] count)
        {
            for (int i = 0; i < Defaults.Length; i++)
                (names[i], paper[i], drawing[i]) = Defaults[i];
            count[0] = Defaults.Length;
        }

        public static void loadScaleList(string[] names, double[] paper, double[] drawing, int[] count)
        {
            Database db = Db;
            for (int i = 0; i < db.scaleNames.Count; i++)
                (names[i], paper[i], drawing[i]) = (db.scaleNames[i], db.scalePaperUnits[i], db.scaleDrawingUnits[i]);
            count[0] = db.scaleNames.Count;
        }

        /// <summary>Writes the list into the drawing as it is.</summary>
        public static void saveScaleList(string[] names, double[] paper, double[] drawing, int count)
        {
            Database db = Db;
            db.scaleNames = names.Take(count).ToList();
            db.scalePaperUnits = paper.Take(count).ToList();
            db.scaleDrawingUnits = drawing.Take(count).ToList();
        }

        /// <summary>Writes the list; a scale whose name differs from its old one was renamed, and what uses it follows.</summary>
        public static void updateScaleList(string[] oldNames, string[] names, double[] paper, double[] drawing, int count)
        {
            Database db = Db;
            string current = (string)SystemVariables.Get(db, "CANNOSCALE");
            for (int i = 0; i < count; i++)
                if (string.Compare(oldNames[i], current, true) == 0 && oldNames[i] != names[i])
                    SystemVariables.Set(db, "CANNOSCALE", names[i]);
            saveScaleList(names, paper, drawing, count);
        }

        /// <summary>Writes the default scales into the drawing, followed by those in use or from xrefs that are not among them.</summary>
        public static void resetScaleList(string[] names, double[] paper, double[] drawing, int[] count)
        {
            Database db = Db;
            List<string> kept = new List<string>(db.xrefScaleNames);
            kept.AddRange(ReferencedScales(db));
            List<(string, double, double)> list = Defaults.ToList();
            for (int i = 0; i < db.scaleNames.Count; i++)
                if (kept.Contains(db.scaleNames[i], StringComparer.OrdinalIgnoreCase) && !list.Any(s => string.Compare(s.Item1, db.scaleNames[i], true) == 0))
                    list.Add((db.scaleNames[i], db.scalePaperUnits[i], db.scaleDrawingUnits[i]));
            for (int i = 0; i < list.Count; i++)
                (names[i], paper[i], drawing[i]) = list[i];
            count[0] = list.Count;
            saveScaleList(names, paper, drawing, list.Count);
        }

        /// <summary>The stand-in's drawings have no units of their own: the unit words of the caller's resources stand.</summary>
        public static void loadScaleUnitStrings(string[] labels) { }

        /// <summary>The names of the scales in use: the current annotation scale (CANNOSCALE).</summary>
        public static void GetReferencedScaleNames(Database db, string[] names, int[] count)
        {
            List<string> used = ReferencedScales(db);
            used.CopyTo(names);
            count[0] = used.Count;
        }

        private static List<string> ReferencedScales(Database db) => new List<string> { (string)SystemVariables.Get(db, "CANNOSCALE") };

        /// <summary>The name of the drawing's 1:1 scale.</summary>
        public static void GetUnitScaleName(Database db, ref string name)
        {
            name = "1:1";
            for (int i = db.scaleNames.Count - 1; i >= 0; i--)
                if (db.scalePaperUnits[i] == 1 && db.scaleDrawingUnits[i] == 1 && !db.xrefScaleNames.Contains(db.scaleNames[i])) name = db.scaleNames[i];
        }
    }
}
