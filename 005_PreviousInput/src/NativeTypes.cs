// The native types of the module's native half (not in the repo), as the compiler emits them into a mixed assembly: opaque
// value types that the declarations and callbacks of Module1.cs take pointers to.
internal struct AcApDocument { }
internal struct AcPiApplication { }
internal struct AcPiDocument { }
internal struct AcPiMonitor { }
internal struct AcPiValue { }
internal struct AcPiValues { }
internal struct AcPiCmdStack { }
internal struct AcPiCmdStackItem { }
internal struct AcPiSelectionEvent { }
internal struct AcPiSelectionGraphicEvent { }
internal struct AcPiSelectionGroupEvent { }
internal struct AcPiSelectionEntselEvent { }
internal struct AcString { }
internal struct AcCmColor { }
internal struct AcGePoint3d { }
internal struct AcRxClass { }
internal struct AcRxDictionary { }
internal struct HINSTANCE__ { }
internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
internal struct StringToWchar { }
internal struct MessageHolder { }
internal struct u { }
internal struct GcRoot { }
internal enum __enative_startup_state { __uninitialized }

/// <summary>The reactor that joins a CommandLineMonitor to the host's monitor: 16 bytes of native memory holding, at offset 4,
/// the handle of its monitor and, at offset 8, the flags of the events its monitor has handlers for.</summary>
internal struct AcPiMonitorReactorImpl
{
	internal enum ReactorFlags
	{
		kFireCommandWillStart = 0x1,
		kFireCommandEnded = 0x2,
		kFireUnknownCommand = 0x4,
		kFireSelectWillStart = 0x8,
		kFireSelectEnded = 0x10,
		kFireGetDistanceWillStart = 0x20,
		kFireGetDistanceEnded = 0x40,
		kFireGetAngleWillStart = 0x80,
		kFireGetAngleEnded = 0x100,
		kFireBeginSSGetCustomKeywordCallback = 0x200,
		kFireEndSSGetCustomKeywordCallback = 0x400,
		kFireSelectOperation = 0x800,
		kFirePickfirstWillStart = 0x1000,
		kFirePickfirstEnded = 0x2000,
		kFireGetInput = 0x4000,
	}
}

internal struct AcDef { internal enum mode { } }
internal struct AcEdSSGet { internal enum AcEdSSGetModes { } }

namespace Acad { internal enum PromptStatus { } }

namespace ATL
{
	internal struct AtlString { }
	internal struct v { }
}

namespace std
{
	internal struct exception { }
	internal struct @string { }
	internal struct i { }
	internal struct k { }
	internal struct l { }
	internal struct aa { }
	internal struct ah { }
	internal struct al { }
	internal struct z { internal struct _Node { } }
	internal struct aj { internal struct _Node { } }
	internal struct ak { internal struct _Node { } }
}

namespace RuntimeStartup
{
	internal struct bn { }
	internal struct LanguageSupport { }
	internal struct Progress { internal enum State { _NotStarted } }
	internal static class ThisModule { }
}
