using System;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.PreviousInput
{
	/// <summary>
	/// Payload for GetInput, SelectEnded and the distance and angle events. Only the internal
	/// constructor sets its fields, and handlers get read-only access to them.
	/// </summary>
	public class GetInputEventArgs : System.EventArgs
	{
		private InputModes m_inputmode;
		/// <summary>
		/// Boxed value. The distance and angle events store a double here, which is 0.0 when the
		/// prompt is only starting.
		/// </summary>
		private object m_value;
		private PromptStatus m_returnStatus;

		/// <summary>
		/// The constructor for this class.
		/// This constructor is internal for library use, and cannot
		/// be instantiated by an API application.
		/// </summary>
		/// <param name="inputmode">The current input mode</param>
		/// <param name="returnStatus">The current return status</param>
		/// <param name="value">The current computed value</param>
		internal GetInputEventArgs( InputModes inputmode, PromptStatus returnStatus, Object value )
		{
			m_inputmode =  inputmode;
			m_value = value;
			m_returnStatus = returnStatus;
		}

		/// <summary>
		/// The protected constructor for this class.
		/// </summary>
			protected GetInputEventArgs()
		{
		}

		/// <summary>
		/// Gets the mode the command line is currently in.
		/// </summary>
		public InputModes Mode 
		{
			get
			{
				return m_inputmode;
			}
		}

		/// <summary>
		/// Gets the current computed value.
		/// </summary>
		public Object Value
		{
			get
			{
				return m_value;
			}
		}

		/// <summary>
		/// Gets the current input prompt status.
		/// </summary>
		public PromptStatus ReturnStatus
		{
			get
			{
				return m_returnStatus;
			}
		}
	}
}
