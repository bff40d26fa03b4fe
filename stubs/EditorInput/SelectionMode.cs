// Stand-in for the host CAD program's selection modes (Autodesk.AutoCAD.EditorInput): how the stand-in's selection prompt picks.
namespace Autodesk.AutoCAD.EditorInput
{
    public enum SelectionMode
    {
        /// <summary>Objects named by their handles.</summary>
        Pick,
        /// <summary>"all": every object of the current space.</summary>
        All,
    }
}
