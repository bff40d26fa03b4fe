/*
 * Maps symbol table record ids to names, reading each name from the database once and answering
 * repeat and reverse lookups from a shared cache.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
#region Unmanaged code reference
using Autodesk.AutoCAD.DatabaseServices;
#endregion

namespace Autodesk.AutoCAD.LayerManager {
	internal class LinetypeCache {
		#region Member variables
		private HybridDictionary cache_ = new HybridDictionary();
		#endregion //Member variables

		public object MapObjectIdToName(ObjectId id) {
			if(cache_.Contains(id))
				return cache_[id];
			using(SymbolTableRecord e = (SymbolTableRecord)id.Database.TransactionManager.GetObject(id, OpenMode.ForRead)) {
				string name = e.Name;
				cache_.Add(id, name);
				return name;
			}
		}

		public object MapNameToObjectId(string name) {
			// Case-sensitive linear scan of the cache, so only names already fetched by
			// MapObjectIdToName are found; any other name yields null.
			foreach(DictionaryEntry de in cache_) {
				if(string.Compare((string)de.Value, name) == 0)
					return de.Key;
			}
			return null;
		}
	}
}
