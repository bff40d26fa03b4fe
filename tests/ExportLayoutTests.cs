/*
 * Checks the export-layout extension on the command line: that loading and unloading it adds and
 * removes its EXPORTLAYOUT command, that the command writes a paper layout's shown objects to a
 * file that DrawingFile reads back, and that it refuses model space. Each test runs typed input
 * through Host and reads the captured command-line output.
 */
using System.IO;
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
            // Terminate comes first so the removal can be seen; the Initialize that follows
            // registers the command again, which leaves EXPORTLAYOUT in place for the later tests.
            app.Terminate();
            Assert.False(Host.Commands.ContainsKey("EXPORTLAYOUT"));
            app.Initialize();
            Assert.True(Host.Commands.ContainsKey("EXPORTLAYOUT"));
        }

        [Fact]
        public void ExportLayoutWritesTheShownObjectsInsideOrOnTheViewportBoundary()
        {
            Host.Open(Path.Combine(Folder, "Drawings", "Export.txt"));
            string file = TempFile("export.txt");
            Run("CTAB", "Layout1", "EXPORTLAYOUT", file);

            // The block's line (at 0), the reference (30), the text (50), the table (60), the lines and the circle;
            // not the lines on hidden layers (60, 70) nor the table outside (200).
            Database export = DrawingFile.Read(file);
            // Each exported entity is reduced to the X of its extents' minimum and sorted, so the
            // assertion below does not depend on the order in which the objects were written.
            var exported = export.Objects.Values.OfType<Entity>().Select(e => e.GeometricExtents.MinPoint.X).OrderBy(x => x);
            Assert.Equal(new double[] { 0, 20, 30, 50, 55, 60, 80 }, exported);
            Assert.Contains("6 object(s) exported", Output);
        }

        [Fact]
        public void ExportLayoutRefusesModelSpace()
        {
            OpenExample();
            Run("EXPORTLAYOUT");
            Assert.Contains("works on a paper layout", Output);
        }
    }
}
