using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DataExtractionWizard;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.PreviousInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ScaleList;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Tests
{
    /// <summary>A caller plug-in, kept minimal: MONITOR prints what the command-line monitor of the drawing reports;
    /// PICK is a command with a selection prompt; SCALEPICK and NEWDRAWINGS open the dialogs that parts 006 and 012 make for callers.</summary>
    public static class MonitorExample
    {
        [CommandMethod("MONITOR")]
        public static void Monitor()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            CommandLineMonitor monitor = CommandLineMonitorServices.Instance().GetCommandLineMonitor(ed.Document);
            monitor.CommandWillStart += (s, e) => ed.WriteMessage("\n[will start " + e.Value + "]");
            monitor.CommandEnded += (s, e) => ed.WriteMessage("\n[ended " + e.Value + "]");
            monitor.UnknownCmd += (s, e) => ed.WriteMessage("\n[unknown " + e.Value + "]");
            monitor.SelectWillStart += (s, e) => ed.WriteMessage("\n[select starts: " + monitor.CurrentCommandName + " \"" + monitor.CurrentPrompt + "\"]");
            monitor.SelectEnded += (s, e) => ed.WriteMessage("\n[select ended: " + e.Value + " " + e.ReturnStatus + "]");
            monitor.GetInput += (s, e) => ed.WriteMessage("\n[input " + e.Mode + ": " + e.Value + "]");
        }

        [CommandMethod("PICK")]
        public static void Pick() => Application.DocumentManager.MdiActiveDocument.Editor.GetSelection();

        /// <summary>Opens "Add Scales to Object" on the drawing's scales (the default ones while it has none) and prints those picked.</summary>
        [CommandMethod("SCALEPICK")]
        public static void ScalePick()
        {
            string[] names = new string[1000];
            double[] paper = new double[names.Length], drawing = new double[names.Length];
            int[] count = new int[1];
            ScaleListHelpers.loadScaleList(names, paper, drawing, count);
            if (count[0] == 0) ScaleListHelpers.getDefaultScaleList(names, paper, drawing, count); // as SCALELISTEDIT shows an empty list
            ObjectScaleListAddForm picker = new ObjectScaleListAddForm(names.Take(count[0]).ToList());
            bool picked = Application.ShowModalDialog(Application.MainWindow, picker) == DialogResult.OK;
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(picked ? "\nScales picked: " + string.Join(", ", picker.selectedScales) : "\nCancelled.");
        }

        /// <summary>Asks for drawing names (Enter ends the list), opens the new drawings dialog on them and prints the answer.</summary>
        [CommandMethod("NEWDRAWINGS")]
        public static void NewDrawings()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            List<string> files = new List<string>();
            PromptResult name;
            while ((name = ed.GetString("\nDrawing name")).Status == PromptStatus.OK && name.StringResult.Length > 0) files.Add(name.StringResult);
            if (name.Status != PromptStatus.OK) return;
            NewDrawingFoundDialog dialog = new NewDrawingFoundDialog(files);
            DialogResult result = Application.ShowModalDialog(dialog);
            ed.WriteMessage("\n" + result + ": " + string.Join(", ", dialog.SelectedFiles));
        }
    }
}
