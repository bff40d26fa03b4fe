using System;
using System.Diagnostics;
using System.IO;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The InfoCenter's log: errors the UI catches and goes on from.
    /// </summary>
    public static class InfoLog
    {
        public static string FileName = Path.Combine(Path.GetTempPath(), "InfoCenter.log");

        public static void AppendMessage(string message)
        {
            Trace.WriteLine(message);
            try
            {
                File.AppendAllText(FileName, DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
            }
            catch (IOException)
            {
            }
        }
    }
}
