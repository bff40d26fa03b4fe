/*
 * Backs a filter row in the layer grid whose property values are summarised from other records
 * rather than stored by the row itself. Each property reads or writes an object field through Get
 * or Set. Both call the abstract Cache first whenever IsCacheValid is false, and a setter then
 * raises the property's change event. Overrides, erasure and reconciliation are fixed values:
 * setters for them do nothing, and IsUsed cannot be set.
 */
using System;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// A record whose property values are cached from other records (a filter's layers). The cache
    /// is rebuilt by Cache when it is not valid; a value of DBNull means the layers differ.
    /// </summary>
    abstract class CachedRecord : AbstractRecord
    {
        /// <summary>
        /// Starts false, so the first read or write of any cached property calls Cache.
        /// </summary>
        private bool isCacheValid_;

        /// <summary>
        /// The fields are typed object so one can hold DBNull when the layers disagree, as well as
        /// a shared value.
        /// </summary>
        protected object isOn_;
        protected object isFrozen_;
        protected object isLocked_;
        protected object color_;
        protected object linetypeName_;
        protected object lineWeight_;
        protected object plotStyleName_;
        protected object isPlottable_;
        protected object viewportVisibilityCurrent_;
        protected object viewportVisibilityDefault_;
        protected object viewportColor_;
        protected object viewportLinetypeName_;
        protected object viewportLineWeight_;
        protected object viewportPlotStyleName_;
        protected object description_;

        protected bool IsCacheValid
        {
            get { return isCacheValid_; }
            set { isCacheValid_ = value; }
        }

        protected abstract void Cache();

        /// <summary>Reads a cached value, filling the cache first when it is not valid.</summary>
        private object Get(ref object field)
        {
            // Cache is the only thing that fills the fields; if it leaves the flag false, every
            // later read calls it again.
            if (!isCacheValid_)
                Cache();
            return field;
        }

        /// <summary>Sets a cached value; the caller then raises the change, which hands it on to the layers.</summary>
        private void Set(ref object field, object value)
        {
            // Filling the cache before writing means Cache runs before the assignment, not after
            // it, so it does not replace the value just set.
            if (!isCacheValid_)
                Cache();
            field = value;
        }

        /// <summary>
        /// A filter row reports no in-use state; the getter returns null.
        /// </summary>
        public override object IsUsed
        {
            get { return null; }
            // Unlike the other fixed properties, whose setters ignore the value, setting this one
            // throws.
            set { throw new System.InvalidOperationException(); }
        }

        /// <summary>
        /// Each setter stores into the cache and then raises the matching event: setting IsOn to
        /// true stores true in isOn_, then calls OnIsOnChanged.
        /// </summary>
        public override object IsOn { get { return Get(ref isOn_); } set { Set(ref isOn_, value); OnIsOnChanged(); } }
        public override object IsFrozen { get { return Get(ref isFrozen_); } set { Set(ref isFrozen_, value); OnIsFrozenChanged(); } }
        public override object IsLocked { get { return Get(ref isLocked_); } set { Set(ref isLocked_, value); OnIsLockedChanged(); } }
        public override object Color { get { return Get(ref color_); } set { Set(ref color_, value); OnColorChanged(); } }
        public override object LinetypeName { get { return Get(ref linetypeName_); } set { Set(ref linetypeName_, value); OnLinetypeNameChanged(); } }
        public override object LineWeight { get { return Get(ref lineWeight_); } set { Set(ref lineWeight_, value); OnLineWeightChanged(); } }
        public override object PlotStyleName { get { return Get(ref plotStyleName_); } set { Set(ref plotStyleName_, value); OnPlotStyleNameChanged(); } }
        public override object IsPlottable { get { return Get(ref isPlottable_); } set { Set(ref isPlottable_, value); OnIsPlottableChanged(); } }
        public override object ViewportVisibilityCurrent { get { return Get(ref viewportVisibilityCurrent_); } set { Set(ref viewportVisibilityCurrent_, value); OnViewportVisibilityCurrentChanged(); } }
        public override object ViewportVisibilityDefault { get { return Get(ref viewportVisibilityDefault_); } set { Set(ref viewportVisibilityDefault_, value); OnViewportVisibilityDefaultChanged(); } }
        public override object ViewportColor { get { return Get(ref viewportColor_); } set { Set(ref viewportColor_, value); OnViewportColorChanged(); } }
        public override object ViewportLinetypeName { get { return Get(ref viewportLinetypeName_); } set { Set(ref viewportLinetypeName_, value); OnViewportLinetypeNameChanged(); } }
        public override object ViewportLineWeight { get { return Get(ref viewportLineWeight_); } set { Set(ref viewportLineWeight_, value); OnViewportLineWeightChanged(); } }
        public override object ViewportPlotStyleName { get { return Get(ref viewportPlotStyleName_); } set { Set(ref viewportPlotStyleName_, value); OnViewportPlotStyleNameChanged(); } }
        public override object Description { get { return Get(ref description_); } set { Set(ref description_, value); OnDescriptionChanged(); } }

        // A filter row has no overrides of its own.
        public override bool ViewportColorIsOverride { get { return false; } set { } }
        /// <summary>
        /// Assignments are discarded, so a read after setting true still returns false.
        /// </summary>
        public override bool ViewportLinetypeNameIsOverride { get { return false; } set { } }
        public override bool ViewportLineWeightIsOverride { get { return false; } set { } }
        public override bool ViewportPlotStyleNameIsOverride { get { return false; } set { } }

        // A filter row is never erased or unreconciled itself.
        public override bool AllowErase { get { return false; } }
        /// <summary>
        /// As with the overrides, assigning these has no effect on what they return.
        /// </summary>
        public override bool IsErased { get { return false; } set { } }
        public override bool IsReconciled { get { return true; } set { } }
    }
}
