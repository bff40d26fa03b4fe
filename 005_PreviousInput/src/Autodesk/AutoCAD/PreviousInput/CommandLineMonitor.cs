/*
 * Exposes the command-line input state of one native document to .NET code, as read-only
 * properties and as events. Every property asks Module1.GetInputState for the state block of
 * m_pDoc and reads a string, integer, byte or double at a fixed byte offset in it, falling back to
 * an empty or zero value when that call returns zero. Each event keeps its own delegate field.
 * Adding the first handler calls reactorAddRef with that event's flag, which builds one native
 * reactor for the monitor on first use, and removing the last handler calls reactorRelease with
 * the same flag. The internal Fire methods pass arguments to whatever handlers are stored at that
 * moment.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.PreviousInput
{
	#region Delegates
		// Delegates defined for Monitor
		#region InputStringEventHandler
		public delegate void InputStringEventHandler(object sender, InputStringEventArgs e);
		#endregion
		#region GetInputEventHandler
		/// <summary>
		/// Handler shape for the SelectEnded and GetInput events, whose arguments carry an input
		/// mode, a prompt status and a boxed value.
		/// </summary>
		public delegate void GetInputEventHandler(object sender, GetInputEventArgs e);
		#endregion
		#region SelectOperationEventHandler
		/// <summary>
		/// Handler for the SelectOperation event, whose arguments describe one selection step: the
		/// selection mode, whether items are being added, the picked points and a group name.
		/// </summary>
		public delegate void SelectOperationEventHandler(object sender, SelectOperationEventArgs e);
		#endregion
	#endregion

	public partial class CommandLineMonitor
	{

		#region Member Variables

		/// <summary>
		/// Native document pointer fixed at construction. Every property hands it to Module1.GetInputState on
		/// each read, so nothing is cached between reads.
		/// </summary>
		private IntPtr m_pDoc;

		/// <summary>
		/// Native reactor handle. It is zero until the first reactorAddRef call, and reactorAddRef
		/// builds a reactor only while it is still zero, so one reactor per monitor serves every
		/// event flag.
		/// </summary>
		private IntPtr m_reactorImpl;

		/// <summary>
		/// Each of these fields holds the multicast list for one event. A null field means no
		/// handler is subscribed, which is the test that both the add accessors and the Fire
		/// methods rely on.
		/// </summary>
		private InputStringEventHandler m_pCommandWillStartEvent;
		private InputStringEventHandler m_pCommandEndedEvent;
		private InputStringEventHandler m_pUnknownCommandEvent;
		private InputStringEventHandler m_pBeginSSGetCustomKeywordCallbackEvent;
		private InputStringEventHandler m_pEndSSGetCustomKeywordCallbackEvent;
		private SelectEventHandler m_pSelectWillStartEvent;
		private GetInputEventHandler m_pSelectEndedEvent;
		private SelectOperationEventHandler m_pSelectOperationEvent;
		private SelectEventHandler m_pPickfirstWillStartEvent;
		private SelectEventHandler m_pPickfirstEndedEvent;

		private GetDistanceEventHandler m_pGetDistanceWillStartEvent;
		private GetDistanceEventHandler m_pGetDistanceEndedEvent;
		private GetAngleEventHandler m_pGetAngleWillStartEvent;
		private GetAngleEventHandler m_pGetAngleEndedEvent;
		private GetInputEventHandler m_pGetInputEvent;

		#endregion

		#region Internal Methods

   
        /// <summary>
        /// Returns the document pointer given at construction; nothing in the class reassigns it.
        /// </summary>
        internal IntPtr documentPtr()
        {
			return m_pDoc;
        }

        /// <summary>
        /// Internal, so only code in this assembly creates monitors. No reactor exists yet, but the
        /// properties already work because they need only m_pDoc.
        /// </summary>
        internal CommandLineMonitor( IntPtr pDoc  )
        {
			m_reactorImpl = (IntPtr)0;
			m_pDoc = pDoc;
		}

		/// <summary>
		/// Enables one reactor flag, creating the native reactor first if this monitor has none.
		/// The event add accessors call it only for their first subscriber, so a flag is added each
		/// time an event goes from no handlers to one handler.
		/// </summary>
		internal unsafe void reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags flag )
		{
			if ( m_reactorImpl == (IntPtr)0 )
			{
				// Allocates 16 bytes of native memory through Module1.@new.
				// Module1.ConstructReactor then builds the reactor in that memory and receives
				// this monitor as an argument.
				IntPtr pMem = (IntPtr)Module1.@new(16u);
				IntPtr pReactor;
				bool constructed = false;
				try
				{
					// When the allocation returns zero, no construction is attempted and pReactor
					// is zero.
					if ( pMem != (IntPtr)0 )
					{
						pReactor = Module1.ConstructReactor(pMem,this);
					}
					else
					{
						pReactor = (IntPtr)0;
					}
					// Set only after Module1.ConstructReactor returns. If it throws, the finally block frees
					// pMem, and m_reactorImpl keeps its zero value.
					constructed = true;
				}
				finally
				{
					if ( !constructed )
					{
						Module1.delete((void*)pMem);
					}
				}
				// Assigned only after the try block completes, so after a throw the next
				// reactorAddRef call starts construction again.
				m_reactorImpl = pReactor;
			}

			// Runs on every call, whether the reactor was just built or already existed.
			Module1.AddReactorFlag(m_reactorImpl,flag);
		}

		/// <summary>
		/// Like the other Fire methods, this does nothing when no handler is stored. Otherwise it
		/// passes the caller's arguments unchanged to each handler in subscription order, and a
		/// handler that throws stops the later ones from running.
		/// </summary>
		internal virtual void FireCommandWillStart(InputStringEventArgs e)
		{
			if (m_pCommandWillStartEvent != null)
				m_pCommandWillStartEvent(this,e);
		}

		internal virtual void FireCommandEnded(InputStringEventArgs e)
		{
			if (m_pCommandEndedEvent != null)
				m_pCommandEndedEvent(this,e);
		}

		internal virtual void FireUnknownCommand(InputStringEventArgs e)
		{
			if (m_pUnknownCommandEvent != null)
				m_pUnknownCommandEvent(this,e);
		}

		internal virtual void FireSelectWillStart()
		{
			// A fresh empty EventArgs is built on each call, even when no handler is stored.
			System.EventArgs e = new EventArgs();
			if (m_pSelectWillStartEvent != null)
				m_pSelectWillStartEvent(this,e);
		}

		/// <summary>
		/// SelectEnded receives arguments built by the caller, unlike the distance and angle
		/// events, which build their own here.
		/// </summary>
		internal virtual void FireSelectEnded( GetInputEventArgs ea )
		{
			if (m_pSelectEndedEvent != null)
				m_pSelectEndedEvent(this, ea);
		}

		internal virtual void FireGetDistanceWillStart()
		{
			// The status is always OK and the value is a boxed 0.0. Start handlers therefore get
			// the same argument shape that FireGetDistanceEnded produces, and must not read Value
			// as an entered distance.
			GetInputEventArgs e = new GetInputEventArgs(InputModes.Distance, PromptStatus.OK, 0.0);
			if (m_pGetDistanceWillStartEvent != null)
				m_pGetDistanceWillStartEvent(this,e);
		}

		internal virtual void FireGetDistanceEnded( double val )
		{
			// The double is boxed into the Object value, so handlers unbox it with a cast to
			// double. For val 2.5, Value holds a boxed 2.5 and Mode is Distance.
			GetInputEventArgs e = new GetInputEventArgs(InputModes.Distance,PromptStatus.OK,val);
			if (m_pGetDistanceEndedEvent != null)
				m_pGetDistanceEndedEvent(this,e);
		}

		internal virtual void FireGetAngleWillStart()
		{
			GetInputEventArgs e = new GetInputEventArgs(InputModes.Angle, PromptStatus.OK, 0.0);
			if (m_pGetAngleWillStartEvent != null)
				m_pGetAngleWillStartEvent(this,e);
		}

		internal virtual void FireGetAngleEnded( double val )
		{
			// Same as the distance case but with mode Angle; val is passed through as given, with
			// no conversion.
			GetInputEventArgs e = new GetInputEventArgs(InputModes.Angle,PromptStatus.OK,val);
			if (m_pGetAngleEndedEvent != null)
				m_pGetAngleEndedEvent(this,e);
		}

		internal virtual void FireSelectOperation( SelectOperationEventArgs e  )
		{
			if (m_pSelectOperationEvent != null) 
				m_pSelectOperationEvent(this, e);
		}

		internal virtual void FireBeginSSGetCustomKeywordCallback(InputStringEventArgs e  )
		{
			if ( m_pBeginSSGetCustomKeywordCallbackEvent != null )
				m_pBeginSSGetCustomKeywordCallbackEvent( this, e );
		}

		internal virtual void FireEndSSGetCustomKeywordCallback( InputStringEventArgs e )
		{
			if (m_pEndSSGetCustomKeywordCallbackEvent != null)
				m_pEndSSGetCustomKeywordCallbackEvent( this, e );
		}

		internal virtual void FirePickfirstWillStart()
		{
			System.EventArgs e = new EventArgs();
			if (m_pPickfirstWillStartEvent != null)
				m_pPickfirstWillStartEvent(this,e);
		}

		/// <summary>
		/// Builds its own empty EventArgs like FirePickfirstWillStart, so callers pass nothing in.
		/// </summary>
		internal virtual void FirePickfirstEnded()
		{
			System.EventArgs e = new EventArgs();
			if (m_pPickfirstEndedEvent != null)
				m_pPickfirstEndedEvent(this,e);
		}

		/// <summary>
		/// Unlike the distance and angle Fire methods, this forwards caller-built arguments, so
		/// mode, status and value are whatever the caller set.
		/// </summary>
		internal virtual void FireGetInput( GetInputEventArgs e  )
		{
			if (m_pGetInputEvent != null) 
				m_pGetInputEvent(this, e);
		}

		#endregion
		
        #region Properties
        
		/// <summary>
		/// Gets the current running command name.
		/// </summary>
		public string CurrentCommandName
		{
			// Each get re-reads the state block, so two reads can differ if the command line moves
			// on between them.
			get
			{
				// A zero result means there is no state block for this document. Every property
				// returns its empty or zero value in that case.
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if (pic != (IntPtr)0)
				{
					// The command name is a UTF-16 string at the very start of the block, read up
					// to its first NUL character.
					return Marshal.PtrToStringUni(pic);
				}
				return "";
			}
		}

		/// <summary>
		/// Gets the current command prompt.
		/// </summary>
		public string CurrentPrompt
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// The other string properties follow this same pattern: PtrToStringUni at a
					// fixed offset, read until a NUL character. The offsets are in bytes, since
					// adding an int to an IntPtr adds bytes.
					return Marshal.PtrToStringUni( pic + 2056 );
				}
				return "";
			}
		}

		/// <summary>
		/// Gets the current input mode.
		/// </summary>
		public InputModes CurrentMode
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// The 32-bit integer is cast straight to InputModes with no range check, so a
					// value with no named member still comes through as a number.
					return (InputModes)Marshal.ReadInt32( pic + 2052 );
				}
				return InputModes.None;
			}
		}

		/// <summary>
		/// Gets the modes allowed for the current prompt.
		/// </summary>
		public InputModes CurrentModes
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// This reads a different offset from CurrentMode, so the two properties can
					// hold different values at the same time.
					return (InputModes)Marshal.ReadInt32( pic + 10336 );
				}
				return InputModes.None;
			}
		}

		/// <summary>
		/// Gets the initget control flags for the current prompt.
		/// If initget has not been called for the current prompt, these
		/// flags are zero.
		/// </summary>
		public int CurrentInitgetFlags
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// Zero both when initget was not called and when GetInputState returns zero, so callers
					// cannot tell those two cases apart.
					return Marshal.ReadInt32( pic + 4104 );
				}
				return 0;
			}
		}

		/// <summary>
		/// Identifies whether the current point passed into a ads_getpoint or
		/// ads_getcorner.
		/// </summary>
		public bool CurrentPointInFlag
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// Any non-zero byte counts as true, not only 1.
					return Marshal.ReadByte( pic + 4136 ) != 0;
				}
				return false;
			}
		}

		/// <summary>
		/// Identifies the current keyword set for the current prompt.
		/// </summary>
		public string CurrentKeywordsIn
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					return Marshal.PtrToStringUni( pic + 4138 );
				}
				return "";
			}
		}

		/// <summary>
		/// Identifies the string portion of the current custom selection
		/// set control characters.
		/// </summary>
		public string CurrentSSControlsIn
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					return Marshal.PtrToStringUni( pic + 6186 );
				}
				return "";
			}
		}

		/// <summary>
		/// Gets the current output string value.
		/// </summary>
		public string CurrentStringOut
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					return Marshal.PtrToStringUni( pic + 8234 );
				}
				return "";
			}
		}

		/// <summary>
		/// Gets the current output integer value.
		/// </summary>
		public int CurrentIntOut
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// A plain 32-bit read. With no state block it returns 0, the same as a real
					// output of 0.
					return Marshal.ReadInt32( pic + 10284 );
				}
				return 0;
			}
		}

		/// <summary>
		/// Gets the current output double value.
		/// </summary>
		public double CurrentDoubleOut
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// Reads the eight bytes as one Int64 and reinterprets the bits as an IEEE 754
					// double, with no numeric conversion. For example, bits 0x3FF0000000000000
					// give 1.0.
					return BitConverter.Int64BitsToDouble( Marshal.ReadInt64( pic + 10288 ) );
				}
				return 0;
			}
		}

		/// <summary>
		/// Identifies whether the output array value allows for 2d or 3d points.
		/// </summary>
		public bool CurrentPointOutFlag
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// Both point flag properties read the same 16-bit value at this offset and
					// test different bits. A value of 12 sets both 8 and 4, so this property and
					// CurrentPointOut2dFlag both return true; a value of 4 makes only the 2d flag
					// true.
					return ( Marshal.ReadInt16( pic + 10378 ) & 8 ) == 8;
				}
				return false;
			}
		}

		/// <summary>
		/// Identifies whether the output array value allows for 2d or 3d points.
		/// </summary>
		public bool CurrentPointOut2dFlag
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					return (Marshal.ReadInt16( pic + 10378 ) & 4) == 4;
				}
				return false;
			}
		}

		/// <summary>
		/// Identifies the nesting depth of the current command.
		/// </summary>
		public int CurrentNestingCount
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					return Marshal.ReadInt32( pic + 10340 );
				}
				return 0;
			}
		}

		/// <summary>
		/// Identifies the number of objects in the current selection set.
		/// </summary>
		public int CurrentSSGetCount
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					return Marshal.ReadInt32( pic + 10348 );
				}
				return 0;
			}
		}

		/// <summary>
		/// Identifies the length of the last selection-set notified of by the 'SelectEnded' event.
		/// </summary>
		public int LastNotifiedSSGetCount
		{
			get
			{
				// Unlike the other properties, this one does not pass m_pDoc and does not use
				// GetInputState, so it can return a count even when those properties return their
				// defaults.
				return Module1.acedGetLastNotifiedSSLength();
			}
		}

		/// <summary>
		/// Identifies the keyword list for this selection set.
		/// </summary>
		public System.Collections.ArrayList CurrentSSGetKeywordsUsed
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				// A new list is built on every read, so callers may change it without affecting
				// later reads. It stays empty when there is no state block.
				System.Collections.ArrayList usedkwds = new System.Collections.ArrayList();
				if ( pic != (IntPtr)0 )
				{
					uint i = 0;
					// On each pass the loop reads a start address at ptr+4 and an end address at
					// ptr+8, and treats the entries between them as four bytes wide.
					IntPtr ptr = pic + 10352;
					while (true)
					{
						int first = Marshal.ReadInt32( ptr + 4 );
						// A zero start address ends the loop at once, giving an empty list.
						if (first == 0)
						{
							break;
						}
						// The entry count is the byte distance between the two addresses divided
						// by four. For a start of 0x1000 and an end of 0x100C the difference is
						// 12, giving 3 entries at 0x1000, 0x1004 and 0x1008, and the loop stops
						// when i reaches 3.
						uint count = (uint)( ( Marshal.ReadInt32( ptr + 8 ) - first ) >> 2 );
						if (i >= count)
						{
							break;
						}
						// Each entry goes through Module1.GetKeywordChars before being read as a UTF-16 string.
						IntPtr pkwd = (IntPtr)( first + (int)( i * 4 ) );
						usedkwds.Add(Marshal.PtrToStringUni(Module1.GetKeywordChars(pkwd)));
						i = i + 1;
					}
				}
				return usedkwds;
			}
		}

		/// <summary>
		/// Identifies whether the current selection set was entered by the user.
		/// </summary>
		public bool CurrentSSGetIsManual
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				// The && short-circuits, so the byte is read only when the block exists; otherwise
				// the result is false.
				if ( pic != (IntPtr)0 && Marshal.ReadByte( pic + 10369 ) != 0 )
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Identifies whether the current selection set exclusively used the 
		/// default pickfirst selection set.
		/// </summary>
		public bool CurrentSSGetConsumedPickfirst
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 && Marshal.ReadByte( pic + 10376 ) != 0 )
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Identifies whether any input control flags are in use.
		/// </summary>
		public InputControlFlags CurrentInputControlFlags
		{
			get
			{
				IntPtr pic = Module1.GetInputState(m_pDoc);
				if ( pic != (IntPtr)0 )
				{
					// Cast without a check, like CurrentMode. With no state block the result is
					// udNONE.
					return (InputControlFlags)Marshal.ReadInt32( pic + 4108 );
				}
				return InputControlFlags.udNONE;
			}
		}

		#endregion

		#region Event Handlers

		#region CommandWillStart
		/// <summary>
		/// CommandWillStart event.
		/// </summary>

		public event InputStringEventHandler CommandWillStart
		{
			// The flag is added before the handler is combined, while the field is still null, so
			// reactorAddRef runs only for the first subscriber. Every event below follows this
			// pattern with its own flag and field.
			add
			{
				if (m_pCommandWillStartEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFireCommandWillStart );
				}
				// Adding the same handler twice keeps two entries in the list. Both run on each
				// fire, and two removals are needed before the field becomes null.
				m_pCommandWillStartEvent = (InputStringEventHandler)Delegate.Combine(m_pCommandWillStartEvent,value);
			}
			remove
			{
				// Delegate.Remove drops the last occurrence of the handler. reactorRelease runs
				// only once the list is empty, mirroring the add accessor.
				m_pCommandWillStartEvent = (InputStringEventHandler)Delegate.Remove(m_pCommandWillStartEvent,value);
				if (m_pCommandWillStartEvent == null)
				{
					reactorRelease( AcPiMonitorReactorImpl.ReactorFlags.kFireCommandWillStart );
				}
			}
		}
		#endregion

		#region CommandEnded

		/// <summary>
		/// CommandEnded event.
		/// </summary>
		public event InputStringEventHandler CommandEnded
		{
			add
			{
				if (m_pCommandEndedEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFireCommandEnded );
				}
				m_pCommandEndedEvent = (InputStringEventHandler)Delegate.Combine(m_pCommandEndedEvent,value);
			}
			remove
			{
				m_pCommandEndedEvent = (InputStringEventHandler)Delegate.Remove(m_pCommandEndedEvent,value);
				if (m_pCommandEndedEvent == null)
				{
					reactorRelease( AcPiMonitorReactorImpl.ReactorFlags.kFireCommandEnded );
				}
			}
		}
		#endregion

		#region UnknownCmd

		/// <summary>
		/// UnknownCmd event.
		/// </summary>
		public event InputStringEventHandler UnknownCmd
		{
			add
			{
				if (m_pUnknownCommandEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFireUnknownCommand );
				}
				m_pUnknownCommandEvent = (InputStringEventHandler)Delegate.Combine(m_pUnknownCommandEvent,value);
			}
			remove
			{
				m_pUnknownCommandEvent = (InputStringEventHandler)Delegate.Remove(m_pUnknownCommandEvent,value);
				if (m_pUnknownCommandEvent == null)
				{
					reactorRelease( AcPiMonitorReactorImpl.ReactorFlags.kFireUnknownCommand );
				}
			}
		}
		#endregion

		#region SelectWillStart

		/// <summary>
		/// SelectWillStart event.
		/// </summary>
		public event SelectEventHandler SelectWillStart
		{
			add
			{
				if (m_pSelectWillStartEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFireSelectWillStart );
				}
				m_pSelectWillStartEvent = (SelectEventHandler)Delegate.Combine(m_pSelectWillStartEvent,value);
			}
			remove
			{
				m_pSelectWillStartEvent = (SelectEventHandler)Delegate.Remove(m_pSelectWillStartEvent,value);
				if (m_pSelectWillStartEvent == null)
				{
					reactorRelease( AcPiMonitorReactorImpl.ReactorFlags.kFireSelectWillStart );
				}
			}
		}
		#endregion

		#region SelectEnded

		/// <summary>
		/// SelectEnded event.
		/// </summary>
		public event GetInputEventHandler SelectEnded
		{
			// SelectEnded uses its own flag, so subscribing here does not enable SelectWillStart
			// notifications, and the reverse also holds.
			add
			{
				if (m_pSelectEndedEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFireSelectEnded );
				}
				m_pSelectEndedEvent = (GetInputEventHandler)Delegate.Combine(m_pSelectEndedEvent,value);
			}
			remove
			{
				m_pSelectEndedEvent = (GetInputEventHandler)Delegate.Remove(m_pSelectEndedEvent,value);
				if (m_pSelectEndedEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireSelectEnded );
				}
			}
		}
		#endregion

		#region GetDistanceWillStart

		/// <summary>
		/// GetDistanceWillStart event.
		/// </summary>
		public event GetDistanceEventHandler GetDistanceWillStart
		{
			// GetDistanceWillStart and GetDistanceEnded keep separate fields and flags, so each
			// must be subscribed on its own to receive its notifications.
			add
			{
				if (m_pGetDistanceWillStartEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFireGetDistanceWillStart );
				}
				m_pGetDistanceWillStartEvent = (GetDistanceEventHandler)Delegate.Combine(m_pGetDistanceWillStartEvent,value);
			}
			remove
			{
				m_pGetDistanceWillStartEvent = (GetDistanceEventHandler)Delegate.Remove(m_pGetDistanceWillStartEvent,value);
				if (m_pGetDistanceWillStartEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireGetDistanceWillStart);
				}
			}
		}
		#endregion

		#region GetDistanceEnded

		/// <summary>
		/// GetDistanceEnded event.
		/// </summary>
		public event GetDistanceEventHandler GetDistanceEnded
		{
			add
			{
				if (m_pGetDistanceEndedEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireGetDistanceEnded);
				}
				m_pGetDistanceEndedEvent = (GetDistanceEventHandler)Delegate.Combine(m_pGetDistanceEndedEvent,value);
			}
			remove
			{
				m_pGetDistanceEndedEvent = (GetDistanceEventHandler)Delegate.Remove(m_pGetDistanceEndedEvent,value);
				if (m_pGetDistanceEndedEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireGetDistanceEnded);
				}
			}
		}
		#endregion

		#region GetAngleWillStart

		/// <summary>
		/// GetAngleWillStart event.
		/// </summary>
		public event GetAngleEventHandler GetAngleWillStart
		{
			add
			{
				if (m_pGetAngleWillStartEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireGetAngleWillStart);
				}
				m_pGetAngleWillStartEvent = (GetAngleEventHandler)Delegate.Combine(m_pGetAngleWillStartEvent,value);
			}
			remove
			{
				m_pGetAngleWillStartEvent = (GetAngleEventHandler)Delegate.Remove(m_pGetAngleWillStartEvent,value);
				if (m_pGetAngleWillStartEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireGetAngleWillStart);
				}
			}
		}
		#endregion

		#region GetAngleEnded

		/// <summary>
		/// GetAngleEnded event.
		/// </summary>
		public event GetAngleEventHandler GetAngleEnded
		{
			add
			{
				if (m_pGetAngleEndedEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireGetAngleEnded);
				}
				m_pGetAngleEndedEvent = (GetAngleEventHandler)Delegate.Combine(m_pGetAngleEndedEvent,value);
			}
			remove
			{
				m_pGetAngleEndedEvent = (GetAngleEventHandler)Delegate.Remove(m_pGetAngleEndedEvent,value);
				if (m_pGetAngleEndedEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireGetAngleEnded);
				}
			}
		}
		#endregion

		#region BeginSSGetCustomKeywordCallback

		/// <summary>
		/// BeginSSGetCustomKeywordCallback event.
		/// </summary>
		public event InputStringEventHandler BeginSSGetCustomKeywordCallback
		{
			add
			{
				if (m_pBeginSSGetCustomKeywordCallbackEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireBeginSSGetCustomKeywordCallback);
				}
				m_pBeginSSGetCustomKeywordCallbackEvent = (InputStringEventHandler)Delegate.Combine(m_pBeginSSGetCustomKeywordCallbackEvent,value);
			}
			remove
			{
				m_pBeginSSGetCustomKeywordCallbackEvent = (InputStringEventHandler)Delegate.Remove(m_pBeginSSGetCustomKeywordCallbackEvent,value);
				if (m_pBeginSSGetCustomKeywordCallbackEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireBeginSSGetCustomKeywordCallback);
				}
			}
		}
		#endregion

		#region EndSSGetCustomKeywordCallback

		/// <summary>
		/// EndSSGetCustomKeywordCallback event.
		/// </summary>
		public event InputStringEventHandler EndSSGetCustomKeywordCallback
		{
			add
			{
				if (m_pEndSSGetCustomKeywordCallbackEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireEndSSGetCustomKeywordCallback);
				}
				m_pEndSSGetCustomKeywordCallbackEvent = (InputStringEventHandler)Delegate.Combine(m_pEndSSGetCustomKeywordCallbackEvent,value);
			}
			remove
			{
				m_pEndSSGetCustomKeywordCallbackEvent = (InputStringEventHandler)Delegate.Remove(m_pEndSSGetCustomKeywordCallbackEvent,value);
				if (m_pEndSSGetCustomKeywordCallbackEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireEndSSGetCustomKeywordCallback);
				}
			}
		}
		#endregion

		#region SelectOperation

		/// <summary>
		/// SelectOperation event.
		/// </summary>
		public event SelectOperationEventHandler SelectOperation
		{
			// The add accessor calls reactorAddRef only while the field is null, so later handlers
			// join the existing list without adding the flag again.
			add
			{
				if (m_pSelectOperationEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireSelectOperation);
				}
				m_pSelectOperationEvent = (SelectOperationEventHandler)Delegate.Combine(m_pSelectOperationEvent,value);
			}
			remove
			{
				m_pSelectOperationEvent = (SelectOperationEventHandler)Delegate.Remove(m_pSelectOperationEvent,value);
				if (m_pSelectOperationEvent == null)
				{
					reactorRelease( AcPiMonitorReactorImpl.ReactorFlags.kFireSelectOperation );
				}
			}
		}
		#endregion

		#region PickfirstWillStart

		/// <summary>
		/// PickfirstWillStart event.
		/// </summary>
		public event SelectEventHandler PickfirstWillStart
		{
			add
			{
				if (m_pPickfirstWillStartEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFirePickfirstWillStart);
				}
				m_pPickfirstWillStartEvent = (SelectEventHandler)Delegate.Combine(m_pPickfirstWillStartEvent,value);
			}
			remove
			{
				m_pPickfirstWillStartEvent = (SelectEventHandler)Delegate.Remove(m_pPickfirstWillStartEvent,value);
				if (m_pPickfirstWillStartEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFirePickfirstWillStart);
				}
			}
		}
		#endregion

		#region PickfirstEnded

		/// <summary>
		/// PickfirstEnded event.
		/// </summary>
		public event SelectEventHandler PickfirstEnded
		{
			add
			{
				if (m_pPickfirstEndedEvent == null)
				{
					reactorAddRef( AcPiMonitorReactorImpl.ReactorFlags.kFirePickfirstEnded );
				}
				m_pPickfirstEndedEvent = (SelectEventHandler)Delegate.Combine(m_pPickfirstEndedEvent,value);
			}
			remove
			{
				m_pPickfirstEndedEvent = (SelectEventHandler)Delegate.Remove(m_pPickfirstEndedEvent,value);
				if (m_pPickfirstEndedEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFirePickfirstEnded);
				}
			}
		}
		#endregion

		#region GetInput

		/// <summary>
		/// GetInput event.
		/// </summary>
		public event GetInputEventHandler GetInput
		{
			// The same first-subscriber and last-subscriber rule holds here: the first GetInput
			// handler enables kFireGetInput, and removing the final handler releases it.
			add
			{
				if (m_pGetInputEvent == null)
				{
					reactorAddRef(AcPiMonitorReactorImpl.ReactorFlags.kFireGetInput);
				}
				m_pGetInputEvent = (GetInputEventHandler)Delegate.Combine(m_pGetInputEvent,value);
			}
			remove
			{
				m_pGetInputEvent = (GetInputEventHandler)Delegate.Remove(m_pGetInputEvent,value);
				if (m_pGetInputEvent == null)
				{
					reactorRelease(AcPiMonitorReactorImpl.ReactorFlags.kFireGetInput);
				}
			}
		}
		#endregion

		#endregion

	} // class CommandLineMonitor
} // namespace Autodesk.AutoCAD.PreviousInput
