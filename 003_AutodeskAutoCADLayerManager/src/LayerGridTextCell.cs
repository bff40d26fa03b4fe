/*
 * Cell painted like its base cell, but edited with LayerGridTextBox.
 */
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
	class LayerGridTextCell : LayerGridBaseCell {
	
		public override System.Type EditType
		{
			get
			{
				return typeof(LayerGridTextBox);
			}
		}
	}
}
