/*
 * Lets the layer grid read and write record properties through the System.ComponentModel
 * PropertyDescriptor model: LayerGridBaseColumn takes a descriptor from the grid's Props by its
 * DataPropertyName and calls GetValue or SetValue on the row's record. LayerPropertyDescriptor
 * fixes the answers all of them share: an object-typed value, no reset, no serialization and no
 * editor. Each subclass forwards to one AbstractRecord property. Only the two plot style
 * descriptors and the fill column can report read-only.
 */
using System;
using System.ComponentModel;

namespace Autodesk.AutoCAD.LayerManager {
	/// <summary>
	/// The name becomes the descriptor's Name, with no attributes; the same strings, such as Color
	/// and ViewportColor, are the DataPropertyName values that the override switch in
	/// LayerGridBaseCell tests.
	/// </summary>
	abstract class LayerPropertyDescriptor : PropertyDescriptor {

		public LayerPropertyDescriptor(string name) : base(name, null) {}

		/// <summary>
		/// Not bound to one component type: each subclass except FillColumn casts its component to
		/// AbstractRecord, so a component of any other type throws InvalidCastException on a read
		/// or a write.
		/// </summary>
		public override Type ComponentType {
			get { return typeof(object); }
		}

		/// <summary>
		/// Writable unless a subclass overrides this; only the plot style and fill descriptors do.
		/// </summary>
		public override bool IsReadOnly {
			get { return false; }
		}

		/// <summary>
		/// Values travel as object, so a getter can return DBNull.Value as well as a typed value.
		/// TriStatePropertyEditor, LineWeightPropertyEditor and PlotStylePropertyEditor each test
		/// for DBNull before they cast.
		/// </summary>
		public override Type PropertyType {
			get { return typeof(object); }
		}
	
		/// <summary>
		/// No default exists, so reset is never offered and ResetValue does nothing.
		/// </summary>
		public override bool CanResetValue(object component) {
			return false;
		}

		public override void ResetValue(object component) {
		}

		/// <summary>
		/// No value is ever serialized through these descriptors.
		/// </summary>
		public override bool ShouldSerializeValue(object component) {
			return false;
		}
		/// <summary>
		/// No component-model editor; cell editing goes through the column's LayerPropertyEditor or
		/// its text box instead.
		/// </summary>
		public override object GetEditor(Type editorBaseType) {
			return null;
		}
	}

        /// <summary>
        /// Like the descriptors below, this passes the value straight to the AbstractRecord
        /// property of the same name, in both directions, with no conversion or check.
        /// </summary>
        internal class IsUsedPropertyDescriptor : LayerPropertyDescriptor {
                public IsUsedPropertyDescriptor(): base("IsUsed") {}
                public override object GetValue(object component) {
                        return ((AbstractRecord)component).IsUsed;
                }
                public override void SetValue(object component, object value) {
                        ((AbstractRecord)component).IsUsed = value;
                }
        }

	internal class NamePropertyDescriptor : LayerPropertyDescriptor {
		public NamePropertyDescriptor(): base("Name") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).Name;
		}
		/// <summary>
		/// Takes whatever object the caller passes; names are checked by
		/// LayerGridNameColumn.Validate through the record's ValidateName, not here.
		/// </summary>
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).Name = value;
		}
	}

	internal class IsFrozenPropertyDescriptor : LayerPropertyDescriptor {
		public IsFrozenPropertyDescriptor(): base("IsFrozen") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).IsFrozen;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).IsFrozen = value;
		}
	}

	internal class IsOnPropertyDescriptor : LayerPropertyDescriptor {
		public IsOnPropertyDescriptor(): base("IsOn") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).IsOn;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).IsOn = value;
		}
	}

	internal class IsLockedPropertyDescriptor : LayerPropertyDescriptor {
		public IsLockedPropertyDescriptor(): base("IsLocked") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).IsLocked;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).IsLocked = value;
		}
	}


	/// <summary>
	/// In LayerGridBaseCell, rows of both the Color and the ViewportColor columns count as
	/// overridden when the record's ViewportColorIsOverride is set.
	/// </summary>
	internal class ColorPropertyDescriptor : LayerPropertyDescriptor {
		public ColorPropertyDescriptor(): base("Color") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).Color;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).Color = value;
		}
	}

	internal class LinetypeNamePropertyDescriptor : LayerPropertyDescriptor {
		public LinetypeNamePropertyDescriptor(): base("LinetypeName") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).LinetypeName;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).LinetypeName = value;
		}
	}

	internal class LineWeightPropertyDescriptor : LayerPropertyDescriptor {
		public LineWeightPropertyDescriptor(): base("LineWeight") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).LineWeight;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).LineWeight = value;
		}
	}

        internal class PlotStyleNamePropertyDescriptor : LayerPropertyDescriptor {
                private bool m_readOnly;

                /// <summary>
                /// Read-only is sampled once, from the current database's PlotStyleMode, when the
                /// descriptor is built; a later change of that mode does not reach this instance.
                /// </summary>
                public PlotStyleNamePropertyDescriptor(): base("PlotStyleName") {
                        m_readOnly = LayerViewManager.Current.CurrentDatabase.PlotStyleMode;
                }
                public override object GetValue(object component) {
                        return ((AbstractRecord)component).PlotStyleName;
                }
                /// <summary>
                /// While read-only the value is dropped without error, so a write through this
                /// descriptor leaves the record unchanged.
                /// </summary>
                public override void SetValue(object component, object value) {
                        if (!m_readOnly)
                                ((AbstractRecord)component).PlotStyleName = value;
                }
                /// <summary>
                /// Reports the same flag that gates SetValue.
                /// </summary>
                public override bool IsReadOnly {
                    get { return m_readOnly; }
                }
        }

	internal class IsPlottablePropertyDescriptor : LayerPropertyDescriptor {
		public IsPlottablePropertyDescriptor(): base("IsPlottable") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).IsPlottable;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).IsPlottable = value;
		}
	}

	internal class DescriptionPropertyDescriptor : LayerPropertyDescriptor {
		public DescriptionPropertyDescriptor(): base("Description") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).Description;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).Description = value;
		}
	}

	internal class ViewportVisibilityCurrentPropertyDescriptor : LayerPropertyDescriptor {
		public ViewportVisibilityCurrentPropertyDescriptor(): base("ViewportVisibilityCurrent") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).ViewportVisibilityCurrent;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).ViewportVisibilityCurrent = value;
		}
	}

	internal class ViewportVisibilityDefaultPropertyDescriptor : LayerPropertyDescriptor {
		public ViewportVisibilityDefaultPropertyDescriptor(): base("ViewportVisibilityDefault") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).ViewportVisibilityDefault;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).ViewportVisibilityDefault = value;
		}
	}

	internal class ViewportColorPropertyDescriptor : LayerPropertyDescriptor {
		public ViewportColorPropertyDescriptor(): base("ViewportColor") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).ViewportColor;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).ViewportColor = value;
		}
	}

	internal class ViewportLinetypeNamePropertyDescriptor : LayerPropertyDescriptor {
		public ViewportLinetypeNamePropertyDescriptor(): base("ViewportLinetypeName") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).ViewportLinetypeName;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).ViewportLinetypeName = value;
		}
	}

	internal class ViewportLineWeightPropertyDescriptor : LayerPropertyDescriptor {
		public ViewportLineWeightPropertyDescriptor(): base("ViewportLineWeight") {}
		public override object GetValue(object component) {
			return ((AbstractRecord)component).ViewportLineWeight;
		}
		public override void SetValue(object component, object value) {
			((AbstractRecord)component).ViewportLineWeight = value;
		}
	}

        internal class ViewportPlotStyleNamePropertyDescriptor : LayerPropertyDescriptor {
                private bool m_readOnly;

                /// <summary>
                /// Same sampling rule as PlotStyleNamePropertyDescriptor, applied to the viewport
                /// plot style.
                /// </summary>
                public ViewportPlotStyleNamePropertyDescriptor(): base("ViewportPlotStyleName") {
                        m_readOnly = LayerViewManager.Current.CurrentDatabase.PlotStyleMode;
                }
                public override object GetValue(object component) {
                        return ((AbstractRecord)component).ViewportPlotStyleName;
                }
                public override void SetValue(object component, object value) {
                        if (!m_readOnly)
                                ((AbstractRecord)component).ViewportPlotStyleName = value;
                }
                public override bool IsReadOnly {
                    get { return m_readOnly; }
                }
        }

	/// <summary>
	/// Backs a column with no record data: it never casts its component, so any object reads the
	/// same constant text, writes are discarded, and the column always reports read-only.
	/// </summary>
	internal class FillColumnPropertyDescriptor : LayerPropertyDescriptor {
		public FillColumnPropertyDescriptor(): base("FillColumn") {}
		public override object GetValue(object component) {
			return "";
		}
		public override void SetValue(object component, object value) {
		}
		public override bool IsReadOnly {
			get { return true; }
		}
		public override object GetEditor(Type editorBaseType) {
			return null;
		}
	}

}
