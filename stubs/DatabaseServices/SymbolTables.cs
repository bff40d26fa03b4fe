// Stand-in for the host CAD program's symbol tables, dictionaries and layouts (Autodesk.AutoCAD.DatabaseServices):
// only the members the parts call. A table's records are the live objects it owns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class SymbolTable : DBObject, IEnumerable
    {
        private SymbolTableRecord Find(string name)
        {
            foreach (DBObject obj in Database.Owned(handle))
                if (string.Equals(((SymbolTableRecord)obj).Name, name, StringComparison.OrdinalIgnoreCase)) return (SymbolTableRecord)obj;
            return null;
        }

        public bool Has(string name) => Find(name) != null;
        public bool Has(ObjectId id) => id.IsValid && id.Target.owner == handle && !id.IsErased;

        public ObjectId this[string name]
        {
            get
            {
                SymbolTableRecord record = Find(name);
                if (record == null) throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, name);
                return record.ObjectId;
            }
        }

        public ObjectId Add(SymbolTableRecord record)
        {
            if (string.IsNullOrEmpty(record.Name)) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "empty name");
            // A name already in the table throws DuplicateKey in this stub, where the host throws
            // eDuplicateRecordName.
            if (Has(record.Name)) throw new Runtime.Exception(Runtime.ErrorStatus.DuplicateKey, record.Name);
            return Database.Add(record, handle);
        }

        public IEnumerator GetEnumerator() => Database.Owned(handle).Select(obj => obj.ObjectId).GetEnumerator();
    }

    public abstract partial class SymbolTableRecord : DBObject
    {
        public string Name { get; set; } = "";
        public bool IsDependent => Name.Contains("|");
    }

    public sealed partial class BlockTable : SymbolTable { }
    public sealed partial class LayerTable : SymbolTable { }
    public sealed partial class LinetypeTable : SymbolTable { }
    public sealed partial class LinetypeTableRecord : SymbolTableRecord { }

    public sealed partial class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);
        public ObjectId LinetypeObjectId { get; set; }
        public LineWeight LineWeight { get; set; } = LineWeight.ByLineWeightDefault;
        public bool IsOff { get; set; }
        public bool IsFrozen { get; set; }
        public bool IsLocked { get; set; }
        public bool IsPlottable { get; set; } = true;
    }

    /// <summary>A block: its entities are the live objects it owns.</summary>
    public sealed partial class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";

        public ObjectId LayoutId { get; set; }
        public bool IsLayout => !LayoutId.IsNull;

        public ObjectId AppendEntity(Entity entity) => Database.Add(entity, handle);

        public IEnumerator GetEnumerator() => Database.Owned(handle).Select(obj => obj.ObjectId).GetEnumerator();
    }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; }
        public ObjectId Value { get; }
    }

    /// <summary>Named objects, in the order they were set.</summary>
    public sealed partial class DBDictionary : DBObject, IEnumerable
    {
        internal readonly Dictionary<string, ObjectId> Entries = new Dictionary<string, ObjectId>(StringComparer.OrdinalIgnoreCase);

        public bool Contains(string key) => Entries.TryGetValue(key, out ObjectId id) && !id.IsErased;

        public ObjectId GetAt(string key)
        {
            if (!Contains(key)) throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound, key);
            return Entries[key];
        }

        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, ObjectId> entry in Entries)
                if (!entry.Value.IsErased) yield return new DBDictionaryEntry(entry.Key, entry.Value);
        }
    }

    public sealed partial class Layout : DBObject
    {
        public string LayoutName { get; set; } = "";
        public int TabOrder { get; set; }
        public ObjectId BlockTableRecordId { get; set; }
    }

    /// <summary>The layouts of the working drawing.</summary>
    public sealed partial class LayoutManager
    {
        public static LayoutManager Current { get; } = new LayoutManager();

        private static Database Working => HostApplicationServices.WorkingDatabase;

        public string CurrentLayout
        {
            get => Working.currentLayout;
            // This stub only checks that the layout exists (an unknown name throws KeyNotFound
            // from GetLayoutId) and stores the name in the working drawing, while the host also
            // makes that layout the active one on screen.
            set
            {
                GetLayoutId(value);
                Working.currentLayout = value;
            }
        }

        public ObjectId GetLayoutId(string name) => ((DBDictionary)Working.LayoutDictionaryId.Target).GetAt(name);
    }
}
