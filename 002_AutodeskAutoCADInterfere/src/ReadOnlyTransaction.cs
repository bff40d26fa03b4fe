/*
 * Wraps one database transaction used to open objects for reading, so callers can scope it with
 * using. Init and Dispose both commit any transaction that is still open, so the wrapper can be
 * pointed at another database and disposed more than once.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.Interfere
{

    public class ReadOnlyTransaction : IDisposable
    {
        protected Transaction m_trans;

        /// <summary>
        /// Opens nothing, so Init must run before GetObject is called.
        /// </summary>
        public ReadOnlyTransaction()
        {
        }

        public ReadOnlyTransaction(Database db)
        {
            this.Init(db);
        }

        public virtual bool Init(Database db)
        {
            this.Commit();
            Autodesk.AutoCAD.Internal.DebugUtil.Assert(db != null, "AcInterfere: Null db parameter in readonly transaction Init");
            this.m_trans = db.TransactionManager.StartTransaction();
            Autodesk.AutoCAD.Internal.DebugUtil.Assert(this.m_trans != null, "AcInterfere: Failed to initialize readonly transaction");
            return this.m_trans != null;
        }

        public virtual void Dispose()
        {
            this.Commit();
        }
        
        public virtual DBObject GetObject(ObjectId objid)
        {
            return this.GetObject(objid, false);
        }
        
        /// <summary>
        /// The object is opened ForRead. A WasErased error is swallowed and null is returned, while
        /// any other AutoCAD error propagates.
        /// </summary>
        public virtual DBObject GetObject(ObjectId objid, bool openErased)
        {
            DebugUtil.Assert(this.m_trans != null);
            DBObject obj = (DBObject)null;
            try
            {
                obj = this.m_trans.GetObject(objid, OpenMode.ForRead, openErased);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                if (ex.ErrorStatus != ErrorStatus.WasErased)
                {
                    throw;
                }
            }
            return obj;
        }

        public virtual Transaction Transaction
        {
            get
            {
                return this.m_trans;
            }
        }

        /// <summary>
        /// Commits and disposes the transaction, then clears the field so a repeated call returns
        /// at once. With no transaction open it does nothing.
        /// </summary>
        protected virtual void Commit()
        {
            if (this.m_trans == null)
            {
                return;
            }
            this.m_trans.Commit();
            this.m_trans.Dispose();
            this.m_trans = (Transaction)null;
        }
    }

}
