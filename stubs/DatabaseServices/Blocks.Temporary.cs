// Stand-in for the host CAD program's block references and attributes (Autodesk.AutoCAD.DatabaseServices): until the
// shared block stand-in lands, the members the data extraction reads. An attribute is owned by its block reference.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public sealed partial class BlockReference : Entity
    {
        public string Name { get; set; } = "";
    }

    public sealed partial class AttributeReference : Entity
    {
        public string Tag { get; set; } = "";
        public string TextString { get; set; } = "";
    }
}
