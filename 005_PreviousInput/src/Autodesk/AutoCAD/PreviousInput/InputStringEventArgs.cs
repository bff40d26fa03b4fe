using System;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.PreviousInput
{
	/// <summary>
	/// Sealed payload carrying one string for the command and custom keyword callback events. Value
	/// is stored as given, so it can be null.
	/// </summary>
	public sealed class InputStringEventArgs : System.EventArgs
	{
		private string m_value;

		/// <summary>
		/// The constructor for this class.
		/// This constructor is internal for library use, and cannot
		/// be instantiated by an API application.
		/// </summary>
		/// <param name="inputmode">The current input mode</param>
		/// <param name="value">The current value returned</param>
		internal InputStringEventArgs( InputModes inputmode, string value )
		{
			m_value =  value;
		}

		/// <summary>
		/// The default constructor for this class is private.
		/// </summary>
		private InputStringEventArgs()
		{
		}

		/// <summary>
		/// Gets the current value returned.
		/// </summary>
		public string Value 
		{
			get
			{
				return m_value;
			}
		}
	}
}
