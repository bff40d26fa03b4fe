// The part of the native half (not in the repo) that joins a CommandLineMonitor to the host's monitor service: the reactor
// and its flags, the document's input state, and the bridge of the selection events; then the names of the compiler's
// runtime start-up that Module1.cs uses, in their plainest form (the start-up does not run in the stand-in).
using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.PreviousInput;
using HostStandIn;

internal partial class Module1
{
	/// <summary>
	/// Builds the reactor in pMem: the handle of its monitor at offset 4, where the callbacks read it, no flags yet at offset 8;
	/// and joins it to the host's monitor service for the monitor's document.
	/// </summary>
	internal unsafe static IntPtr ConstructReactor(IntPtr pMem, CommandLineMonitor monitor)
	{
		*(int*)(pMem + 4) = (int)GCHandle.ToIntPtr(GCHandle.Alloc(monitor));
		*(int*)(pMem + 8) = 0;
		MonitorService.AddReactor(new Reactor(monitor.documentPtr(), pMem));
		return pMem;
	}

	/// <summary>Registers one event's flag with the reactor, so the reactor passes that event on.</summary>
	internal unsafe static void AddReactorFlag(IntPtr reactor, AcPiMonitorReactorImpl.ReactorFlags flag)
	{
		*(int*)(reactor + 8) |= (int)flag;
	}

	/// <summary>The document's input state, which the host's monitor service keeps.</summary>
	internal static IntPtr GetInputState(IntPtr pDoc)
	{
		return MonitorService.InputState(pDoc);
	}

	/// <summary>The characters of one used keyword: each entry holds their 32-bit address.</summary>
	internal static IntPtr GetKeywordChars(IntPtr pEntry)
	{
		return (IntPtr)Marshal.ReadInt32(pEntry);
	}

	internal unsafe static void OnSelectEnded(AcPiMonitorReactorImpl* reactor, Acad.PromptStatus returnStatus, int count)
	{
		GetInputEventArgs args = new GetInputEventArgs(InputModes.SSGet, (PromptStatus)returnStatus, count);
		GCHandle handle = (GCHandle)new IntPtr(*(int*)((nint)reactor + 4));
		((CommandLineMonitor)handle.Target).FireSelectEnded(args);
	}

	internal unsafe static void OnSelectOperation(AcPiMonitorReactorImpl* reactor, AcEdSSGet.AcEdSSGetModes mode, bool isCancel)
	{
		SelectOperationEventArgs args = new SelectOperationEventArgs((SelectionMode)mode, true, false, isCancel, false, 0, null, null);
		GCHandle handle = (GCHandle)new IntPtr(*(int*)((nint)reactor + 4));
		((CommandLineMonitor)handle.Target).FireSelectOperation(args);
	}

	/// <summary>The reactor as the host's monitor service calls it: each call whose event has its flag set goes to its callback.</summary>
	private sealed unsafe class Reactor : MonitorReactor
	{
		internal Reactor(IntPtr document, IntPtr native) : base(document, native) { }

		private AcPiMonitorReactorImpl* Impl => (AcPiMonitorReactorImpl*)Native;

		private bool Has(AcPiMonitorReactorImpl.ReactorFlags flag) => (*(int*)(Native + 8) & (int)flag) != 0;

		public override void CommandWillStart(string name)
		{
			fixed (char* p = name) if (Has(AcPiMonitorReactorImpl.ReactorFlags.kFireCommandWillStart)) OnCommandWillStart(Impl, p);
		}

		public override void CommandEnded(string name)
		{
			fixed (char* p = name) if (Has(AcPiMonitorReactorImpl.ReactorFlags.kFireCommandEnded)) OnCommandEnded(Impl, p);
		}

		public override void UnknownCommand(string name)
		{
			fixed (char* p = name) if (Has(AcPiMonitorReactorImpl.ReactorFlags.kFireUnknownCommand)) OnUnknownCommand(Impl, p);
		}

		public override void PromptWillStart(int mode, string message)
		{
			if (mode == (int)InputModes.SSGet && Has(AcPiMonitorReactorImpl.ReactorFlags.kFireSelectWillStart)) OnSelectWillStart(Impl);
		}

		public override void PromptEnded(int mode, PromptStatus status, string input)
		{
			fixed (char* p = input) if (mode != (int)InputModes.SSGet && Has(AcPiMonitorReactorImpl.ReactorFlags.kFireGetInput)) OnGetInput(Impl, (AcDef.mode)mode, (Acad.PromptStatus)status, p);
		}

		public override void SelectOperation(SelectionMode mode, PromptStatus status)
		{
			if (Has(AcPiMonitorReactorImpl.ReactorFlags.kFireSelectOperation)) OnSelectOperation(Impl, (AcEdSSGet.AcEdSSGetModes)mode, status == PromptStatus.Cancel);
		}

		public override void SelectionEnded(PromptStatus status, int count)
		{
			if (Has(AcPiMonitorReactorImpl.ReactorFlags.kFireSelectEnded)) OnSelectEnded(Impl, (Acad.PromptStatus)status, count);
		}

		public override void CustomKeyword(string keyword, bool ended)
		{
			fixed (char* p = keyword)
				if (!ended && Has(AcPiMonitorReactorImpl.ReactorFlags.kFireBeginSSGetCustomKeywordCallback)) OnBeginSSGetCustomKeyword(Impl, p);
				else if (ended && Has(AcPiMonitorReactorImpl.ReactorFlags.kFireEndSSGetCustomKeywordCallback)) OnEndSSGetCustomKeyword(Impl, p);
		}

		public override void Pickfirst(bool ended)
		{
			if (!ended && Has(AcPiMonitorReactorImpl.ReactorFlags.kFirePickfirstWillStart)) OnPickfirstWillStart(Impl);
			else if (ended && Has(AcPiMonitorReactorImpl.ReactorFlags.kFirePickfirstEnded)) OnPickfirstEnded(Impl);
		}
	}

	internal static uint __native_dllmain_reason, __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
	internal static bool ge, gg, gk;
	internal static int initializedDomainCount;
	internal static uint __exit_list_size_m;
	internal unsafe static delegate*<void>* __onexitbegin_m, __onexitend_m;

	internal static bool kz() => false;
	internal static bool la() => false;
	internal static void InitializeDefaultDomainCore() { }
	internal unsafe static void lq(global::RuntimeStartup.LanguageSupport* support) { }
	internal static void RunProcessTeardown() { }
	internal static bool IsInitializationDone() => false;
	internal static void PerformInitialization() { }
	internal static void OnModuleExit() { }
	internal static void _exit_callback() { }
	internal static void _app_exit_callback() { }
	internal unsafe static int _atexit_m_appdomain(delegate*<void> function) => 0;
}
