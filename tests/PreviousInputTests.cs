/*
 * Exercises the document's command-line monitor: one monitor per document, the events it raises as
 * commands, prompts and selections run, and the state that it and CommandLineMonitorServices
 * expose while a prompt waits. Each test opens the example drawing, subscribes handlers, and
 * drives commands through Run with scripted answers. It then checks what the handlers captured.
 * Handlers added for a test, and commands registered on Host, are removed after the Run calls that
 * need them.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.PreviousInput;
using Autodesk.AutoCAD.Runtime;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class PreviousInputTests : HostTest
    {
        private static Document Doc => Application.DocumentManager.MdiActiveDocument;
        /// <summary>
        /// Looked up again on each read, so comparing two reads shows whether the services hand
        /// back the same object.
        /// </summary>
        private static CommandLineMonitor Monitor => CommandLineMonitorServices.Instance().GetCommandLineMonitor(Doc);

        [Fact]
        public void GetCommandLineMonitorKeepsOneMonitorPerDocument()
        {
            OpenExample();
            CommandLineMonitor first = Monitor;
            Assert.Same(first, Monitor);
            // Reopening gives a different active document, and the assert shows it gets a
            // different monitor.
            OpenExample();
            Assert.NotSame(first, Monitor);
        }

        [Fact]
        public void MonitorEventsReportCommandsAndPrompts()
        {
            OpenExample();
            // MONITOR subscribes its handlers; CTAB is then answered Model, NOSUCH is no command,
            // and PICK selects all.
            Run("MONITOR", "CTAB", "Model", "NOSUCH", "PICK", "all");
            // MONITOR's own end is reported, so handlers added while a command runs still see that
            // command end.
            Assert.Contains("[ended MONITOR]", Output);
            Assert.Contains("[will start CTAB]", Output);
            Assert.Contains("[input String: Model]", Output);
            Assert.Contains("[ended CTAB]", Output);
            Assert.Contains("[unknown NOSUCH]", Output);
            Assert.Contains("[select starts: PICK \"Select objects\"]", Output);
            // 4 is the number of objects that all selects in this drawing.
            Assert.Contains("[select ended: 4 OK]", Output);
        }

        [Fact]
        public void CommandStateAndCurrentPropertiesReadWhileAPromptWaits()
        {
            OpenExample();
            CommandLineMonitor monitor = Monitor;
            CommandLineMonitorServices services = CommandLineMonitorServices.Instance();
            string seen = null;
            // Captured inside the handler while the selection prompt is still open; after Run the
            // command name and prompt are empty again.
            SelectEventHandler probe = (s, e) => seen = string.Join("|", monitor.CurrentCommandName, monitor.CurrentPrompt, monitor.CurrentMode,
                monitor.CurrentNestingCount, services.CommandNestedDepth(), services.CommandActiveBits());
            monitor.SelectWillStart += probe;
            Run("PICK", "10 11");
            monitor.SelectWillStart -= probe;

            // While PICK waits, the mode is SSGet, with nesting count 1, depth 1 and active bits 1
            // for a single modal command.
            Assert.Equal("PICK|Select objects|SSGet|1|1|1", seen);
            Assert.Equal(0, services.CommandNestedDepth());
            Assert.Equal(0, services.CommandActiveBits());
            Assert.Equal("", monitor.CurrentCommandName);
            Assert.Equal("", monitor.CurrentPrompt);
            // Unlike the command name and prompt, the last input string and the selection counts
            // remain after the command ends; the input 10 11 picked two objects.
            Assert.Equal("10 11", monitor.CurrentStringOut);
            Assert.Equal(2, monitor.CurrentSSGetCount);
            Assert.Equal(2, monitor.LastNotifiedSSGetCount);
        }

        [Fact]
        public void ACommandRunInsideAnotherIsNestedAndTransparent()
        {
            OpenExample();
            CommandLineMonitorServices services = CommandLineMonitorServices.Instance();
            var seen = new List<string>();
            void Probe() => seen.Add(string.Join("|", Monitor.CurrentCommandName, services.CommandNestedDepth(), services.CommandActiveBits(),
                services.IsCurrentCommandTransparent(), services.ActiveCommandFlags()));
            // OUTER probes before and after running INNER from inside itself, so the first and
            // third entries show OUTER's state restored.
            Host.Commands["OUTER"] = () => { Probe(); Host.Execute("INNER"); Probe(); };
            Host.Commands["INNER"] = Probe;
            Host.CommandFlagsByName["INNER"] = CommandFlags.Transparent;
            Run("OUTER");
            Host.Commands.Remove("OUTER");
            Host.Commands.Remove("INNER");

            // Inside INNER the depth rises to 2 and the active bits go from 1 to 3. Both return to
            // OUTER's values afterwards.
            Assert.Equal(new[] { "OUTER|1|1|False|Modal", "INNER|2|3|True|Transparent", "OUTER|1|1|False|Modal" }, seen);
        }

        [Fact]
        public void AnEventStopsWithItsLastHandlerAndTheReactorComesBackForTheNext()
        {
            OpenExample();
            CommandLineMonitor monitor = Monitor;
            int started = 0, ended = 0;
            InputStringEventHandler onStart = (s, e) => started++, onEnd = (s, e) => ended++;
            monitor.CommandWillStart += onStart;
            monitor.CommandEnded += onEnd;
            Run("CTAB", "Model");
            // Removing one handler stops only its own event: the second CTAB still counts an end,
            // giving (1, 2).
            monitor.CommandWillStart -= onStart;
            Run("CTAB", "Model");
            Assert.Equal((1, 2), (started, ended));

            monitor.CommandEnded -= onEnd;
            // With no handler on either event this run counts nothing.
            Run("CTAB", "Model");
            // Subscribing again to an event that had no handlers makes it report again, so the
            // fourth run counts a start: (2, 2).
            monitor.CommandWillStart += onStart;
            Run("CTAB", "Model");
            monitor.CommandWillStart -= onStart;
            Assert.Equal((2, 2), (started, ended));
        }

        [Fact]
        public void SelectionEventsTellTheModeAndACancel()
        {
            OpenExample();
            CommandLineMonitor monitor = Monitor;
            var seen = new List<string>();
            // Records the selection mode of each operation, marked when it is a cancel.
            SelectOperationEventHandler onOperation = (s, e) => seen.Add(e.SelectionMode + (e.IsCancel ? " cancelled" : ""));
            GetInputEventHandler onEnded = (s, e) => seen.Add(e.Value + " " + e.ReturnStatus);
            monitor.SelectOperation += onOperation;
            monitor.SelectEnded += onEnded;
            // Three selections: all, a single pick, and a pick cancelled at the prompt.
            Run("PICK", "all", "PICK", "12", "PICK", "*cancel*");
            monitor.SelectOperation -= onOperation;
            monitor.SelectEnded -= onEnded;

            // The cancelled selection still reports a Pick operation, flagged as a cancel, and
            // ends with 0 and Cancel.
            Assert.Equal(new[] { "All", "4 OK", "Pick", "1 OK", "Pick cancelled", "0 Cancel" }, seen);
            // A cancelled selection leaves the last notified count at zero.
            Assert.Equal(0, monitor.LastNotifiedSSGetCount);
        }

        [Fact]
        public void ThePickfirstReadAndASelectionKeywordAreToldAndTheKeywordListedUntilTheNextSelection()
        {
            OpenExample();
            CommandLineMonitor monitor = Monitor;
            var seen = new List<string>();
            string Used() => string.Join(",", monitor.CurrentSSGetKeywordsUsed.ToArray());
            InputStringEventHandler onBegin = (s, e) => seen.Add("begin " + e.Value + " " + Used()), onEnd = (s, e) => seen.Add("end " + e.Value);
            GetInputEventHandler onEnded = (s, e) => seen.Add("ended " + Used());
            SelectEventHandler onPickfirst = (s, e) => seen.Add("pickfirst starts"), onPickfirstEnded = (s, e) => seen.Add("pickfirst ended");
            // KWPICK reads the pickfirst set first and prompts only if that fails, offering two
            // keywords whose handler also writes to seen.
            Host.Commands["KWPICK"] = () =>
            {
                PromptSelectionOptions options = new PromptSelectionOptions();
                options.SetKeywords("[Settings/Undo]", "Settings Undo");
                options.KeywordInput += (s, e) => seen.Add("handler " + e.Input);
                if (Doc.Editor.SelectImplied().Status != PromptStatus.OK) Doc.Editor.GetSelection(options);
            };
            monitor.BeginSSGetCustomKeywordCallback += onBegin;
            monitor.EndSSGetCustomKeywordCallback += onEnd;
            monitor.SelectEnded += onEnded;
            monitor.PickfirstWillStart += onPickfirst;
            monitor.PickfirstEnded += onPickfirstEnded;
            // The first KWPICK gets s, u and then all; the second gets 12.
            Run("KWPICK", "s", "u", "all", "KWPICK", "12");
            monitor.PickfirstWillStart -= onPickfirst;
            monitor.PickfirstEnded -= onPickfirstEnded;
            monitor.BeginSSGetCustomKeywordCallback -= onBegin;
            monitor.EndSSGetCustomKeywordCallback -= onEnd;
            monitor.SelectEnded -= onEnded;
            Host.Commands.Remove("KWPICK");

            // Each keyword gives begin, the option's handler, then end. The begin handler already
            // lists the keyword it reports. The used list keeps both keywords until that selection
            // ends, and it is empty in the second selection.
            Assert.Equal(new[] { "pickfirst starts", "pickfirst ended", "begin Settings Settings", "handler Settings", "end Settings",
                "begin Undo Settings,Undo", "handler Undo", "end Undo", "ended Settings,Undo", "pickfirst starts", "pickfirst ended", "ended " }, seen);
        }
    }
}
