/*
 * Base class for rows in the layer manager, covering layers and filters. Each layer property is an
 * abstract object-typed property with a protected virtual change hook. The hook raises
 * PropertyChanged, and most hooks also flag the current LayerViewManager for a visible regen.
 * ValidateName checks a proposed name in order: it trims it, rejects an empty result, rejects a
 * name already used by another layer or filter, and finally applies SymbolUtilityServices'
 * character and length checks. At the first failure it shows a localized message and returns
 * false.
 */
using System;
using System.Text;
using System.ComponentModel;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsSystem;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// The base class for parts of the layer manager.
    /// </summary>
    abstract class AbstractRecord
    {
        /// <summary>
        /// kUnused is explicitly set to 0, so it shares a value with kNull. Counting then continues
        /// from kUnused: kUsed is 1, kCurrent 2, and so on up to kErased at 7. Because kNull equals
        /// kUnused, a switch cannot have both as case labels.
        /// </summary>
        public enum StatusType
        {
            kNull,
            kUnused = 0,
            kUsed,
            kCurrent,
            kVPUsed,
            kVPUnused,
            kVPCurrent,
            kErased,
        }


        /// <summary>
        /// Raised only through OnPropertyChanged, with the changed property's name as the argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null check means raising the event with no subscribers does nothing instead of
            // throwing.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        public abstract object IsUsed { get; set; }

        /// <summary>
        /// RegenRequired is set before the event is raised, so handlers reacting to the event
        /// already see the regen flagged.
        /// </summary>
        protected virtual void OnIsUsedChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("IsUsed");
        }

        public abstract object Name { get; set; }

        /// <summary>
        /// Name and IsOn changes only raise the event; unlike most other hooks here, they do not
        /// touch RegenRequired.
        /// </summary>
        protected virtual void OnNameChanged()
        {
            OnPropertyChanged("Name");
        }

        public abstract object IsOn { get; set; }

        protected virtual void OnIsOnChanged()
        {
            OnPropertyChanged("IsOn");
        }

        public abstract object IsFrozen { get; set; }

        protected virtual void OnIsFrozenChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("IsFrozen");
        }

        public abstract object IsLocked { get; set; }
        protected virtual void OnIsLockedChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("IsLocked");
        }

        public abstract object Color { get; set; }

        protected virtual void OnColorChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("Color");
        }

        public abstract object LinetypeName { get; set; }

        protected virtual void OnLinetypeNameChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("LinetypeName");
        }

        public abstract object LineWeight { get; set; }

        protected virtual void OnLineWeightChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("LineWeight");
        }

        public abstract object PlotStyleName { get; set; }

        protected virtual void OnPlotStyleNameChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("PlotStyleName");
        }

        public abstract object IsPlottable { get; set; }
        protected virtual void OnIsPlottableChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("IsPlottable");
        }

        public abstract object ViewportVisibilityCurrent { get; set; }
        protected virtual void OnViewportVisibilityCurrentChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("ViewportVisibilityCurrent");
        }

        public abstract object ViewportVisibilityDefault { get; set; }
        protected virtual void OnViewportVisibilityDefaultChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("ViewportVisibilityDefault");
        }

        /// <summary>
        /// None of the four bool override flags has a change hook in this class, so setting one
        /// raises no event here.
        /// </summary>
        public abstract bool ViewportColorIsOverride { get; set; }
        public abstract object ViewportColor { get; set; }
        protected virtual void OnViewportColorChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("ViewportColor");
        }

        public abstract bool ViewportLinetypeNameIsOverride { get; set; }
        public abstract object ViewportLinetypeName { get; set; }
        protected virtual void OnViewportLinetypeNameChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("ViewportLinetypeName");
        }

        public abstract bool ViewportLineWeightIsOverride { get; set; }
        public abstract object ViewportLineWeight { get; set; }
        protected virtual void OnViewportLineWeightChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("ViewportLineWeight");
        }

        public abstract bool ViewportPlotStyleNameIsOverride { get; set; }
        public abstract object ViewportPlotStyleName { get; set; }
        protected virtual void OnViewportPlotStyleNameChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("ViewportPlotStyleName");
        }

        public abstract object Description { get; set; }

        protected virtual void OnDescriptionChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("Description");
        }

        /// <summary>
        /// AllowErase has only a getter; IsErased is settable, and its change is reported through
        /// OnIsErasedChanged.
        /// </summary>
        public abstract bool AllowErase { get; }
        public abstract bool IsErased { get; set; }

        protected virtual void OnIsErasedChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("IsErased");
        }

        public abstract bool IsReconciled { get; set; }

        protected virtual void OnIsReconciledChanged()
        {
            LayerViewManager.Current.RegenRequired = LayerViewManager.RegenType.kRegenVisible;
            OnPropertyChanged("IsReconciled");
        }

        /// <summary>
        /// Returns true only when every check passes. Each failing branch shows its own message
        /// before returning false, so callers need not report the error again.
        /// </summary>
        public bool ValidateName(string val)
        {
            // The prefix selects the resource keys. For example, a FilterRecord given an all-blank
            // name looks up "FilterErrorTooFewChars", while a LayerRecord or any other subclass
            // uses the "Layer" keys.
            string objectName = "Layer";
            if (this is FilterRecord)
            {
                objectName = "Filter";
            }
            // All checks use the trimmed name; for example, "  Walls " is validated as "Walls".
            // Only the bool result leaves this method, so the trimmed text is not stored.
            string sNewName = val.Trim();
            LayerViewManager lvm = LayerViewManager.Current;
            if (sNewName.Length == 0)
            {
                LayerViewManager.ShowMessage(LocalResources.GetString(objectName + "ErrorTooFewChars"));
                return false;
            }
            // The uniqueness lookup runs only for LayerRecord and FilterRecord instances; any
            // other subclass goes straight to the symbol-name check.
            if (this is LayerRecord)
            {
                LayerRecord lr = lvm.FindLayer(sNewName);
                // This is a reference comparison, so a layer may keep or re-enter its own current
                // name without being reported as a duplicate.
                if (lr != null && lr != this)
                {
                    LayerViewManager.ShowMessage(LocalResources.GetString(objectName + "ErrorNonUniqueName"));
                    return false;
                }
            }
            else if (this is FilterRecord)
            {
                LayerFilterProxy fr = lvm.FindFilter(sNewName);
                // FindFilter returns a proxy, so the proxy's FilterRecord is compared with this
                // record rather than the proxy itself.
                if (fr != null && fr.FilterRecord != this)
                {
                    LayerViewManager.ShowMessage(LocalResources.GetString(objectName + "ErrorNonUniqueName"));
                    return false;
                }
            }
            // The compatibility-mode flag comes from the current database, so the same name can
            // pass in one drawing and fail in another.
            switch (SymbolUtilityServices.ValidateCompatibleSymbolName(sNewName, true, false, SymbolUtilityServices.IsCompatibilityMode(lvm.CurrentDatabase)))
            {
                case ErrorStatus.InvalidInput:
                    // The message text depends on AllowExtendedNames, which chooses between the
                    // two character-set descriptions inserted into the same format string.
                    if (lvm.CurrentDatabase.AllowExtendedNames)
                        LayerViewManager.ShowMessage(String.Format(LocalResources.GetString(objectName + "ErrorInvalidChars"), LocalResources.GetString("IDS_NOM_BAD_CHARSET_ESN")));
                    else
                        LayerViewManager.ShowMessage(String.Format(LocalResources.GetString(objectName + "ErrorInvalidChars"), LocalResources.GetString("IDS_NOM_BAD_CHARSET")));
                    return false;
                case ErrorStatus.Ok:
                    break;
                case ErrorStatus.InvalidName:
                    // These limits only fill in the message text; the length check itself was
                    // already done by the validation service. With extended names off, the message
                    // reports 31.
                    int maxChars = 31;
                    if (lvm.CurrentDatabase.AllowExtendedNames)
                        maxChars = 255;
                    LayerViewManager.ShowMessage(String.Format(LocalResources.GetString(objectName + "ErrorMoreThanMaxChars"), maxChars));
                    return false;
                // Any status not listed here is treated as acceptable and the method returns true.
                default:
                    break;
            }
            return true;
        }
    }
}
