/*
 * Event arguments through which a handler supplies a missing layer description; SetDescription
 * stores it in an internal field that other code in the assembly reads back.
 */
using System;
namespace Autodesk.AutoCAD.LayerManager {
	#region Event argument classes
	#region Layer Description missing event argument class
	public class LayerDescriptionMissingEventArgs : EventArgs {
		#region Member variables
		internal string desc_;
		#endregion //Member variables

		#region interface to set the description object
		public void SetDescription(string description) {
			desc_ = description;
		}
		#endregion //interface
	}
	#endregion //Layer Description missing event argument class

	#endregion //Event argument classes
}
