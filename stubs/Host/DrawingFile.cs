// Part of the host stand-in: the drawing file, a plain text format of its own.
// One object a line: its class name, then name=value for each of its fields. The first line holds the
// database's own fields, the second its system variables. A value is a comma-separated list of atoms,
// each bare or in double quotes; an object id is written as its handle, and handles (the long fields) in hex.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace HostStandIn
{
    public static partial class DrawingFile
    {
        private static readonly Dictionary<string, Type> Kinds = typeof(DBObject).Assembly.GetTypes()
            .Where(t => typeof(DBObject).IsAssignableFrom(t) && !t.IsAbstract).ToDictionary(t => t.Name);

        public static Database Read(string path)
        {
            Database db = new Database(false, true);
            string[] lines = File.ReadAllLines(path).Where(l => l.Trim().Length > 0 && !l.StartsWith("#")).ToArray();
            Load(db, Rest(lines[0]), db, false);
            foreach (KeyValuePair<string, string> sysvar in Pairs(Rest(lines[1])))
                db.systemVariables[sysvar.Key] = SystemVariables.Convert(sysvar.Key, Atoms(sysvar.Value)[0]);
            foreach (string line in lines.Skip(2))
            {
                DBObject obj = Create(line.Split(' ')[0]);
                obj.database = db;
                Load(obj, Rest(line), db, false);
                db.Objects.Add(obj.handle, obj);
            }
            db.fileName = Path.GetFullPath(path);
            return db;
        }

        private static string Rest(string line) => line.IndexOf(' ') < 0 ? "" : line.Substring(line.IndexOf(' ') + 1);

        public static void Write(Database db, string path)
        {
            StringBuilder text = new StringBuilder();
            text.Append("Database ").AppendLine(Fields(db));
            text.Append("SystemVariables");
            foreach (KeyValuePair<string, object> sysvar in db.systemVariables)
                text.Append(' ').Append(sysvar.Key).Append('=').Append(Quote(Format(sysvar.Value)));
            text.AppendLine();
            foreach (DBObject obj in db.Objects.Values)
                text.Append(obj.GetType().Name).Append(' ').AppendLine(Fields(obj));
            File.WriteAllText(path, text.ToString());
        }

        private static DBObject Create(string kind)
        {
            if (!Kinds.TryGetValue(kind, out Type type)) throw new InvalidDataException("unknown kind of object: " + kind);
            return (DBObject)Activator.CreateInstance(type, true);
        }

        /// <summary>A new object of the same kind with the same fields, in no database; its object ids are null.</summary>
        internal static DBObject Copy(DBObject source)
        {
            DBObject copy = Create(source.GetType().Name);
            Restore(copy, Fields(source));
            return copy;
        }

        /// <summary>Puts back the fields that Fields wrote; those it left out were null.</summary>
        internal static void Restore(DBObject obj, string fields) => Load(obj, fields, obj.database, true);
        internal static void Restore(Database db, string fields) => Load(db, fields, db, true);

        private static IEnumerable<FieldInfo> Persistent(Type type)
        {
            for (; type != null && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!field.IsNotSerialized) yield return field;
        }

        private static string Key(FieldInfo field) => field.Name.StartsWith("<") ? field.Name.Substring(1, field.Name.IndexOf('>') - 1) : field.Name;

        /// <summary>The object's fields as one line of text.</summary>
        internal static string Fields(object obj)
        {
            List<string> parts = new List<string>();
            foreach (FieldInfo field in Persistent(obj.GetType()))
            {
                object value = field.GetValue(obj);
                if (value != null) parts.Add(Key(field) + "=" + Value(value));
            }
            return string.Join(" ", parts);
        }

        /// <summary>Sets the fields named in the text; the others keep their initial values, or become null when reset.</summary>
        private static void Load(object obj, string text, Database db, bool reset)
        {
            Dictionary<string, string> values = Pairs(text).ToDictionary(p => p.Key, p => p.Value);
            foreach (FieldInfo field in Persistent(obj.GetType()))
            {
                if (values.TryGetValue(Key(field), out string value)) field.SetValue(obj, Parse(field.FieldType, Atoms(value), db));
                else if (reset && !field.FieldType.IsValueType) field.SetValue(obj, null);
            }
        }

        /// <summary>A field value as its list of atoms.</summary>
        private static string Value(object value)
        {
            if (value is IDictionary map)
            {
                List<string> atoms = new List<string>();
                foreach (DictionaryEntry entry in map) { atoms.Add(Quote(Format(entry.Key))); atoms.Add(Quote(Format(entry.Value))); }
                return string.Join(",", atoms);
            }
            if (value is IList list)
                return string.Join(",", list.Cast<object>().Select(v => Quote(Format(v))));
            return Quote(Format(value));
        }

        private static string Format(object value)
        {
            switch (value)
            {
                case ObjectId id: return id.IsNull ? "0" : id.Handle.ToString();
                case Point3d p: return Format(p.X) + " " + Format(p.Y) + " " + Format(p.Z);
                case Point2d p: return Format(p.X) + " " + Format(p.Y);
                case Extents3d e: return Format(e.MinPoint) + " " + Format(e.MaxPoint);
                case bool b: return b ? "1" : "0";
                case long handle: return handle.ToString("X", CultureInfo.InvariantCulture);
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        private static object Parse(Type type, List<string> atoms, Database db)
        {
            if (type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type) && atoms.Count == 1 && atoms[0].Length == 0) atoms.Clear();
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                IDictionary map = (IDictionary)Activator.CreateInstance(type, StringComparer.OrdinalIgnoreCase);
                Type[] args = type.GetGenericArguments();
                for (int i = 0; i + 1 < atoms.Count; i += 2) map[Atom(args[0], atoms[i], db)] = Atom(args[1], atoms[i + 1], db);
                return map;
            }
            if (typeof(IList).IsAssignableFrom(type))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (string atom in atoms) list.Add(Atom(type.GetGenericArguments()[0], atom, db));
                return list;
            }
            return Atom(type, atoms[0], db);
        }

        private static object Atom(Type type, string text, Database db)
        {
            if (type == typeof(string)) return text;
            if (type == typeof(ObjectId)) return db == null || text == "0" ? ObjectId.Null : new ObjectId(db, long.Parse(text, NumberStyles.HexNumber));
            if (type == typeof(long)) return long.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(Color)) return Color.Parse(text);
            double[] n = text.Split(' ').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            if (type == typeof(Point3d)) return new Point3d(n[0], n[1], n[2]);
            if (type == typeof(Point2d)) return new Point2d(n[0], n[1]);
            if (type == typeof(Extents3d)) return new Extents3d(new Point3d(n[0], n[1], n[2]), new Point3d(n[3], n[4], n[5]));
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        private static string Quote(string atom)
        {
            if (atom.Length > 0 && atom.IndexOfAny(new[] { ' ', ',', '"', '=', '\\' }) < 0) return atom;
            return "\"" + atom.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }

        /// <summary>Splits "a=1 b="x y",2" into its name=value pairs.</summary>
        private static IEnumerable<KeyValuePair<string, string>> Pairs(string text)
        {
            int i = 0;
            while (i < text.Length)
            {
                while (i < text.Length && text[i] == ' ') i++;
                if (i >= text.Length) break;
                int eq = text.IndexOf('=', i);
                string key = text.Substring(i, eq - i);
                int start = eq + 1;
                i = start;
                bool quoted = false;
                for (; i < text.Length && (quoted || text[i] != ' '); i++)
                {
                    if (text[i] == '\\' && quoted) i++;
                    else if (text[i] == '"') quoted = !quoted;
                }
                yield return new KeyValuePair<string, string>(key, text.Substring(start, i - start));
            }
        }

        private static List<string> Atoms(string value)
        {
            List<string> atoms = new List<string>();
            StringBuilder atom = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (quoted && c == '\\') atom.Append(value[++i]);
                else if (c == '"') quoted = !quoted;
                else if (c == ',' && !quoted) { atoms.Add(atom.ToString()); atom.Clear(); }
                else atom.Append(c);
            }
            atoms.Add(atom.ToString());
            return atoms;
        }
    }
}
