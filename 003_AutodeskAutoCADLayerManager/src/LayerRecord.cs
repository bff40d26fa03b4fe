/*
 * Wraps one LayerTableRecord as a grid row whose properties are exposed as objects. Most setters
 * follow one sequence: cast, compare with the current value, open the layer for write through
 * AssureWriteEnabled, assign, then raise the matching On…Changed event, so assigning an unchanged
 * value writes nothing and raises nothing. Viewport-specific properties go through
 * LayerViewportProperties for either the assigned editing viewport or the view manager's real
 * viewport. When neither exists, their getters return false, null or ByLineWeightDefault and their
 * setters do nothing. Guards that involve the current layer, the defpoints layer, layer 0 and
 * erasing either throw, show a message, or refuse the change.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.LayerManager
{
    // This class encapsulates all layer-specific edit logic

    internal class LayerRecord : AbstractRecord
    {
        LayerTableRecord realLayer_;
        Viewport editingViewport_;
        /// <summary>
        /// Cached overrides for the chosen viewport. They are filled lazily by
        /// EditingViewportProperties and cleared whenever EditingViewport is assigned.
        /// </summary>
        LayerViewportProperties editingViewportProperties_;
        /// <summary>
        /// Only stored and returned here.
        /// </summary>
        private bool syncToFilterRecord_;

        public LayerRecord(
            LayerTableRecord ltr)
        {
            realLayer_ = ltr;
        }

        public LayerTableRecord RealLayer
        {
            get { return realLayer_; }
        }

        /// <summary>
        /// Write-only. Clearing the cache makes the next read fetch overrides for the new viewport.
        /// </summary>
        public Viewport EditingViewport
        {
            set
            {
                editingViewport_ = value;
                editingViewportProperties_ = null;
            }
        }

        /// <summary>
        /// Uses the editing viewport if set, otherwise RealViewport. A found value is kept until
        /// EditingViewport is assigned again. If no viewport exists, null is returned and the
        /// lookup is retried on the next read.
        /// </summary>
        public LayerViewportProperties EditingViewportProperties
        {
            get
            {
                if (editingViewportProperties_ != null)
                    return editingViewportProperties_;
                Viewport viewport = editingViewport_;
                if (viewport == null)
                {
                    viewport = LayerViewManager.Current.ViewportManager.RealViewport;
                }
                if (viewport != null)
                {
                    editingViewportProperties_ =
                        realLayer_.GetViewportOverrides(viewport.ObjectId);
                }
                return editingViewportProperties_;
            }
        }

        public bool SyncToFilterRecord
        {
            get { return syncToFilterRecord_; }
            set { syncToFilterRecord_ = value; }
        }

        /// <summary>
        /// Goes through the layer's database TransactionManager, so a transaction must be open. The
        /// returned object is not kept; callers then write realLayer_ directly.
        /// </summary>
        public void AssureWriteEnabled()
        {
            if (!realLayer_.IsWriteEnabled)
            {
                realLayer_.Database.
                    TransactionManager.
                    GetObject(realLayer_.ObjectId, OpenMode.ForWrite, false);
            }
        }

        // Here we implement the properties from AbstractRecord
        public override object IsUsed
        {
            // An erased layer reports kErased. Otherwise the status depends on being the current
            // layer, then on being used, with the viewport variant chosen when IsOverride is true.
            // E.g. a used, non-current layer with overrides yields kVPUsed, and without overrides
            // kUsed.
            get
            {
                if (realLayer_.IsErased)
                {
                    return StatusType.kErased;
                }
                else
                {
                    StatusType statusType = StatusType.kNull;

                    Boolean isOverride = IsOverride;
                    bool bCurrent = (LayerViewManager.Current.CurrentLayer == this);
                    bool bUsed = realLayer_.IsUsed;

                    if (bCurrent)
                    {
                        statusType =
                            isOverride ? StatusType.kVPCurrent : StatusType.kCurrent;
                    }
                    else
                    {
                        if (bUsed)
                        {
                            statusType =
                                isOverride ? StatusType.kVPUsed : StatusType.kUsed;
                        }
                        else
                        {
                            statusType =
                                isOverride ? StatusType.kVPUnused : StatusType.kNull;
                        }
                    }

                    return statusType;
                }
            }
            set
            {
                // This property is read-only; any assignment throws.
                throw new System.InvalidOperationException();
            }
        }

        public override object Name
        {
            get { return realLayer_.Name; }
            set
            {
                // The name is trimmed before the case-sensitive comparison, so a rename that only
                // changes letter case is still written.
                string newName = ((string)value).Trim();
                if (string.Compare(realLayer_.Name, newName, false) != 0)
                {
                    AssureWriteEnabled();
                    realLayer_.Name = newName;
                    OnNameChanged();
                }
            }
        }

        public override object IsOn
        {
            get { return !realLayer_.IsOff; }
            set
            {
                // Here we do want to allow for the turning off/on of a
                // layer in viewports, but not freezing/thawing
                bool newIsOff = !((bool)value);
                if (realLayer_.IsOff != newIsOff)
                {
                    // Turning off the current layer asks a Yes/No question. Yes throws
                    // CurrentLayerOffAbortedException carrying the value, so nothing is written.
                    // Any other answer continues and turns the layer off.
                    if (newIsOff && (this == LayerViewManager.Current.CurrentLayer))
                    {
                        if (DialogResult.Yes ==
                            LayerViewManager.ShowMessage(
                                LocalResources.GetString("InfoCurrentLayerTurnedOff"), MessageBoxButtons.YesNo))
                        {
                            //cancel because we turned off the Current layer
                            throw new CurrentLayerOffAbortedException(value);
                        }
                    }

                    AssureWriteEnabled();
                    realLayer_.IsOff = newIsOff;
                    OnIsOnChanged();
                }
            }
        }

        public override object IsFrozen
        {
            get { return realLayer_.IsFrozen; }
            set
            {
                // The current-layer check runs before the change test, so assigning true to the
                // current layer throws even if it is already frozen. Thawing is never blocked.
                bool newIsFrozen = (bool)value;
                if (newIsFrozen)
                {
                    // Don't let them freeze the current layer
                    if (this == LayerViewManager.Current.CurrentLayer)
                    {
                        throw new CurrentLayerFreezeException(LocalResources.GetString("IDS_NOM_LAYER_FREEZE_CURRENT"), value);
                    }
                }
                if (realLayer_.IsFrozen != newIsFrozen)
                {
                    AssureWriteEnabled();
                    realLayer_.IsFrozen = newIsFrozen;
                    OnIsFrozenChanged();
                }
            }
        }

        public override object IsLocked
        {
            get { return realLayer_.IsLocked; }
            set
            {
                bool newIsLocked = (bool)value;
                if (realLayer_.IsLocked != newIsLocked)
                {
                    AssureWriteEnabled();
                    realLayer_.IsLocked = newIsLocked;
                    OnIsLockedChanged();
                }
            }
        }

        public override object Color
        {
            get { return realLayer_.Color; }
            set
            {
                Autodesk.AutoCAD.Colors.Color newColor = (Autodesk.AutoCAD.Colors.Color)value;
                // The value must be an AutoCAD Color, and the comparison uses that class's
                // inequality operator.
                if (realLayer_.Color != newColor)
                {
                    AssureWriteEnabled();
                    realLayer_.Color = newColor;
                    OnColorChanged();
                }
            }
        }

        public override object LinetypeName
        {
            get
            {
                // Linetypes are stored as ObjectIds and shown as names, both mapped through the
                // view manager's LinetypeCache.
                return LayerViewManager.Current.LinetypeCache.
                    MapObjectIdToName(realLayer_.LinetypeObjectId);
            }

            set
            {
                string newLinetype = (string)value;
                // The comparison ignores case, so changing only the case of a linetype name writes
                // nothing.
                if (string.Compare((string)LinetypeName, newLinetype, true) != 0)
                {
                    AssureWriteEnabled();
                    realLayer_.LinetypeObjectId =
                        (ObjectId)LayerViewManager.Current.LinetypeCache.
                            MapNameToObjectId(newLinetype);
                    OnLinetypeNameChanged();
                }
            }
        }

        public override object LineWeight
        {
            get { return realLayer_.LineWeight; }
            set
            {
                LineWeight lw = (LineWeight)value;
                if (realLayer_.LineWeight != lw)
                {
                    AssureWriteEnabled();
                    realLayer_.LineWeight = lw;
                    OnLineWeightChanged();
                }
            }
        }

        public override object PlotStyleName
        {
            get { return realLayer_.PlotStyleName; }
            set
            {
                string newPlotStyle = (string)value;
                // Plot style names are also compared ignoring case.
                if (string.Compare(realLayer_.PlotStyleName, newPlotStyle, true) != 0)
                {
                    AssureWriteEnabled();
                    realLayer_.PlotStyleName = newPlotStyle;
                    OnPlotStyleNameChanged();
                }
            }
        }

        public override object IsPlottable
        {
            get { return realLayer_.IsPlottable; }

            set
            {
                //defpoints layer, reject all changes
                if (realLayer_.ObjectId ==
                    SymbolUtilityServices.GetLayerDefpointsId(realLayer_.Database))
                {
                    LayerViewManager.ShowMessage(
                        LocalResources.GetString("IDS_NOM_LAYER_DEFPOINTS"));
                    return;
                }

                bool plottable = (bool)value;
                if (realLayer_.IsPlottable != plottable)
                {
                    AssureWriteEnabled();
                    realLayer_.IsPlottable = plottable;
                    OnIsPlottableChanged();
                }
            }
        }

        public override object ViewportVisibilityCurrent
        {
            get
            {
                // Returns whether ViewportManager reports the layer frozen, with a null viewport
                // argument. The setter maps true to FreezeLayer and false to ThawLayer.
                return (LayerViewManager.Current.ViewportManager.IsLayerFrozen(null, realLayer_));
            }

            set
            {
                bool visible = (bool)value;

                // No AssureWriteEnabled call here; the change is made through ViewportManager.
                if ((bool)ViewportVisibilityCurrent != visible)
                {
                    if (visible)
                    {
                        LayerViewManager.Current.ViewportManager.FreezeLayer(null, realLayer_);
                    }
                    else
                    {
                        LayerViewManager.Current.ViewportManager.ThawLayer(null, realLayer_);
                    }

                    OnViewportVisibilityCurrentChanged();
                }
            }
        }

        public override object ViewportVisibilityDefault
        {
            get { return realLayer_.ViewportVisibilityDefault; }
            set
            {
                bool newIsVisible = (bool)value;
                if (realLayer_.ViewportVisibilityDefault != newIsVisible)
                {
                    AssureWriteEnabled();
                    realLayer_.ViewportVisibilityDefault = newIsVisible;
                    OnViewportVisibilityDefaultChanged();
                }
            }
        }

        /// <summary>
        /// This and the following viewport properties read EditingViewportProperties several times;
        /// after the first lookup the cached object is returned.
        /// </summary>
        public override bool ViewportColorIsOverride
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return false;
                }
                return EditingViewportProperties.IsColorOverridden;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                bool newValue = value;
                if (ViewportColorIsOverride != newValue)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.IsColorOverridden = newValue;
                    // Setting the override flag and setting the color both raise
                    // OnViewportColorChanged.
                    OnViewportColorChanged();
                }
            }
        }

        public override object ViewportColor
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return null;
                }
                return EditingViewportProperties.Color;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                Autodesk.AutoCAD.Colors.Color newValue = (Autodesk.AutoCAD.Colors.Color)value;
                // Compares with the stored override color through the getter, so an unchanged
                // color writes nothing.
                if ((Autodesk.AutoCAD.Colors.Color)ViewportColor != newValue)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.Color = newValue;
                    OnViewportColorChanged();
                }
            }
        }

        public override bool ViewportLinetypeNameIsOverride
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return false;
                }
                return EditingViewportProperties.IsLinetypeOverridden;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                if (ViewportLinetypeNameIsOverride != value)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.IsLinetypeOverridden = value;
                    OnViewportLinetypeNameChanged();
                }
            }
        }

        public override object ViewportLinetypeName
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return null;
                }
                // The id is boxed before the null check and then mapped to a name through the
                // LinetypeCache.
                object id = EditingViewportProperties.LinetypeObjectId;
                if (id == null)
                    return null;

                return LayerViewManager.Current.
                    LinetypeCache.MapObjectIdToName((ObjectId)id);
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                string linetype = (string)value;
                // Case-insensitive comparison with the current override name, as for the layer's
                // own linetype.
                if (string.Compare((string)ViewportLinetypeName, linetype, true) != 0)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.LinetypeObjectId =
                        (ObjectId)LayerViewManager.Current.LinetypeCache.
                            MapNameToObjectId(linetype);
                    OnViewportLinetypeNameChanged();
                }
            }
        }

        public override bool ViewportLineWeightIsOverride
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return false;
                }
                return EditingViewportProperties.IsLineWeightOverridden;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }
                if (ViewportLineWeightIsOverride != value)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.IsLineWeightOverridden = value;
                    OnViewportLineWeightChanged();
                }
            }
        }

        public override object ViewportLineWeight
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    // Returns ByLineWeightDefault when there is no viewport, so a caller casting
                    // to LineWeight always gets an enum value.
                    return Autodesk.AutoCAD.DatabaseServices.LineWeight.ByLineWeightDefault;
                }
                return EditingViewportProperties.LineWeight;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                LineWeight lw = (LineWeight)value;
                if ((LineWeight)ViewportLineWeight != lw)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.LineWeight = lw;
                    OnViewportLineWeightChanged();
                }
            }
        }

        public override bool ViewportPlotStyleNameIsOverride
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return false;
                }

                return EditingViewportProperties.IsPlotStyleOverridden;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                if (ViewportPlotStyleNameIsOverride != value)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.IsPlotStyleOverridden = value;
                    OnViewportPlotStyleNameChanged();
                }
            }
        }

        public override object ViewportPlotStyleName
        {
            get
            {
                if (EditingViewportProperties == null)
                {
                    return null;
                }

                return EditingViewportProperties.PlotStyleName;
            }
            set
            {
                if (EditingViewportProperties == null)
                {
                    return;
                }

                string plotStyle = (string)value;
                if (string.Compare((string)ViewportPlotStyleName, plotStyle, true) != 0)
                {
                    AssureWriteEnabled();
                    EditingViewportProperties.PlotStyleName = plotStyle;
                    OnViewportPlotStyleNameChanged();
                }
            }
        }

        public override object Description
        {
            get
            {
                string desc = realLayer_.Description;
                // A null or whitespace-only description is replaced by LayerViewManager's
                // alternative text, or by an empty string when that is null.
                if (desc == null ||
                    desc.Trim().Length == 0)
                {
                    string alternativeText = LayerViewManager.GetAlternativeDescription(this);
                    if (alternativeText == null)
                        return string.Empty;
                    else
                        return alternativeText;
                }

                return desc;
            }
            set
            {
                string newDesc = (string)value;
                // The comparison is made against the displayed value. Assigning the alternative
                // text to a layer with a blank stored description therefore writes nothing.
                if (string.Compare((string)Description, newDesc) != 0)
                {
                    AssureWriteEnabled();
                    realLayer_.Description = newDesc;
                    OnDescriptionChanged();
                }
            }
        }

        public override bool AllowErase
        {
            get
            {
                //if isnot used and not-depend symbol,and Not Current Layer
                //and not layer "0" and not layer "DefPoints"
                LayerTableRecord layer = realLayer_;
                Database db = realLayer_.Database;
                // Erasing is refused for used or dependent layers, the current layer, layer 0 and
                // the defpoints layer; the last two are looked up in this layer's database.
                if (layer.IsUsed ||
                    layer.IsDependent ||//can not be erased,so set enable false
                    LayerViewManager.Current.CurrentLayer.realLayer_ == layer ||
                    SymbolUtilityServices.GetLayerZeroId(db) == layer.ObjectId ||
                    SymbolUtilityServices.GetLayerDefpointsId(db) == layer.ObjectId
                    )
                    return false;

                return true;
            }
        }

        public override bool IsErased
        {
            get { return realLayer_.IsErased; }
            set
            {
                // The AllowErase check comes first, so any assignment, including false, throws for
                // a layer that cannot be erased.
                if (!AllowErase) throw new System.InvalidOperationException();
                bool newIsErased = (bool)value;
                if (realLayer_.IsErased != newIsErased)
                {
                    AssureWriteEnabled();
                    // Erase with false un-erases, so this one call handles both directions.
                    realLayer_.Erase(newIsErased);
                    OnIsErasedChanged();
                }
            }
        }

        public override bool IsReconciled
        {
            get { return realLayer_.IsReconciled; }
            set
            {
                bool newIsReconciled = (bool)value;
                if (realLayer_.IsReconciled != newIsReconciled)
                {
                    AssureWriteEnabled();
                    realLayer_.IsReconciled = newIsReconciled;
                    OnIsReconciledChanged();
                }
            }
        }

        /// <summary>
        /// Resolves the viewport the same way as EditingViewportProperties but queries
        /// HasViewportOverrides directly, without using the cache. It is false when no viewport
        /// exists.
        /// </summary>
        public bool IsOverride
        {
            get
            {
                Viewport viewport = editingViewport_;
                if (viewport == null)
                {
                    viewport = LayerViewManager.Current.ViewportManager.RealViewport;
                }
                if (viewport == null)
                {
                    return false;
                }

                return (realLayer_.HasViewportOverrides(viewport.ObjectId));
            }
        }
    }
}
