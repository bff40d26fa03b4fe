// Stand-in for the host CAD program's drawing database (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
// Its objects live in memory, keyed by handle; HostStandIn.DrawingFile reads and writes them as text.
using System;
using System.Collections.Generic;
using System.IO;
using Autodesk.AutoCAD.Geometry;
using HostStandIn;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DwgVersion
    {
        Current = 0,
    }

    public partial class Database : IDisposable
    {
        [NonSerialized] internal readonly SortedDictionary<long, DBObject> Objects = new SortedDictionary<long, DBObject>();
        [NonSerialized] private readonly TransactionManager transactionManager;
        [NonSerialized] internal string fileName = "";
        internal long nextHandle = 1;
        internal ObjectId blockTable, layerTable, linetypeTable, layoutDictionary, clayer, celtype;
        internal string currentLayout = "Model";
        [NonSerialized] internal readonly Dictionary<string, object> systemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>A new drawing: with its default tables, layer 0, the model and one paper layout when asked.</summary>
        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            // The noDocument argument is ignored in this stub, unlike AutoCAD, where it decides
            // whether the new drawing is tied to the current document.
            transactionManager = new ApplicationServices.TransactionManager(this);
            if (!buildDefaultDrawing) return;
            blockTable = Add(new BlockTable(), 0);
            layerTable = Add(new LayerTable(), 0);
            linetypeTable = Add(new LinetypeTable(), 0);
            layoutDictionary = Add(new DBDictionary(), 0);
            foreach (string name in new[] { "ByBlock", "ByLayer", "Continuous" })
                Add(new LinetypeTableRecord { Name = name }, linetypeTable.HandleValue);
            celtype = ByLayerLinetype;
            clayer = Add(new LayerTableRecord { Name = "0", LinetypeObjectId = ContinuousLinetype }, layerTable.HandleValue);
            AddLayout("Model", BlockTableRecord.ModelSpace, 0);
            AddLayout("Layout1", BlockTableRecord.PaperSpace, 1);
        }

        private void AddLayout(string name, string blockName, int tabOrder)
        {
            ObjectId block = Add(new BlockTableRecord { Name = blockName }, blockTable.HandleValue);
            Layout layout = new Layout { LayoutName = name, TabOrder = tabOrder, BlockTableRecordId = block };
            ObjectId id = Add(layout, layoutDictionary.HandleValue);
            ((DBDictionary)layoutDictionary.Target).Entries.Add(name, id);
            ((BlockTableRecord)block.Target).LayoutId = id;
        }

        /// <summary>Gives the object a handle and puts it into the drawing, owned by the given object.</summary>
        internal ObjectId Add(DBObject obj, long ownerHandle)
        {
            if (obj.database != null) throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput, "object already in a database");
            obj.database = this;
            obj.handle = nextHandle++;
            obj.owner = ownerHandle;
            Objects.Add(obj.handle, obj);
            transactionManager.Added(obj);
            return obj.ObjectId;
        }

        /// <summary>The live objects owned by the given one, in the order they were added.</summary>
        internal IEnumerable<DBObject> Owned(long ownerHandle)
        {
            foreach (DBObject obj in new List<DBObject>(Objects.Values))
                if (obj.owner == ownerHandle && !obj.IsErased) yield return obj;
        }

        public TransactionManager TransactionManager => transactionManager;
        public string Filename => fileName;
        public ObjectId BlockTableId => blockTable;
        public ObjectId LayerTableId => layerTable;
        public ObjectId LinetypeTableId => linetypeTable;
        public ObjectId LayoutDictionaryId => layoutDictionary;
        public ObjectId ByLayerLinetype => ((LinetypeTable)linetypeTable.Target)["ByLayer"];
        public ObjectId ByBlockLinetype => ((LinetypeTable)linetypeTable.Target)["ByBlock"];
        public ObjectId ContinuousLinetype => ((LinetypeTable)linetypeTable.Target)["Continuous"];
        public ObjectId Clayer { get => clayer; set => clayer = value; }
        public ObjectId Celtype { get => celtype; set => celtype = value; }

        /// <summary>The block of the current layout: model space, or the paper space of the current paper layout.</summary>
        public ObjectId CurrentSpaceId => ((Layout)((DBDictionary)layoutDictionary.Target).GetAt(currentLayout).Target).BlockTableRecordId;

        /// <summary>
        /// The version argument is ignored here: the drawing is always written as text by
        /// DrawingFile, unlike AutoCAD, which saves a DWG file in the format given.
        /// </summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            DrawingFile.Write(this, fileName);
            this.fileName = Path.GetFullPath(fileName);
            OnSaveComplete();
        }

        /// <summary>Copies the given entities into model space of a new drawing, with the layers, linetypes and blocks they use.</summary>
        public Database Wblock(ObjectIdCollection ids, Point3d basePoint)
        {
            // The base point is ignored in this stub, unlike AutoCAD's Wblock, which makes it the
            // insertion base point of the new drawing.
            Database target = new Database(true, true);
            long modelSpace = SymbolUtilityServices.GetBlockModelSpaceId(target).HandleValue;
            foreach (ObjectId id in ids)
                CopyEntity((Entity)id.Target, target, modelSpace);
            return target;
        }

        /// <summary>Copies the entity with the objects it owns (a reference's attributes) and the block that a reference names.</summary>
        private static void CopyEntity(Entity source, Database target, long owner)
        {
            Entity copy = (Entity)DrawingFile.Copy(source);
            copy.layerId = CopyRecord(source.layerId, target.layerTable);
            copy.linetypeId = CopyRecord(source.linetypeId, target.linetypeTable);
            if (copy is BlockReference reference)
                reference.BlockTableRecord = CopyRecord(((BlockReference)source).BlockTableRecord, target.blockTable);
            long handle = target.Add(copy, owner).HandleValue;
            foreach (DBObject owned in source.Database.Owned(source.handle))
                CopyEntity((Entity)owned, target, handle);
        }

        private static ObjectId CopyRecord(ObjectId source, ObjectId targetTable)
        {
            if (source.IsNull) return ObjectId.Null;
            SymbolTableRecord record = (SymbolTableRecord)source.Target;
            SymbolTable table = (SymbolTable)targetTable.Target;
            if (table.Has(record.Name)) return table[record.Name];
            SymbolTableRecord copy = (SymbolTableRecord)DrawingFile.Copy(record);
            if (copy is LayerTableRecord layer)
                layer.LinetypeObjectId = CopyRecord(((LayerTableRecord)record).LinetypeObjectId, targetTable.Database.linetypeTable);
            ObjectId id = targetTable.Database.Add(copy, targetTable.HandleValue);
            if (copy is BlockTableRecord)
                foreach (DBObject entity in record.Database.Owned(record.handle))
                    CopyEntity((Entity)entity, targetTable.Database, id.HandleValue);
            return id;
        }

        /// <summary>
        /// Does nothing in this stub, unlike AutoCAD, where disposing a database frees the native
        /// drawing behind it.
        /// </summary>
        public void Dispose() { }
    }

    public static partial class SymbolUtilityServices
    {
        public static ObjectId GetBlockModelSpaceId(Database db) => ((BlockTable)db.BlockTableId.Target)[BlockTableRecord.ModelSpace];
    }
}
