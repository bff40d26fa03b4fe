// Stand-in for the host CAD program's internal utilities (Autodesk.AutoCAD.Internal): undo flags; undo is not rebuilt.
namespace Autodesk.AutoCAD.Internal
{
    public partial class Utils
    {
        public static void SetUndoRequiresRegen(Autodesk.AutoCAD.DatabaseServices.Database db) { }
    }
}
