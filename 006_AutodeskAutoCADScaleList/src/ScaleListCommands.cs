using Autodesk.AutoCAD.Runtime;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.AutoCAD.ScaleList
{
	/// <summary>
	/// The SCALELISTEDIT command: edits the drawing's scale list in ScaleListForm over the main window.
	/// </summary>
	public class ScaleListCommands
	{
		[CommandMethod("SCALELISTEDIT")]
		public static void EditScaleList()
		{
			using (ScaleListForm form = new ScaleListForm())
				acadApp.ShowModalDialog(acadApp.MainWindow, form);
		}
	}
}
