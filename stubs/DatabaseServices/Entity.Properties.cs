// Stand-in for the host CAD program's entity properties (Autodesk.AutoCAD.DatabaseServices): material and plot style
// by name, the graphics flag (graphics are not rebuilt), and the drawing's plot style mode.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        public string Material { get; set; } = "ByLayer";
        public string PlotStyleName { get; set; } = "ByLayer";

        public void RecordGraphicsModified(bool setModified) { }
    }

    public partial class Database
    {
        /// <summary>True for colour-dependent plot styles, false for named ones (PSTYLEMODE).</summary>
        public bool PlotStyleMode => System.Convert.ToInt32(HostStandIn.SystemVariables.Get(this, "PSTYLEMODE")) != 0;
    }
}
