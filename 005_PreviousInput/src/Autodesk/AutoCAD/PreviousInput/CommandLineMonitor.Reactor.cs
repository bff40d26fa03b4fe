using System;
using HostStandIn;

namespace Autodesk.AutoCAD.PreviousInput
{
	public partial class CommandLineMonitor
	{
		/// <summary>
		/// Takes back the flag of an event that lost its last handler; when no flag is left the reactor goes.
		/// </summary>
		internal unsafe void reactorRelease( AcPiMonitorReactorImpl.ReactorFlags flag )
		{
			if ( m_reactorImpl == (IntPtr)0 )
			{
				return;
			}
			*(int*)( m_reactorImpl + 8 ) &= ~(int)flag;
			if ( *(int*)( m_reactorImpl + 8 ) == 0 )
			{
				GoodBye();
			}
		}

		/// <summary>
		/// Leaves the host's monitor service: the reactor is removed, its handle of this monitor freed and its memory deleted.
		/// </summary>
		internal unsafe void GoodBye()
		{
			if ( m_reactorImpl == (IntPtr)0 )
			{
				return;
			}
			MonitorService.RemoveReactor(m_reactorImpl);
			Module1.DestroyStringToWchar((StringToWchar*)m_reactorImpl);
			Module1.delete((void*)m_reactorImpl);
			m_reactorImpl = (IntPtr)0;
		}
	}
}
