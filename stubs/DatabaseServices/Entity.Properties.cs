// Stand-in for the host CAD program's entity properties (Autodesk.AutoCAD.DatabaseServices): material and plot style
// by name, and the graphics flag (graphics are not rebuilt).
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract partial class Entity
    {
        private string material = "ByLayer";
        private string plotStyleName = "ByLayer";

        public string Material { get => material; set => material = value; }
        public string PlotStyleName { get => plotStyleName; set => plotStyleName = value; }

        public void RecordGraphicsModified(bool setModified) { }
    }

    public partial class Database
    {
        /// <summary>True for colour-dependent plot styles, false for named ones (PSTYLEMODE).</summary>
        public bool PlotStyleMode => System.Convert.ToInt32(HostStandIn.SystemVariables.Get(this, "PSTYLEMODE")) != 0;
    }
}
