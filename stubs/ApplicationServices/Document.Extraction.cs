// Stand-in for the host CAD program's documents (Autodesk.AutoCAD.ApplicationServices): the members the data extraction calls.
using System;
using HostStandIn;

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>A document lock, released on Dispose; the stand-in runs one command at a time.</summary>
    public sealed partial class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }

    public sealed partial class Document
    {
        public DocumentLock LockDocument() => new DocumentLock();

        /// <summary>Runs the command as if typed once the command running now has ended; its prompts read the next input lines.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) => Host.Pending.Enqueue(command.Trim());
    }
}
