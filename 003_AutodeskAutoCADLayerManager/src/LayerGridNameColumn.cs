/*
 * Name column that decides per record whether in-place renaming may start, and checks the typed
 * name through the record. The text box exists only between EditingControlShowing and
 * EditingControlHiding, so the comma flag and Validate depend on that window.
 */
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.LayerManager
{
	class LayerGridNameColumn : LayerGridTextColumn {

		private LayerViewManager mgr_;

		internal LayerGridNameColumn(LayerViewManager mgr,System.String dataPropertyName,System.String headerText, LayerPropertyPainter view):
      base(dataPropertyName,headerText,view)
		{	
			mgr_ = mgr;
		}

		/// <summary>
		/// EditingControlShowing
		/// </summary>
		public override void EditingControlShowing() {
			base.EditingControlShowing();
			// Set after the base call, which is where the editor is fetched; with the flag on, a
			// comma ends the edit and then starts a new layer.
			TextEditor.CommaIsSpecial = true;
		}

		/// <summary>
		/// EditingControlHiding
		/// </summary>
		public override void EditingControlHiding() {
			// Cleared before the base call, because that call sets TextEditor to null.
			TextEditor.CommaIsSpecial = false;
      		base.EditingControlHiding();
		}

		public override bool PreEdit(CurrencyManager source, int rowNum)
		{
      LayerRecord record = source.List[rowNum] as LayerRecord;
      if (record != null) {
        // Dependent layers and layer zero refuse renaming with a message; filters that disallow
        // renaming refuse silently.
        if (record.RealLayer.IsDependent 
          || record.RealLayer.Id.Equals(SymbolUtilityServices.GetLayerZeroId(record.RealLayer.Database)))
        {
          LayerViewManager.ShowMessage(LocalResources.GetString("IDS_NOM_LAYER_NAME_INVALID"));
          return false;
        }
      }

      FilterRecord filter = source.List[rowNum] as FilterRecord;
	    if (filter != null && !filter.LayerFilterProxy.RealFilter.AllowRename) {
        return false;
      }
	
      return true;
    }

		public override bool Validate() {
			string name = TextEditor.Text;
			AbstractRecord record=(AbstractRecord)mgr_.CurrentView[EditingRow];
			return record.ValidateName(name);
		}
	}
}
