// Part of the host stand-in: the program. Usage: HostStandIn.exe [drawing.txt]; commands are read from standard input.
using System;
using System.Windows.Forms;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace HostStandIn
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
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
