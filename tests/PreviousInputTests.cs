using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.PreviousInput;
using Xunit;

namespace Tests
{
    public class PreviousInputTests : HostTest
    {
        private static Document Doc => Application.DocumentManager.MdiActiveDocument;
        private static CommandLineMonitor Monitor => CommandLineMonitorServices.Instance().GetCommandLineMonitor(Doc);

        [Fact]
        public void GetCommandLineMonitorKeepsOneMonitorPerDocument()
        {
            OpenExample();
            CommandLineMonitor first = Monitor;
            Assert.Same(first, Monitor);
            OpenExample();
            Assert.NotSame(first, Monitor);
        }

        [Fact]
        public void MonitorEventsReportCommandsAndPrompts()
        {
            OpenExample();
            Run("MONITOR", "CTAB", "Model", "NOSUCH", "PICK", "all");
            Assert.Contains("[ended MONITOR]", Output);
            Assert.Contains("[will start CTAB]", Output);
            Assert.Contains("[input String: Model]", Output);
            Assert.Contains("[ended CTAB]", Output);
            Assert.Contains("[unknown NOSUCH]", Output);
            Assert.Contains("[select starts: PICK \"Select objects\"]", Output);
            Assert.Contains("[select ended: 4 OK]", Output);
        }
    }
}
