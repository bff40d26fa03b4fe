// Stand-in for the host CAD program's interference settings of a drawing (Autodesk.AutoCAD.DatabaseServices):
// INTERFERECOLOR, INTERFEREOBJVS and INTERFEREVPVS, kept in the drawing.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        internal Color interferecolor = Color.FromColorIndex(ColorMethod.ByAci, 1);
        internal ObjectId interfereobjvs, interferevpvs;

        public Color Interferecolor { get => interferecolor; set => interferecolor = value; }
        public ObjectId Interfereobjvs { get => interfereobjvs; set => interfereobjvs = value; }
        public ObjectId Interferevpvs { get => interferevpvs; set => interferevpvs = value; }
    }
}
