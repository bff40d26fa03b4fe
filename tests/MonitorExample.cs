using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.PreviousInput;
using Autodesk.AutoCAD.Runtime;

namespace Tests
{
    /// <summary>A caller plug-in of the command-line monitor, kept minimal: MONITOR prints what the monitor of the drawing reports;
    /// PICK is a command with a selection prompt.</summary>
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
    }
}
