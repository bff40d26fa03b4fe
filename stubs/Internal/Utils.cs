// Stand-in for the host CAD program's internal utilities (Autodesk.AutoCAD.Internal): only the members the parts call.
using Autodesk.AutoCAD.Runtime;
using HostStandIn;

namespace Autodesk.AutoCAD.Internal
{
    public delegate void CommandCallback();

    public partial class Utils
    {
        /// <summary>Adds a command at run time, as a part does that has no [CommandMethod] for it.</summary>
        public static void AddCommand(string cmdGroupName, string cmdGlobalName, string cmdLocalName, CommandFlags cmdFlags, CommandCallback func)
            => Host.AddCommand(cmdGlobalName, cmdFlags, () => func());

        public static void RemoveCommand(string cmdGroupName, string cmdGlobalName)
        {
            Host.Commands.Remove(cmdGlobalName);
        }
    }
}
