using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ExportLayout;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class ExportLayoutTests : HostTest
    {
        [Fact]
        public void LoadAddsExportLayoutAndUnloadRemovesIt()
        {
            var app = new ExportLayoutManagedCppApplication();
            app.Terminate();
            Assert.False(Host.Commands.ContainsKey("EXPORTLAYOUT"));
            app.Initialize();
            Assert.True(Host.Commands.ContainsKey("EXPORTLAYOUT"));
        }

        [Fact]
        public void ExportLayoutWritesTheObjectsInsideOrOnTheViewportBoundary()
        {
            OpenExample();
            string file = TempFile("export.txt");
            Run("CTAB", "Layout1", "EXPORTLAYOUT", file);

            Database export = DrawingFile.Read(file);
            var exported = export.Objects.Values.OfType<Entity>().Select(e => e.GeometricExtents.MinPoint.X).OrderBy(x => x);
            Assert.Equal(new double[] { 20, 55, 80 }, exported);
            Assert.Contains("3 object(s) exported", Output);
        }

        [Fact]
        public void ExportLayoutRefusesModelSpace()
        {
            OpenExample();
            Run("EXPORTLAYOUT");
            Assert.Contains("works on a paper layout", Output);
        }

        [Fact]
        public void DimensionAssociationEnumsKeepTheirValues()
        {
            var flags = DimensionAssociationFlags.FirstPointRef | DimensionAssociationFlags.ThirdPointRef;
            Assert.Equal(5, (int)flags);
            Assert.Equal(DimensionAssociationPointType.VertexPoint, DimensionAssociationPointType.AngLineStart);
            Assert.Equal(2, (int)DimensionAssociationRotatedDimType.Perpendicular);
        }
    }
}
