using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Interfere
{
	/// <summary>
	/// Summary description for Util.
	/// </summary>
	class Util
	{
		private Util()
		{
		}

		// This handy function returns the current AutoCAD database, if there is one.
		static internal Autodesk.AutoCAD.DatabaseServices.Database curDb()
		{
            Document doc = curDoc();
            return ((null != doc) ? doc.Database : null);
		}

		// This handy function returns the current AutoCAD document, if there is one.
		static internal Document curDoc()
		{
			return Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
		}

		// This handy function prints the specified string on the command line
		static internal void print(string s)
		{
			Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
			ed.WriteMessage(s);
		}

		// Utility function to cleanly select objects and return an array of ids to the caller
		static internal ObjectId[] selectObjects()
		{
            if (curDoc() == null)
                return null;

			PromptSelectionResult selRes = curDoc().Editor.GetSelection();
            if ((selRes.Status != PromptStatus.OK) || (0 == selRes.Value.Count))
                return null;

            return selRes.Value.GetObjectIds();
		}

        // Determines if an object id is valid
        static internal bool IsValidObjectId(ObjectId id)
        {
            return IsValidObjectId(id, false);
        }

        // Determines whether an object id is valid, including the option
        // of letting erased ids be considered valid
        static internal bool IsValidObjectId(ObjectId id, bool bErasedOk)
        {
            return (!id.IsNull && id.IsValid && (bErasedOk || (!id.IsErased && !id.IsEffectivelyErased)));
        }

        // Returns the ObjectId for the ModelSpace object
        static internal ObjectId ModelSpaceId()
        {
            return ModelSpaceId(HostApplicationServices.WorkingDatabase);
        }

        /// <summary>
        /// Returns ObjectId.Null for a null database.
        /// </summary>
        static internal ObjectId ModelSpaceId(Database db)
        {
            DebugUtil.Assert(null != db);
            if (null == db)
                return ObjectId.Null;

            return SymbolUtilityServices.GetBlockModelSpaceId(db);
        }

        // Puts an entity to the current space
        static internal ObjectId PostEntityToDb(Transaction trans, Database db, Entity ent)
        {
            DebugUtil.Assert(null != trans);
            DebugUtil.Assert(null != db);
            DebugUtil.Assert(null != ent);
            if ((null == trans) || (null == db) || (null == ent))
                return ObjectId.Null;

            ObjectId entId = ObjectId.Null;
            try
            {
                ObjectId currentSpaceId = db.CurrentSpaceId;
                bool bValid = IsValidObjectId(currentSpaceId);
                DebugUtil.Assert(bValid);
                if (!bValid)
                    return ObjectId.Null;

                BlockTableRecord btr = trans.GetObject(currentSpaceId, OpenMode.ForWrite) as BlockTableRecord;
                
                if (null != btr)
                {
                    entId = btr.AppendEntity(ent);

                    // The entity is registered with the transaction only after the append
                    // succeeds, so it is committed or aborted together with trans.
                    if (!entId.IsNull)
                        trans.AddNewlyCreatedDBObject(ent, true);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                DebugUtil.Assert(false, ex.ToString());
                entId = ObjectId.Null;
            }

            return entId;
        }

        // Finds the first typed value matching the dxfcode in the resultbuffer
        static internal bool RbFind(ResultBuffer rb, DxfCode code, out TypedValue tv)
        {
            if (null != rb)
            {
                ResultBufferEnumerator rbe = rb.GetEnumerator();
                while (rbe.MoveNext())
                {
                    TypedValue ptv = rbe.Current;
                    if (ptv.TypeCode == (short)code)
                    {
                        tv = ptv;
                        return true;
                    }
                }
            }

            tv = new TypedValue(0, null);
            return false;
        }

        /// <summary>
        /// Picks the message by set sizes: ss2 == 0 means a single set, (1, 5) uses ONE_MANY with
        /// 5, and (3, 4) uses MANY_MANY with both counts.
        /// </summary>
        static internal string ObjectsComparedString(int ss1, int ss2)
        {
            string sItems = "";
            if (ss2 == 0)
            {
                sItems = string.Format(LocalResources.GetString("IDS_INTEREFERE_COMPARING_ONESET"), ss1);
            }
            else if (ss1 == 1)
            {
                if (ss2 == 1)
                    sItems = LocalResources.GetString("IDS_INTEREFERE_COMPARING_TWOSETS_ONE_ONE");
                else
                    sItems = string.Format(LocalResources.GetString("IDS_INTEREFERE_COMPARING_TWOSETS_ONE_MANY"), ss2);
            }
            else
            {
                if (ss2 == 1)
                    sItems = string.Format(LocalResources.GetString("IDS_INTEREFERE_COMPARING_TWOSETS_MANY_ONE"), ss1);
                else
                    sItems = string.Format(LocalResources.GetString("IDS_INTEREFERE_COMPARING_TWOSETS_MANY_MANY"), ss1, ss2);
            }
			
            return sItems;
        }
    }
}
