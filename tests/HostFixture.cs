using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;
using Xunit;

namespace Tests
{
    /// <summary>Starts the host stand-in once, with the parts copied beside the tests, and shows its main window.</summary>
    public sealed class HostFixture
    {
        public HostFixture()
        {
            UserConfigurationManager.FileName = Path.GetTempFileName(); // the tests' settings stay out of the user's profile
            Host.Start(null, Path.GetDirectoryName(typeof(HostFixture).Assembly.Location));
            Host.MainWindow.Show();
        }
    }

    [CollectionDefinition("host")]
    public sealed class HostCollection : ICollectionFixture<HostFixture> { }

    /// <summary>Base of the tests that run commands in the host stand-in: opens a drawing and captures the command line.</summary>
    [Collection("host")]
    public abstract class HostTest : IDisposable
    {
        private readonly StringWriter output = new StringWriter();
        private Action<Form> answer;

        protected HostTest()
        {
            Host.Output = output;
            Host.DialogShown += OnDialog;
        }

        protected static string Folder => Path.GetDirectoryName(typeof(HostFixture).Assembly.Location);
        protected static Database Db => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
        protected string Output => output.ToString();

        /// <summary>Opens a copy of the example drawing.</summary>
        protected static void OpenExample() => Host.Open(Path.Combine(Folder, "Example.txt"));

        protected static string TempFile(string name) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "-" + name);

        /// <summary>Runs the lines as typed input; each dialog shown meanwhile goes to the given handler.</summary>
        protected void Run(Action<Form> dialogs, params string[] lines)
        {
            answer = dialogs;
            Host.Run(lines);
        }

        protected void Run(params string[] lines) => Run(null, lines);

        /// <summary>Gives the control a window message as the message loop does: the application's filters, the key handling, the control.</summary>
        protected static void Send(Control control, int msg, int wParam, int lParam = 0)
        {
            Message m = Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
            if (!System.Windows.Forms.Application.FilterMessage(ref m) && control.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed)
                control.WindowTarget.OnMessage(ref m);
        }

        private void OnDialog(Form form)
        {
            if (answer != null) answer(form);
            else form.Close();
        }

        public void Dispose()
        {
            Host.DialogShown -= OnDialog;
            Host.Output = Console.Out;
        }
    }
}
