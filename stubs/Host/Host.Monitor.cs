// Part of the host stand-in: what the host's monitor service hears of the commands, and the flags each command was added with.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Runtime;

namespace HostStandIn
{
    public static partial class Host
    {
        public static readonly Dictionary<string, CommandFlags> CommandFlagsByName = new Dictionary<string, CommandFlags>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Puts the command into the command table with the flags it was added with.</summary>
        internal static void AddCommand(string name, CommandFlags flags, Action run)
        {
            Commands[name] = run;
            CommandFlagsByName[name] = flags;
        }

        /// <summary>Raised with the command's name as it starts, as it has ended (or failed), and for a name that is no command.</summary>
        public static event Action<string> CommandWillStart, CommandEnded, UnknownCommand;
    }
}
