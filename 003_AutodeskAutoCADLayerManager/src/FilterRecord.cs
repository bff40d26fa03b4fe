/*
 * Keeps a grid row for a layer filter whose property values summarize all layers in the filter,
 * and pushes edits made on that row back to each of those layers. Cache rebuilds the summary by
 * merging every layer's properties: a field stays null until a layer supplies a value, and becomes
 * DBNull once two layers disagree. OnPropertyChanged runs the other way, copying the edited value
 * into each LayerRecord, then refreshing the view. The syncToLayerRecord_ flag separates the two
 * directions: Invalidate sets it so incoming notifications are not echoed back to the layers, and
 * Cache clears it.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// Base-class caching is driven through IsCacheValid and the overridden Cache method.
    /// </summary>
    class FilterRecord : CachedRecord
    {
        public FilterRecord( LayerFilterProxy layerFilterProxy )
        {
            layerFilterProxy_ = layerFilterProxy;
        }

        public LayerFilterProxy LayerFilterProxy
        {
            get { return layerFilterProxy_; }
        }

        //The layer record is being synced to the filter
        public bool SyncToLayerRecord
        {
            get { return syncToLayerRecord_; }
        }

        /// <summary>
        /// Raises a change with a null property name while the sync flag is set, so
        /// OnPropertyChanged only notifies listeners and pushes nothing to the layers. The flag
        /// stays set until Cache runs again.
        /// </summary>
        public void Invalidate()
        {
            IsCacheValid = false;
            syncToLayerRecord_ = true;
            OnPropertyChanged(null);
        }

        private LayerFilterProxy layerFilterProxy_;
        /// <summary>
        /// While true, property changes on this record are treated as coming from layers and are
        /// not written back to them.
        /// </summary>
        private bool syncToLayerRecord_ = false;

        #region Caching
        // Cached values from layers, is DBNull if
        // there is a mix
        protected void ResetCache()
        {
            // Null marks a property that no layer has supplied yet, so every field must be cleared
            // before a fresh merge.
            isOn_ = null;
            isFrozen_ = null;
            isLocked_ = null;
            color_ = null;
            linetypeName_ = null;
            lineWeight_ = null;
            plotStyleName_ = null;

            isPlottable_ = null;
            viewportVisibilityCurrent_ = null;
            viewportVisibilityDefault_ = null;
            viewportColor_ = null;
            viewportLinetypeName_ = null;
            viewportLineWeight_ = null;
            viewportPlotStyleName_ = null;
            description_ = null;
        }

        /// <summary>
        /// 
        /// Compares two property values
        /// 
        /// </summary>
        protected bool EqualValue( Object a, Object b )
        {
            //Check nulls first
            if (a == null && b == null)
                return true;
            // Only one side is null here; the null-and-null case already returned true.
            if (a == null || b == null)
                return false;

            //Check the DBNulls
            if (a == DBNull.Value && b == DBNull.Value)
                return true;
            // A DBNull ("mixed") value never equals a concrete value.
            if (a == DBNull.Value || b == DBNull.Value)
                return false;

            // Both values must implement IComparable or this cast throws.
            return ((IComparable)a).CompareTo( b ) == 0;
        }

        /// <summary>
        /// Folds one layer's value into a cached field and reports whether the field was touched.
        /// For colors red, red, blue: null takes red (true), red equals red (false), blue differs
        /// (becomes DBNull, true). Once DBNull, any non-DBNull value returns true even though the
        /// field stays DBNull.
        /// </summary>
        protected bool MergeProperty( ref Object prop, Object val )
        {
            if (!EqualValue( prop, val ))
            {
                if (prop == null)
                    prop = val;
                else
                    prop = System.DBNull.Value;
                return true;
            }

            return false;
        }

        //Layer record must be a full fetched layer record.  Lazy updated proxies cant be cached.
        protected bool MergeIntoCache( LayerRecord lr )
        {
            // Every property is merged unconditionally. The |= keeps later merges from being
            // skipped once changed is true.
            bool changed = false;

            changed |= MergeProperty( ref isOn_, lr.IsOn );
            changed |= MergeProperty( ref isFrozen_, lr.IsFrozen );
            changed |= MergeProperty( ref isLocked_, lr.IsLocked );
            changed |= MergeProperty( ref color_, lr.Color );
            changed |= MergeProperty( ref linetypeName_, lr.LinetypeName );
            changed |= MergeProperty( ref lineWeight_, lr.LineWeight );
            changed |= MergeProperty( ref plotStyleName_, lr.PlotStyleName );

            changed |= MergeProperty( ref isPlottable_, lr.IsPlottable );
            changed |= MergeProperty( ref viewportVisibilityCurrent_, lr.ViewportVisibilityCurrent );
            changed |= MergeProperty( ref viewportVisibilityDefault_, lr.ViewportVisibilityDefault );
            changed |= MergeProperty( ref viewportColor_, lr.ViewportColor );
            changed |= MergeProperty( ref viewportLinetypeName_, lr.ViewportLinetypeName );
            changed |= MergeProperty( ref viewportLineWeight_, lr.ViewportLineWeight );
            changed |= MergeProperty( ref viewportPlotStyleName_, lr.ViewportPlotStyleName );

            changed |= MergeProperty( ref description_, lr.Description );
            return changed;
        }

        protected override void Cache()
        {
            ResetCache();

            // The proxy's layer list is refreshed before reading it, so the merge sees the
            // filter's current membership.
            layerFilterProxy_.ResetLayers();

            for (int il = 0; il < layerFilterProxy_.Layers.Count; il++)
            {
                LayerRecord lr = layerFilterProxy_.Layers[il] as LayerRecord;
                MergeIntoCache( lr );
            }

            // Clearing the sync flag here re-enables writing filter edits back to the layers.
            IsCacheValid = true;
            syncToLayerRecord_ = false;
        }

        private void ReportException( InvalidPropertyValueException e )
        {
            LayerViewManager.ReportError( e );
        }
        #endregion
        /// <summary>
        /// Sends a change on this filter row to its layers. Only the property named in the change
        /// is copied, so a null name pushes no values.
        /// </summary>
        protected override void OnPropertyChanged( string propertyName )
        {
            //Always notify the formview that it has changed
            base.OnPropertyChanged( propertyName );

            //Syncing from the layer
            //or we are changing the name (handled in OnNameChanged)
            if (syncToLayerRecord_ || string.Compare( propertyName, "Name" ) == 0)
                return;
            // Set when any layer rejects the new value; that layer keeps its old value, so the
            // summary must be recomputed.
            bool foundError = false;
            foreach (LayerRecord layerRecord in layerFilterProxy_.Layers)
            {

                // SyncToFilterRecord tells each layer the assignment comes from this filter,
                // bracketing the write for that layer.
                try
                {
                    //Sync the filter to this layer
                    layerRecord.SyncToFilterRecord = true;

                    //For cached properties, set the property equal to the filter properties setting
                    if (string.Compare( propertyName, "IsOn" ) == 0)
                        layerRecord.IsOn = IsOn;
                    else if (string.Compare( propertyName, "IsFrozen" ) == 0)
                        layerRecord.IsFrozen = IsFrozen;
                    else if (string.Compare( propertyName, "IsLocked" ) == 0)
                        layerRecord.IsLocked = IsLocked;
                    else if (string.Compare( propertyName, "Color" ) == 0)
                        layerRecord.Color = Color;
                    else if (string.Compare( propertyName, "LinetypeName" ) == 0)
                        layerRecord.LinetypeName = LinetypeName;
                    else if (string.Compare( propertyName, "LineWeight" ) == 0)
                        layerRecord.LineWeight = LineWeight;
                    else if (string.Compare( propertyName, "PlotStyleName" ) == 0)
                        layerRecord.PlotStyleName = PlotStyleName;

                    else if (string.Compare( propertyName, "IsPlottable" ) == 0)
                        layerRecord.IsPlottable = IsPlottable;

                    else if (string.Compare( propertyName, "ViewportVisibilityCurrent" ) == 0)
                        layerRecord.ViewportVisibilityCurrent = ViewportVisibilityCurrent;
                    else if (string.Compare( propertyName, "ViewportVisibilityDefault" ) == 0)
                        layerRecord.ViewportVisibilityDefault = ViewportVisibilityDefault;
                    else if (string.Compare( propertyName, "ViewportColor" ) == 0)
                        layerRecord.ViewportColor = ViewportColor;
                    else if (string.Compare( propertyName, "ViewportLinetypeName" ) == 0)
                        layerRecord.ViewportLinetypeName = ViewportLinetypeName;
                    else if (string.Compare( propertyName, "ViewportLineWeight" ) == 0)
                        layerRecord.ViewportLineWeight = ViewportLineWeight;
                    else if (string.Compare( propertyName, "ViewportPlotStyleName" ) == 0)
                        layerRecord.ViewportPlotStyleName = ViewportPlotStyleName;

                        //Non cached properties
                    else if (string.Compare( propertyName, "Description" ) == 0)
                        layerRecord.Description = Description;
                    layerRecord.SyncToFilterRecord = false;
                }
                catch (InvalidPropertyValueException e)
                {
                    // Reporting and continuing lets the remaining layers still receive the value.
                    ReportException( e );
                    foundError = true;
                }
            }

            // Rebuilding from the layers replaces the edited value with what the layers actually
            // hold after any rejections.
            if (foundError) //Update cache with current filter properties state
                Cache();

            //Tell the layer tree view to update the display color of the layer node for this filter
            LayerViewManager.Current.CurrentView.InvalidateFilterRecords( this );

            //Invalidate the tiled layer views (if there are any), in case the style overrides was changed.
            if (!LayerViewManager.Current.CurrentDatabase.TileMode)
            {
                // Outside tile mode, changes to these four style properties call Invalidate. Its
                // nested OnPropertyChanged call returns early because the sync flag is already
                // set, so no loop occurs.
                if (string.Compare( propertyName, "Color" ) == 0 ||
                    string.Compare( propertyName, "LinetypeName" ) == 0 ||
                    string.Compare( propertyName, "LineWeight" ) == 0 ||
                    string.Compare( propertyName, "PlotStyleName" ) == 0)
                    Invalidate();
            }
        }

        #region Properties
        /// <summary>
        /// 
        /// Implements the Name property for a filter record
        /// 
        /// The name is trimmed
        /// 
        /// </summary>
        public override Object Name
        {
            // The name is held only by the proxy; this record stores no copy.
            get { return layerFilterProxy_.Name; }
            set
            {
                // The value must be a string; surrounding whitespace is dropped before comparing
                // and storing.
                string newName = ((string)value).Trim();

                //See if the name has changed
                if (String.Compare( layerFilterProxy_.Name, newName, false ) != 0)  //Compare case sensitive to handle name case
                {
                    // Renaming goes through OnNameChanged rather than the per-layer push, which is
                    // why OnPropertyChanged ignores "Name".
                    layerFilterProxy_.Name = newName;
                    OnNameChanged();

                }
            }
        }
        #endregion
    }
}
