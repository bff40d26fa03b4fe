// Stand-in for the host CAD program's object ids (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>The handle of an object, unique in its drawing, written as hex.</summary>
    public struct Handle
    {
        public Handle(long value) { Value = value; }
        public long Value { get; }
        public override string ToString() => Value.ToString("X", CultureInfo.InvariantCulture);
    }

    /// <summary>Names an object of a database: the database and the object's handle.</summary>
    public struct ObjectId : IComparable<ObjectId>
    {
        internal ObjectId(Database database, long handle) { Database = database; HandleValue = handle; }
        internal long HandleValue { get; }
        public Database Database { get; }
        public Handle Handle => new Handle(HandleValue);
        public static ObjectId Null => default(ObjectId);
        public bool IsNull => Database == null || HandleValue == 0;
        public bool IsValid => !IsNull && Database.Objects.ContainsKey(HandleValue);
        public bool IsErased => IsValid && Database.Objects[HandleValue].IsErased;
        public bool IsEffectivelyErased
        {
            get
            {
                if (!IsValid) return false;
                DBObject obj = Database.Objects[HandleValue];
                return obj.IsErased || obj.OwnerId.IsEffectivelyErased;
            }
        }
        internal DBObject Target => IsValid ? Database.Objects[HandleValue] : null;

        /// <summary>Opens the object through the top transaction, or directly where none is open.</summary>
        public DBObject GetObject(OpenMode mode)
        {
            Transaction top = Database?.TransactionManager.TopTransaction;
            // The host throws when no transaction is open, but this stub opens the object anyway,
            // so code that forgets its transaction runs here yet fails in the host.
            return top != null ? top.GetObject(this, mode) : Transaction.Open(this, false);
        }

        public static bool operator ==(ObjectId a, ObjectId b) => a.Equals(b);
        public static bool operator !=(ObjectId a, ObjectId b) => !a.Equals(b);
        public override bool Equals(object obj) => obj is ObjectId other && (IsNull ? other.IsNull : other.Database == Database && other.HandleValue == HandleValue);
        public override int GetHashCode() => IsNull ? 0 : HandleValue.GetHashCode();
        public int CompareTo(ObjectId other) => HandleValue.CompareTo(other.HandleValue);
        /// <summary>
        /// The stub prints the handle in decimal; the host prints the object's in-memory id
        /// instead.
        /// </summary>
        public override string ToString() => "(" + HandleValue + ")";
    }

    public partial class ObjectIdCollection : List<ObjectId>
    {
        public ObjectIdCollection() { }
        public ObjectIdCollection(ObjectId[] ids) : base(ids) { }
    }

    public partial class DBObjectCollection : List<DBObject>, IDisposable
    {
        public void Dispose() { }
    }

    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1,
    }
}
