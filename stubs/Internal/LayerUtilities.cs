// Stand-in for the host CAD program's internal layer utilities and helpers (Autodesk.AutoCAD.Internal): layer dialog
// settings kept in the user's profile, layer usage and regeneration (state only).
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;

namespace Autodesk.AutoCAD.Internal
{
    public static partial class LayerUtilities
    {
        private static IConfigurationSection Settings => UserConfigurationManager.OpenSection("LayerUtilities");

        public static bool ApplyLayerFilterToToolbar
        {
            get => (bool)Settings.ReadProperty("ApplyLayerFilterToToolbar", false);
            set => Settings.WriteProperty("ApplyLayerFilterToToolbar", value);
        }

        public static bool InvertLayerFilter
        {
            get => (bool)Settings.ReadProperty("InvertLayerFilter", false);
            set => Settings.WriteProperty("InvertLayerFilter", value);
        }

        /// <summary>The background of viewport override cells.</summary>
        public static Color VpOverrideBackgroundColor
        {
            get => Color.FromText((string)Settings.ReadProperty("VpOverrideBackgroundColor", "255,225,200"));
            set => Settings.WriteProperty("VpOverrideBackgroundColor", value.ToString());
        }

        public static bool UseCurrentLayerFilter { get; set; }

        /// <summary>Graphics are not rebuilt: no regeneration is ever pending, and regenerating does nothing.</summary>
        public static int RegenPending => 0;
        public static void RegenLayers(ObjectId[] layerIds, int regenPending, int regenMode) { }

        public static void SetAllLayersUsed(LayerTable table)
        {
            foreach (ObjectId id in table) ((LayerTableRecord)id.GetObject(OpenMode.ForRead)).IsUsed = true;
        }

        public static void SetLayerUsed(LayerTableRecord layer) => layer.IsUsed = true;

        /// <summary>The width in pixels a lineweight is drawn with: one pixel up to 0.25 mm, one more for each further 0.25 mm.</summary>
        public static int LineWeightToPixel(LineWeight lineWeight) => Math.Max(1, (int)lineWeight / 25);

        /// <summary>Layer states are not part of the stand-in: the dialogs print that they are absent.</summary>
        public static void ShowLayerStateSaveDialog() => ShowLayerStateManagerDialog();
        public static void ShowLayerStateManagerDialog() => Host.WriteLine("Layer states are not available in the host stand-in.");
    }

    public partial class Utils
    {
        /// <summary>Product flags: none is set in the stand-in.</summary>
        public static bool IsFlagOn(int flag) => false;
    }
}
