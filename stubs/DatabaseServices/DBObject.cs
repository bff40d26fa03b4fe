// Stand-in for the host CAD program's database objects (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
// Every instance field is kept in the drawing file and in transaction snapshots, except those marked [NonSerialized].
using System;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class DBObject : IDisposable
    {
        internal long handle;
        internal long owner;
        private bool erased;
        [NonSerialized] internal Database database;

        public Database Database => database;
        public ObjectId ObjectId => database == null ? ObjectId.Null : new ObjectId(database, handle);
        public ObjectId OwnerId => database == null || owner == 0 ? ObjectId.Null : new ObjectId(database, owner);
        public Handle Handle => new Handle(handle);
        public bool IsErased => erased;

        public void Erase() => Erase(true);
        public virtual void Erase(bool erasing)
        {
            if (database != null) database.TransactionManager.Touch(this);
            erased = erasing;
        }

        public void UpgradeOpen() { if (database != null) database.TransactionManager.Touch(this); }
        public void Dispose() { }
    }
}
