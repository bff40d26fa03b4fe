// Part of the host stand-in: the program. Usage: HostStandIn.exe [drawing.txt]; commands are read from standard input.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace HostStandIn
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // The InfoCenter's web services stand in on this machine, on the port of the saved settings when it is
            // free (feeds added from them keep working), and its settings point at them.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Autodesk\InfoCenter"))
            {
                string saved = (string)key.GetValue("CommCenterUrl");
                string services = WebServices.Start(saved == null ? 0 : new Uri(saved).Port);
                key.SetValue("SearchServiceUrl", services + "/search");
                key.SetValue("CommCenterUrl", services);
            }
            Host.Start(args.Length > 0 ? args[0] : null, AppDomain.CurrentDomain.BaseDirectory);
            Host.ReadStandardInput();
            Host.MainWindow.Shown += (s, e) => Host.MainWindow.BeginInvoke(new Action(() =>
            {
                Host.RunCommands();
                Host.Stop();
                Host.MainWindow.Close();
            }));
            Application.Run(Host.MainWindow);
        }
    }
}
