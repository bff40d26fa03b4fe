// Stand-in for the host CAD program's transactions (Autodesk.AutoCAD.DatabaseServices).
// Each object is snapshot when a transaction first opens it, the drawing's own fields when it starts; Abort,
// or Dispose without Commit, puts the snapshots back and drops the objects the transaction added.
using System;
using System.Collections.Generic;
using HostStandIn;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class TransactionManager
    {
        private readonly Database database;
        private readonly List<Transaction> stack = new List<Transaction>();

        internal TransactionManager(Database database) { this.database = database; }

        public Transaction StartTransaction()
        {
            Transaction tr = new Transaction(this);
            stack.Add(tr);
            return tr;
        }

        public Transaction TopTransaction => stack.Count == 0 ? null : stack[stack.Count - 1];
        internal Database Database => database;

        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased)
        {
            Transaction top = TopTransaction;
            // With no transaction open, this stub throws NotApplicable, where the host throws
            // eNoActiveTransactions.
            if (top == null) throw new Runtime.Exception(Runtime.ErrorStatus.NotApplicable, "no transaction is active");
            return top.GetObject(id, mode, openErased);
        }

        /// <summary>Records the object's state in the top transaction before it changes.</summary>
        internal void Touch(DBObject obj)
        {
            TopTransaction?.Snapshot(obj);
        }

        /// <summary>A new object joins the top transaction, which drops it again on abort.</summary>
        internal void Added(DBObject obj)
        {
            TopTransaction?.Created.Add(obj);
        }

        internal void End(Transaction tr, bool commit)
        {
            int at = stack.IndexOf(tr);
            if (at < 0) return;
            // Transactions started inside this one end with it.
            for (int i = stack.Count - 1; i > at; i--) End(stack[i], commit);
            stack.RemoveAt(at);
            if (commit)
            {
                Transaction outer = TopTransaction;
                if (outer == null) return;
                foreach (KeyValuePair<DBObject, string> snapshot in tr.Snapshots)
                    if (!outer.Snapshots.ContainsKey(snapshot.Key) && !outer.Created.Contains(snapshot.Key))
                        outer.Snapshots.Add(snapshot.Key, snapshot.Value);
                outer.Created.AddRange(tr.Created);
                outer.Written.UnionWith(tr.Written);
                return;
            }
            foreach (KeyValuePair<DBObject, string> snapshot in tr.Snapshots)
                DrawingFile.Restore(snapshot.Key, snapshot.Value);
            DrawingFile.Restore(database, tr.Header);
            foreach (DBObject created in tr.Created)
                database.Objects.Remove(created.handle);
        }
    }

    public partial class Transaction : IDisposable
    {
        private readonly TransactionManager manager;
        internal readonly Dictionary<DBObject, string> Snapshots = new Dictionary<DBObject, string>();
        internal readonly List<DBObject> Created = new List<DBObject>();
        internal readonly HashSet<DBObject> Written = new HashSet<DBObject>();
        internal readonly string Header;
        private bool ended;

        internal Transaction(TransactionManager manager) { this.manager = manager; Header = DrawingFile.Fields(manager.Database); }


        public DBObject GetObject(ObjectId id, OpenMode mode) => GetObject(id, mode, false);
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased) => GetObject(id, mode, openErased, false);
        /// <summary>
        /// This stub ignores forceOpenOnLockedLayer and checks no layer, while the host throws
        /// eOnLockedLayer when an entity on a locked layer is opened for write without that flag.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer)
        {
            DBObject obj = Open(id, openErased);
            Snapshot(obj);
            if (mode == OpenMode.ForWrite) Written.Add(obj);
            return obj;
        }

        internal static DBObject Open(ObjectId id, bool openErased)
        {
            if (id.IsNull) throw new Runtime.Exception(Runtime.ErrorStatus.NullObjectId);
            DBObject obj = id.Target;
            if (obj == null) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            if (obj.IsErased && !openErased) throw new Runtime.Exception(Runtime.ErrorStatus.WasErased);
            return obj;
        }

        internal void Snapshot(DBObject obj)
        {
            if (!ended && !Created.Contains(obj) && !Snapshots.ContainsKey(obj))
                Snapshots.Add(obj, DrawingFile.Fields(obj));
        }

        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
            if (add) return;
            Created.Remove(obj);
            obj.Database?.Objects.Remove(obj.handle);
        }

        public void Commit()
        {
            ended = true;
            manager.End(this, true);
        }

        public void Abort()
        {
            if (ended) return;
            ended = true;
            manager.End(this, false);
        }

        public void Dispose() => Abort();
    }
}
