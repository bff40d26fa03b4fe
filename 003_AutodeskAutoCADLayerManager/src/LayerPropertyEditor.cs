using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager {
	/// <summary>
	/// Editors change the value in place and return true if it should be committed.
	/// </summary>
	abstract class LayerPropertyEditor {
		public abstract bool Edit(IWin32Window owner, ref Object current);
	}

	class TriStatePropertyEditor : LayerPropertyEditor {
		public override bool Edit(IWin32Window owner, ref Object current) {
			// Toggles the flag; a mixed DBNull value becomes false.
			if (current == System.DBNull.Value)
				current = false;
			else
				current = !(bool)current;

			return true;
		}
	}

	class ReadOnlyPropertyEditor : LayerPropertyEditor {
		public override bool Edit(IWin32Window owner, ref Object current) {
			return false;
		}
	}

	abstract class DialogPropertyEditor : LayerPropertyEditor {
		public abstract bool ShowDialog(IWin32Window owner, ref Object current);
		public override bool Edit(IWin32Window owner, ref Object current) {
			// This seems to have resolved the problem that the capture to the MainForm DataGridView
			// wasn't released after the dialog was closed (the editing cell would remain in an
			// edit state).  .Focus() didn't work anywhere, but .Capture=false works in two places.
			// We removed .Focus() from LayerGridTextBox because there could only be one TextBox
			// receiving focus/entry
			((Control)owner).Capture = false;
			return (ShowDialog(owner, ref current));
		}
	}

	class LineWeightPropertyEditor : DialogPropertyEditor
	{
		public override bool ShowDialog(IWin32Window owner, ref Object valueBeingEdited)
		{
			Autodesk.AutoCAD.DatabaseServices.LineWeight lineWeight =
			Autodesk.AutoCAD.DatabaseServices.LineWeight.ByLineWeightDefault;

			// DBNull (mixed values) opens the dialog on the default line weight.
			if (valueBeingEdited != System.DBNull.Value)
				lineWeight = (Autodesk.AutoCAD.DatabaseServices.LineWeight)valueBeingEdited;

			Autodesk.AutoCAD.Windows.LineWeightDialog dlg = new Autodesk.AutoCAD.Windows.LineWeightDialog();
			dlg.LineWeight = lineWeight;
			// ByBlock and ByLayer are left out because a layer's own property cannot use them.
			dlg.IncludeByBlockByLayer = false;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				valueBeingEdited = dlg.LineWeight;
				return true;
			}
			return false;
		}
	}


	class PlotStylePropertyEditor : DialogPropertyEditor
	{
		public override bool ShowDialog(IWin32Window owner, ref Object valueBeingEdited)
		{
			string plotStyle = null;
			// DBNull opens the dialog with no plot style picked.
			if (valueBeingEdited != System.DBNull.Value)
				plotStyle = (string)valueBeingEdited;

			Autodesk.AutoCAD.Windows.PlotStyleDialog dlg = new Autodesk.AutoCAD.Windows.PlotStyleDialog();
			dlg.IncludeByBlockByLayer = false;
			dlg.PlotStyle = plotStyle;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				valueBeingEdited = dlg.PlotStyle;
				return true;
			}
			return false;
		}
	}

}
