// Stand-in for the host CAD program's layers and what the layer dialog reads around them (Autodesk.AutoCAD.DatabaseServices):
// the layer properties it edits, usage, per-viewport overrides and freezing, and the drawing settings it asks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class LayerTableRecord
    {
        [NonSerialized] private bool isUsed;
        [NonSerialized] private Dictionary<long, LayerViewportProperties> overrides = new Dictionary<long, LayerViewportProperties>();

        public string Description { get; set; } = "";
        public string PlotStyleName { get; set; } = "Normal";
        public ObjectId PlotStyleNameId { get; set; }
        public bool IsReconciled { get; set; } = true;
        public bool ViewportVisibilityDefault { get; set; }

        /// <summary>Known after LayerTable.GenerateUsageData, or set by the layer utilities; until then a layer counts as unused.</summary>
        public bool IsUsed { get => isUsed; internal set => isUsed = value; }

        /// <summary>The layer's overrides in the viewport (kept while the drawing is open).</summary>
        public LayerViewportProperties GetViewportOverrides(ObjectId viewportId)
        {
            if (!overrides.TryGetValue(viewportId.HandleValue, out LayerViewportProperties properties))
                overrides[viewportId.HandleValue] = properties = new LayerViewportProperties(this);
            return properties;
        }

        public bool HasViewportOverrides(ObjectId viewportId) =>
            overrides.TryGetValue(viewportId.HandleValue, out LayerViewportProperties p) && p.IsOverridden;
    }

    /// <summary>A layer's properties in one viewport: each one its own value while overridden, else the layer's.</summary>
    public sealed partial class LayerViewportProperties
    {
        private readonly LayerTableRecord layer;
        private Color color;
        private ObjectId linetype;
        private LineWeight lineWeight;
        private string plotStyleName;

        internal LayerViewportProperties(LayerTableRecord layer) { this.layer = layer; }

        internal bool IsOverridden => IsColorOverridden || IsLinetypeOverridden || IsLineWeightOverridden || IsPlotStyleOverridden;

        public bool IsColorOverridden { get; set; }
        public bool IsLinetypeOverridden { get; set; }
        public bool IsLineWeightOverridden { get; set; }
        public bool IsPlotStyleOverridden { get; set; }

        public Color Color { get => IsColorOverridden ? color : layer.Color; set { color = value; IsColorOverridden = true; } }
        public ObjectId LinetypeObjectId { get => IsLinetypeOverridden ? linetype : layer.LinetypeObjectId; set { linetype = value; IsLinetypeOverridden = true; } }
        public LineWeight LineWeight { get => IsLineWeightOverridden ? lineWeight : layer.LineWeight; set { lineWeight = value; IsLineWeightOverridden = true; } }
        public string PlotStyleName { get => IsPlotStyleOverridden ? plotStyleName : layer.PlotStyleName; set { plotStyleName = value; IsPlotStyleOverridden = true; } }
    }

    public sealed partial class LayerTable
    {
        /// <summary>A layer is used when an entity of the drawing lies on it.</summary>
        public void GenerateUsageData()
        {
            HashSet<ObjectId> used = new HashSet<ObjectId>(Database.Objects.Values.OfType<Entity>().Where(e => !e.IsErased).Select(e => e.LayerId));
            foreach (ObjectId id in this) ((LayerTableRecord)id.Target).IsUsed = used.Contains(id);
        }
    }

    public sealed partial class Viewport
    {
        private List<ObjectId> frozenLayers = new List<ObjectId>();

        public bool IsLayerFrozenInViewport(ObjectId layerId) => frozenLayers.Contains(layerId);

        public void FreezeLayersInViewport(IEnumerator layerIds)
        {
            Database?.TransactionManager.Touch(this);
            while (layerIds.MoveNext())
                if (!frozenLayers.Contains((ObjectId)layerIds.Current)) frozenLayers.Add((ObjectId)layerIds.Current);
        }

        public void ThawLayersInViewport(IEnumerator layerIds)
        {
            Database?.TransactionManager.Touch(this);
            while (layerIds.MoveNext()) frozenLayers.Remove((ObjectId)layerIds.Current);
        }
    }

    public abstract partial class DBObject
    {
        public ObjectId Id => ObjectId;

        /// <summary>Objects are written in place; true once an open transaction has opened the object for write.</summary>
        public bool IsWriteEnabled => database != null && database.TransactionManager.IsWriteEnabled(this);

        /// <summary>True when an open transaction holds the object as new or changed since it was opened.</summary>
        public bool IsModified => database != null && database.TransactionManager.IsModified(this);

        /// <summary>The stand-in keeps no extension dictionaries.</summary>
        public ObjectId ExtensionDictionary => ObjectId.Null;
    }

    public partial class TransactionManager : IDisposable
    {
        internal bool IsWriteEnabled(DBObject obj) => stack.Exists(tr => tr.Written.Contains(obj));

        internal bool IsModified(DBObject obj)
        {
            foreach (Transaction tr in stack)
                if (tr.Created.Contains(obj) || (tr.Snapshots.TryGetValue(obj, out string before) && before != HostStandIn.DrawingFile.Fields(obj))) return true;
            return false;
        }

        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => GetObject(id, mode, openErased);

        public void AddNewlyCreatedDBObject(DBObject obj, bool add) => TopTransaction.AddNewlyCreatedDBObject(obj, add);

        public void Dispose() { }
    }

    public sealed partial class DBDictionary
    {
        public int Count => Entries.Values.Count(id => !id.IsErased);

        public void Remove(ObjectId id)
        {
            Database.TransactionManager.Touch(this);
            foreach (string key in Entries.Where(e => e.Value == id).Select(e => e.Key).ToList()) Entries.Remove(key);
        }
    }

    public partial class Database
    {
        public bool AllowExtendedNames => true;

        /// <summary>True while the model layout is current.</summary>
        public bool TileMode => string.Equals(currentLayout, "Model", StringComparison.OrdinalIgnoreCase);

        /// <summary>The viewports of the current paper layout (none in model space).</summary>
        public ObjectIdCollection GetViewports(bool includeAll)
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            if (!TileMode)
                foreach (DBObject obj in Owned(CurrentSpaceId.HandleValue))
                    if (obj is Viewport) ids.Add(obj.ObjectId);
            return ids;
        }
    }

    public static partial class SymbolUtilityServices
    {
        public static ObjectId GetLayerZeroId(Database db) => ((LayerTable)db.LayerTableId.Target)["0"];

        public static ObjectId GetLayerDefpointsId(Database db)
        {
            LayerTable layers = (LayerTable)db.LayerTableId.Target;
            return layers.Has("Defpoints") ? layers["Defpoints"] : ObjectId.Null;
        }

        public static bool IsCompatibilityMode(Database db) => false;

        /// <summary>InvalidInput for an empty name or one with a character symbol names may not hold, InvalidName when too long.</summary>
        public static Runtime.ErrorStatus ValidateCompatibleSymbolName(string name, bool isNewName, bool allowVerticalBar, bool compatibilityMode)
        {
            string invalid = "<>/\\\":;?*,=`" + (allowVerticalBar ? "" : "|");
            if (name.Length == 0 || name.IndexOfAny(invalid.ToCharArray()) >= 0) return Runtime.ErrorStatus.InvalidInput;
            return name.Length > (compatibilityMode ? 31 : 255) ? Runtime.ErrorStatus.InvalidName : Runtime.ErrorStatus.OK;
        }
    }

    public sealed partial class HostApplicationServices
    {
        public string RegistryProductRootKey => @"Software\HostStandIn\R1";
    }
}
