using System;
using System.Collections;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.Runtime;
using DocService = Autodesk.AutoCAD.ApplicationServices;


namespace Autodesk.AutoCAD.PreviousInput
{
	public partial class CommandLineMonitorServices
	{

		#region constructors
		private CommandLineMonitorServices() { m_cmdLineMonitors = new ArrayList();}

		/**
		 * This method returns a singleton of the Command line monitor services. 
		 * @return CommandLineMonitorServices object.
		 */
		public static CommandLineMonitorServices Instance()
		{
			// Creation is lazy and has no locking, so the first call should come from one thread.
			if ( mThis == null )
			{
				mThis = new CommandLineMonitorServices();
			}
			return mThis;
		}
		#endregion

		#region methods
		public int CommandActiveBits ()
		{
			return (int)Module1.acedCommandActive();
		}

        // Return whether or not the current command is a 
        // a transparent command

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsCurrentCommandTransparent()
        {
            // Bit 1 (value 2) of the command-active bits marks a transparent command; for example,
            // a value of 3 shifts to 1 and gives true.
            return (((Module1.acedCommandActive() >> 1) & 0x01) != 0);
        }

        public CommandFlags ActiveCommandFlags()
        {
            // Passing -1 asks for the flags of the currently active command.
            return (CommandFlags)Module1.acedGetActiveCommandFlags(-1);
        }

        public int CommandNestedDepth()
        {
            return Module1.acedGetCommandNestedDepth();
        }

        /**
		 * This method returns a new or existing Command Line Monitor object based 
		 * on the document identified by the desired document identifier.
		 * @param doc The desired document
		 * @return The desired command line monitor object
		 */ 

		public CommandLineMonitor GetCommandLineMonitor ( DocService.Document doc )
		{
			unsafe 
			{
				CommandLineMonitor cmdLineMonitor;
				// The document's native pointer is the key that identifies its monitor, so one
				// document always maps to the same monitor while it stays in the list.
				AcApDocument* docPtr = (AcApDocument*)doc.UnmanagedObject.ToPointer();
				if ( docPtr == null )
				{
					return null;
				}

				// A linear search suits the small number of open documents; a match returns the
				// existing monitor instead of creating a second one.
				for ( int i = 0; i < m_cmdLineMonitors.Count; i++ )
				{
					cmdLineMonitor = (CommandLineMonitor)m_cmdLineMonitors[i];
					if ( (AcApDocument*)cmdLineMonitor.documentPtr () == docPtr  )
					{
						return cmdLineMonitor;
					}
				}
				CommandLineMonitor cmdLine = new CommandLineMonitor((IntPtr)docPtr);
				m_cmdLineMonitors.Add ( cmdLine );
				return cmdLine;
			}
		}
		#endregion


		internal void RemoveCommandLineMonitor ( CommandLineMonitor cmdLineMonitor )
		{
			int location = m_cmdLineMonitors.IndexOf ( cmdLineMonitor);
			// GoodBye runs even when the monitor is not in the list, so a repeated remove still
			// calls it.
			if ( location >= 0 && m_cmdLineMonitors.Count > 0 )
			{
				m_cmdLineMonitors.RemoveAt(location);
			}

			cmdLineMonitor.GoodBye();
		}


		private static CommandLineMonitorServices mThis;
		private ArrayList m_cmdLineMonitors;

	}
}
