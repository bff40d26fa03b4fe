using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ExportLayout;
using Autodesk.AutoCAD.Geometry;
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
        public void TrimmerSortsByExtents()
        {
            OpenExample();
            Polyline boundary = new Polyline();
            boundary.AddVertexAt(0, new Point2d(0, 0), 0, 0, 0);
            boundary.AddVertexAt(1, new Point2d(10, 10), 0, 0, 0);
            using (Trimmer trimmer = new Trimmer())
            {
                trimmer.CheckContainment(new Line { StartPoint = new Point3d(1, 1, 0), EndPoint = new Point3d(9, 9, 0) }, boundary);
                Assert.True(trimmer.EntityCompletelyInside && trimmer.HasAccurateResults);
                trimmer.CheckContainment(new Line { StartPoint = new Point3d(5, 5, 0), EndPoint = new Point3d(15, 5, 0) }, boundary);
                Assert.True(trimmer.EntityOnBoundary && !trimmer.HasAccurateResults);
                trimmer.CheckContainment(new Circle { Center = new Point3d(20, 20, 0), Radius = 1 }, boundary);
                Assert.True(trimmer.EntityCompletelyOutside && trimmer.HasAccurateResults);
            }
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
