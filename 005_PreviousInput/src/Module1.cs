/*
 * Connects managed code to a native host. It declares native entry points, many imported from the
 * hostnative library, and forwards native reactor callbacks to managed CommandLineMonitor objects.
 * It also walks and frees natively laid out tree nodes by fixed byte offsets, and runs the
 * module's load and unload sequence. The callbacks and holders share one pattern: a 32-bit
 * GCHandle value stored in a native structure is turned back into a GCHandle to reach the managed
 * object. Loading runs Initialize, which counts the domain in initializedDomainCount before
 * calling lq, while Cleanup and DomainUnload undo that count and run process teardown when it
 * reaches zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Autodesk.AutoCAD.PreviousInput;

internal partial class Module1
{
	/// <summary>
	/// The first DomainUnload call that gets past Interlocked.Exchange sets this to 1, and every
	/// later call sees 1 and skips teardown. ResetUninitialized puts it back to 0.
	/// FixedAddressValueType keeps the field at one address for the life of the domain, as with
	/// every field below.
	/// </summary>
	[FixedAddressValueType]
	internal static int isUninitialized;

	/// <summary>
	/// This state and the three other progress states below are only written here by their Reset
	/// methods, each of which sets its own field back to _NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static global::RuntimeStartup.Progress.State vtableInitState;

	[FixedAddressValueType]
	internal static bool nativeInitializedFromCctor;

	[FixedAddressValueType]
	internal static global::RuntimeStartup.Progress.State nativeInitState;

	/// <summary>
	/// DomainUnload does nothing while this is 0, so until it is set the app-exit callback and
	/// process teardown are skipped; ResetInitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int isInitialized;

	[FixedAddressValueType]
	internal static global::RuntimeStartup.Progress.State perProcessInitState;

	[FixedAddressValueType]
	internal static global::RuntimeStartup.Progress.State perAppDomainInitState;

	/// <summary>
	/// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets 32 for a
	/// 128-byte buffer, which is 4 bytes per entry, matching the 32-bit pointer slots this class
	/// reads everywhere else.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// ToGCHandle takes a pointer to this type and treats a zero first word as meaning no handle is
	/// stored.
	/// </summary>
	[FixedAddressValueType]
	internal static global::RuntimeStartup.bn moduleRoot;

	/// <summary>
	/// Holds the start of the app-domain exit list in the form returned by _encode_pointer;
	/// _initatexit_app_domain sets the end pointer equal to it, which marks the list as empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// This and the other externs carrying Unmanaged|PreserveSig name no library. They take raw
	/// native pointers and hand the native return value back without translating it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void SetReactorFlags(AcPiMonitorReactorImpl* p0, AcPiMonitorReactorImpl.ReactorFlags p1);

	/// <summary>
	/// U1 marshals the bool as a single byte, where 0 means false and any other value true, instead
	/// of the default 4-byte Win32 BOOL. The same applies to every bool marked U1 in this class.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool HasReactorFlags(AcPiMonitorReactorImpl* p0, AcPiMonitorReactorImpl.ReactorFlags p1);

	/// <summary>
	/// ThisCall passes p0 as the native this pointer, so p0 must point at an existing object of
	/// that type. This holds for every ThisCall import in this class.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static char* GetAtlStringBuffer(ATL.v* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static ATL.AtlString* CopyAtlString(ATL.AtlString* p0, ATL.AtlString* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void DestroyAtlString(ATL.AtlString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.@string* AssignStdString(std.@string* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static std.@string* AssignStdString(std.@string* p0, std.@string* p1);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void DestroyStdString(std.@string* p0);

	/// <summary>
	/// DeallocateNode and EraseSubtree free tree nodes through the one-argument delete import,
	/// which pairs with this allocation call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void* @new(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcPiMonitor* GetDocumentMonitor(AcPiDocument* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static int __CxxQueryExceptionSize();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static int __CxxDetectRethrow(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcPiApplication* acpiApplication();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static void ResetValues(AcPiValues* p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool TryGetValue(AcPiValues* p0, AcPiValue* p1, AcDef.mode p2);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// OnGetInput's color overload calls this with the managed Color's unmanaged object as p0 and
	/// the native color as p1, so p0 is the one written.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static AcCmColor* AssignColor(AcCmColor* p0, AcCmColor* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static void AfxThrowOleException(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static AcPiCmdStackItem* GetTopCommandItem(AcPiCmdStack* p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcRxClass* SelectionGraphicEventClass();

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static u* GetSelectionGraphic(AcPiSelectionGraphicEvent* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool HasSelectionGraphic(AcPiSelectionGraphicEvent* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcRxClass* GetNativeRxClass();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static int acedGetCommandNestedDepth();

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool acrxUnloadModule(char* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void ReleaseNativeObject(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public extern static int acedGetLastNotifiedSSLength();

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _invalid_parameter_noinfo();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void AfxThrowMemoryException();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static AcRxClass* SelectionEventClass();

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static bool IsSelectionActive(AcPiSelectionEvent* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static AcEdSSGet.AcEdSSGetModes GetSelectionModes(AcPiSelectionEvent* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool GetSelectionFlag(AcPiSelectionEvent* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static int GetSelectionCount(AcPiSelectionEvent* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static AcRxClass* SelectionGroupEventClass();

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcString* GetGroupName(AcPiSelectionGroupEvent* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	public extern static uint acedCommandActive();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static int __CxxRegisterExceptionObject(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static AcRxClass* GetSelectionRxClass();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public unsafe extern static AcRxClass* GetEntselRxClass();

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcGePoint3d* GetPickPoint(AcPiSelectionEntselEvent* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static char* acedGetLocalCommandName(char* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void acutDelBuffer(void** p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static uint acedGetActiveCommandFlags(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	public unsafe extern static AcString* ConstructAcString(AcString* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void DestroyAcString(AcString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static char* GetAcStringChars(AcString* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool IsAcStringEmpty(AcString* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	public unsafe extern static uint GetAcStringLength(AcString* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcString* AssignAcString(AcString* p0, char* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	public unsafe extern static AcString* InitAcString(AcString* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static int CompareAcString(AcString* p0, char* p1);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int FreeLibrary(HINSTANCE__* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe extern static bool acrxLoadModule(char* p0, [MarshalAs(UnmanagedType.U1)] bool p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static std.exception* ConstructException(std.exception* p0, std.exception* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	public unsafe extern static std.exception* ConstructException(std.exception* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void DestroyException(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void EnableMonitor(AcPiMonitor* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static AcRxDictionary* acrxSysRegistry();

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static void* _getFiberPtrId();

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	public extern static void __security_init_cookie();

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void Sleep(uint p0);

	/// <summary>
	/// Initialize calls both ThrowModuleLoadException forms with the message currently stored in
	/// the LanguageSupport block. Cleanup passes ThrowModuleUnloadException the earlier failure and
	/// the new one together.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	public extern static void ThrowModuleLoadException(string p0, Exception p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	public extern static void ThrowModuleLoadException(string p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void ThrowModuleException();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void ThrowModuleUnloadException(Exception p0, Exception p1);

	/// <summary>
	/// RegisterUnloadEvents passes DomainUnload to this call.
	/// </summary>
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void RegisterDomainUnloadHandler(EventHandler p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	public extern static void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public extern static void terminate();

	/// <summary>
	/// Both _initatexit methods store the exit-list start only in the form this call returns, never
	/// as the raw buffer address.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void* _encode_pointer(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void* _decode_pointer(void* p0);

	[DllImport("hostnative", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe extern static void* _encoded_null();

	/// <summary>
	/// Does nothing and releases nothing; only the one-argument extern delete frees memory.
	/// </summary>
	internal unsafe static void delete(void* pointer, void* place)
	{
	}

	/// <summary>
	/// Reads the GCHandle value stored as a 32-bit int at byte offset 4 of the converter, frees
	/// that handle, then writes 0 into the slot. After the zeroing, a second call builds a GCHandle
	/// from 0, which throws InvalidOperationException rather than freeing a handle value that may
	/// have been reused since.
	/// </summary>
	internal unsafe static void DestroyStringToWchar(StringToWchar* converter)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)converter + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*(int*)((nint)converter + 4) = 0;
	}

	/// <summary>
	/// Unlike the other reactor callbacks, this one checks the handle's Target first, so a monitor
	/// whose target is already null is not removed. Otherwise the same slot at reactor offset 4 is
	/// read again and its CommandLineMonitor is removed through the CommandLineMonitorServices
	/// singleton.
	/// </summary>
	internal unsafe static void OnMonitorWillBeDestroyed(AcPiMonitorReactorImpl* reactor, AcPiMonitor* pSender)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		if (handle.Target != null)
		{
			System.IntPtr monitorPtr = new System.IntPtr(*(int*)((nint)reactor + 4));
			System.Runtime.InteropServices.GCHandle monitorHandle = (System.Runtime.InteropServices.GCHandle)monitorPtr;
			CommandLineMonitor monitor = (CommandLineMonitor)monitorHandle.Target;
			global::Autodesk.AutoCAD.PreviousInput.CommandLineMonitorServices.Instance().RemoveCommandLineMonitor(monitor);
		}
	}

	/// <summary>
	/// new string(char*) copies UTF-16 characters up to the first null char, and a null cmdStr
	/// yields an empty string. The text is sent as Cmd-mode InputStringEventArgs to the monitor
	/// reached through the GCHandle at reactor offset 4. If that handle was freed, or its target is
	/// null or not a CommandLineMonitor, the cast or the call throws.
	/// </summary>
	internal unsafe static void OnCommandWillStart(AcPiMonitorReactorImpl* reactor, char* cmdStr)
	{
		string command = new string(cmdStr);
		global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs(global::Autodesk.AutoCAD.PreviousInput.InputModes.Cmd, command);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireCommandWillStart(args);
	}

	/// <summary>
	/// Builds its args exactly as OnCommandWillStart does, also tagged Cmd, so listeners can only
	/// tell start from end by which event fired.
	/// </summary>
	internal unsafe static void OnCommandEnded(AcPiMonitorReactorImpl* reactor, char* cmdStr)
	{
		string command = new string(cmdStr);
		global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs(global::Autodesk.AutoCAD.PreviousInput.InputModes.Cmd, command);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireCommandEnded(args);
	}

	/// <summary>
	/// Callbacks without a payload, like this one, only resolve the monitor from reactor offset 4
	/// and fire the matching method with no arguments.
	/// </summary>
	internal unsafe static void OnSelectWillStart(AcPiMonitorReactorImpl* reactor)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireSelectWillStart();
	}

	internal unsafe static void OnGetDistanceWillStart(AcPiMonitorReactorImpl* reactor)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetDistanceWillStart();
	}

	/// <summary>
	/// The double passes straight through to the monitor, with no unit conversion or range check
	/// here.
	/// </summary>
	internal unsafe static void OnGetDistanceEnded(AcPiMonitorReactorImpl* reactor, double val)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetDistanceEnded(val);
	}

	internal unsafe static void OnGetAngleWillStart(AcPiMonitorReactorImpl* reactor)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetAngleWillStart();
	}

	internal unsafe static void OnGetAngleEnded(AcPiMonitorReactorImpl* reactor, double val)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetAngleEnded(val);
	}

	/// <summary>
	/// Keywords are tagged SSGet, so a listener can tell them apart from command strings, which
	/// arrive tagged Cmd.
	/// </summary>
	internal unsafe static void OnBeginSSGetCustomKeyword(AcPiMonitorReactorImpl* reactor, char* pKeyword)
	{
		string keyword = new string(pKeyword);
		global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs(global::Autodesk.AutoCAD.PreviousInput.InputModes.SSGet, keyword);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireBeginSSGetCustomKeywordCallback(args);
	}

	/// <summary>
	/// Converts and tags the keyword the same way as OnBeginSSGetCustomKeyword; only the fired
	/// method differs.
	/// </summary>
	internal unsafe static void OnEndSSGetCustomKeyword(AcPiMonitorReactorImpl* reactor, char* pKeyword)
	{
		string keyword = new string(pKeyword);
		global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs(global::Autodesk.AutoCAD.PreviousInput.InputModes.SSGet, keyword);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireEndSSGetCustomKeywordCallback(args);
	}

	internal unsafe static void OnPickfirstWillStart(AcPiMonitorReactorImpl* reactor)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FirePickfirstWillStart();
	}

	internal unsafe static void OnPickfirstEnded(AcPiMonitorReactorImpl* reactor)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FirePickfirstEnded();
	}

	/// <summary>
	/// Tagged UnknownCmd rather than Cmd, so handlers can keep these strings apart from the ones
	/// sent by OnCommandWillStart and OnCommandEnded.
	/// </summary>
	internal unsafe static void OnUnknownCommand(AcPiMonitorReactorImpl* reactor, char* cmdStr)
	{
		string command = new string(cmdStr);
		global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.InputStringEventArgs(global::Autodesk.AutoCAD.PreviousInput.InputModes.UnknownCmd, command);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireUnknownCommand(args);
	}

	/// <summary>
	/// Both enum casts keep the numeric value: an AcDef.mode of n becomes the InputModes member
	/// numbered n, and the same goes for the prompt status. The paired enums must therefore share
	/// their numbering. This overload passes null as the value.
	/// </summary>
	internal unsafe static void OnGetInput(AcPiMonitorReactorImpl* reactor, AcDef.mode inputmode, Acad.PromptStatus returnStatus)
	{
		global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs((global::Autodesk.AutoCAD.PreviousInput.InputModes)inputmode, (global::Autodesk.AutoCAD.EditorInput.PromptStatus)returnStatus, null);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetInput(args);
	}

	/// <summary>
	/// The int overload hands its value to GetInputEventArgs unchanged, as the double overload
	/// below does.
	/// </summary>
	internal unsafe static void OnGetInput(AcPiMonitorReactorImpl* reactor, AcDef.mode inputmode, Acad.PromptStatus returnStatus, int value)
	{
		global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs((global::Autodesk.AutoCAD.PreviousInput.InputModes)inputmode, (global::Autodesk.AutoCAD.EditorInput.PromptStatus)returnStatus, value);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetInput(args);
	}

	internal unsafe static void OnGetInput(AcPiMonitorReactorImpl* reactor, AcDef.mode inputmode, Acad.PromptStatus returnStatus, double value)
	{
		global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs((global::Autodesk.AutoCAD.PreviousInput.InputModes)inputmode, (global::Autodesk.AutoCAD.EditorInput.PromptStatus)returnStatus, value);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetInput(args);
	}

	/// <summary>
	/// cmdStr is copied into a managed string first, so the args keep no pointer into native memory
	/// once the callback returns.
	/// </summary>
	internal unsafe static void OnGetInput(AcPiMonitorReactorImpl* reactor, AcDef.mode inputmode, Acad.PromptStatus returnStatus, char* cmdStr)
	{
		string text = new string(cmdStr);
		global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs((global::Autodesk.AutoCAD.PreviousInput.InputModes)inputmode, (global::Autodesk.AutoCAD.EditorInput.PromptStatus)returnStatus, text);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetInput(args);
	}

	/// <summary>
	/// A null native color gives a null value in the args. Otherwise a new managed Color is created
	/// and AssignColor writes the native color into that Color's own UnmanagedObject, so the args
	/// carry a managed copy rather than the caller's pointer.
	/// </summary>
	internal unsafe static void OnGetInput(AcPiMonitorReactorImpl* reactor, AcDef.mode inputmode, Acad.PromptStatus returnStatus, AcCmColor* color)
	{
		global::Autodesk.AutoCAD.Colors.Color managedColor = null;
		if (color != null)
		{
			managedColor = new global::Autodesk.AutoCAD.Colors.Color();
			System.IntPtr intPtr = ((global::Autodesk.AutoCAD.Runtime.DisposableWrapper)managedColor).UnmanagedObject;
			AssignColor((AcCmColor*)intPtr.ToPointer(), color);
		}
		global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs args = new global::Autodesk.AutoCAD.PreviousInput.GetInputEventArgs((global::Autodesk.AutoCAD.PreviousInput.InputModes)inputmode, (global::Autodesk.AutoCAD.EditorInput.PromptStatus)returnStatus, managedColor);
		System.IntPtr handlePtr = new System.IntPtr(*(int*)((nint)reactor + 4));
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		((CommandLineMonitor)handle.Target).FireGetInput(args);
	}

	/// <summary>
	/// Here the handle sits at offset 0 of the root, not at offset 4 as in reactors and converters.
	/// It is freed, then its slot is zeroed, so any later use of the zero value throws.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void DestroyGcRoot(GcRoot* root)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)root);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*(int*)root = 0;
	}

	/// <summary>
	/// Accessors for std.z nodes use 4-byte links: left at offset 0, parent at 4, right at 8, and a
	/// color byte at 16. Each returns the field's address, so callers can read it or overwrite it.
	/// </summary>
	internal unsafe static sbyte* ColorOf(std.z._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 16);
	}

	internal unsafe static std.z._Node** LeftOf(std.z._Node* _Pnode)
	{
		return (std.z._Node**)_Pnode;
	}

	internal unsafe static std.z._Node** ParentOf(std.z._Node* _Pnode)
	{
		return (std.z._Node**)((nint)_Pnode + 4);
	}

	internal unsafe static std.z._Node** RightOf(std.z._Node* _Pnode)
	{
		return (std.z._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// Reads the node pointer stored at offset 4 of the container, then returns the address 4 bytes
	/// into that node. That address is the node's parent slot, the same one ParentOf returns.
	/// </summary>
	internal unsafe static std.z._Node** RootOf(std.i* container)
	{
		return (std.z._Node**)(*(int*)((nint)container + 4) + 4);
	}

	/// <summary>
	/// The allocator and count arguments are ignored. Only the node's memory is released, and no
	/// destructor runs for its value.
	/// </summary>
	internal unsafe static void DeallocateNode(std.aa* allocator, std.z._Node* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// std.aj and std.ak nodes use the same link offsets as std.z (left 0, parent 4, right 8).
	/// Their color byte sits at 20, and EraseSubtree tests the byte at 21.
	/// </summary>
	internal unsafe static std.aj._Node** LeftOf(std.aj._Node* _Pnode)
	{
		return (std.aj._Node**)_Pnode;
	}

	internal unsafe static std.aj._Node** RightOf(std.aj._Node* _Pnode)
	{
		return (std.aj._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// Frees a subtree while recursing only into right children (offset 8) and following the left
	/// chain (offset 0) in the loop. A node whose byte at offset 21 is nonzero stops the walk and
	/// is never freed, so passing such a node as _Rootnode does nothing.
	/// </summary>
	internal unsafe static void EraseSubtree(std.k* tree, std.aj._Node* _Rootnode)
	{
		std.aj._Node* ptr = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 21) == 0)
		{
			// At the top of each pass, ptr and _Rootnode name the same node, and its left link is
			// read before delete because the node's memory is gone afterwards. Example: take root
			// R with left child L and right child X. The loop erases X's subtree, sets ptr to L,
			// destroys R's string at offset 12, deletes R, then repeats on L until a left link
			// reaches a marked node.
			do
			{
				EraseSubtree(tree, (std.aj._Node*)(*(int*)((nint)ptr + 8)));
				ptr = (std.aj._Node*)(*(int*)ptr);
				std.ah* value = (std.ah*)((nint)_Rootnode + 12);
				DestroyAtlString((ATL.AtlString*)value);
				delete((void*)_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((nint)ptr + 21) == 0);
		}
	}

	/// <summary>
	/// Follows the same rule as the other RootOf: a node pointer at tree offset 4, and the returned
	/// slot 4 bytes into that node.
	/// </summary>
	internal unsafe static std.aj._Node** RootOf(std.k* tree)
	{
		return (std.aj._Node**)(*(int*)((nint)tree + 4) + 4);
	}

	internal unsafe static std.ak._Node** LeftOf(std.ak._Node* _Pnode)
	{
		return (std.ak._Node**)_Pnode;
	}

	internal unsafe static std.ak._Node** RightOf(std.ak._Node* _Pnode)
	{
		return (std.ak._Node**)((nint)_Pnode + 8);
	}

	/// <summary>
	/// Walks the same way as the std.aj version, but these nodes have no string at offset 12 to
	/// destroy, so each node is only deleted.
	/// </summary>
	internal unsafe static void EraseSubtree(std.l* tree, std.ak._Node* _Rootnode)
	{
		std.ak._Node* ptr = _Rootnode;
		if (*(sbyte*)((nint)_Rootnode + 21) == 0)
		{
			do
			{
				EraseSubtree(tree, (std.ak._Node*)(*(int*)((nint)ptr + 8)));
				ptr = (std.ak._Node*)(*(int*)ptr);
				delete((void*)_Rootnode);
				_Rootnode = ptr;
			}
			while (*(sbyte*)((nint)ptr + 21) == 0);
		}
	}

	internal unsafe static std.ak._Node** RootOf(std.l* tree)
	{
		return (std.ak._Node**)(*(int*)((nint)tree + 4) + 4);
	}

	internal unsafe static sbyte* ColorOf(std.aj._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 20);
	}

	internal unsafe static std.aj._Node** ParentOf(std.aj._Node* _Pnode)
	{
		return (std.aj._Node**)((nint)_Pnode + 4);
	}

	/// <summary>
	/// Destroys only the AtlString at offset 12. The node memory stays allocated and has to be
	/// released separately, for example with the one-argument delete.
	/// </summary>
	internal unsafe static void DestroyNodeValue(std.al* allocator, std.aj._Node* _Ptr)
	{
		std.ah* value = (std.ah*)((nint)_Ptr + 12);
		DestroyAtlString((ATL.AtlString*)value);
	}

	internal unsafe static sbyte* ColorOf(std.ak._Node* _Pnode)
	{
		return (sbyte*)((nint)_Pnode + 20);
	}

	internal unsafe static std.ak._Node** ParentOf(std.ak._Node* _Pnode)
	{
		return (std.ak._Node**)((nint)_Pnode + 4);
	}

	/// <summary>
	/// When __native_dllmain_reason is uint.MaxValue, or __native_vcclrit_reason is anything other
	/// than uint.MaxValue, the result is true. Otherwise reasons 0 and 1, the Windows
	/// DLL_PROCESS_DETACH and DLL_PROCESS_ATTACH codes, give false, while 2 or 3 (thread attach or
	/// detach) give true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeForManagedCode()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		var result = __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
		return result;
	}

	/// <summary>
	/// Ignores cookie and always returns 0.
	/// </summary>
	internal unsafe static int NoOpCallback(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so this reads (kz() &amp;&amp; !ge) || (la() &amp;&amp;
	/// !gg &amp;&amp; __native_startup_state == __uninitialized), and either branch alone makes the
	/// result true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		var needed = kz() && !ge || la() && !gg && __native_startup_state == __enative_startup_state.__uninitialized;
		return needed;
	}

	/// <summary>
	/// DomainUnload tests this field, so after this reset a later DomainUnload call skips all of
	/// its work.
	/// </summary>
	internal static void ResetInitialized()
	{
		isInitialized = 0;
	}

	internal static void ResetUninitialized()
	{
		isUninitialized = 0;
	}

	internal static void ResetNativeFromCctor()
	{
		nativeInitializedFromCctor = false;
	}

	internal static void ResetPerProcessState()
	{
		perProcessInitState = global::RuntimeStartup.Progress.State._NotStarted;
	}

	internal static void ResetNativeState()
	{
		nativeInitState = global::RuntimeStartup.Progress.State._NotStarted;
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainInitState = global::RuntimeStartup.Progress.State._NotStarted;
	}

	internal static void ResetVtableState()
	{
		vtableInitState = global::RuntimeStartup.Progress.State._NotStarted;
	}

	/// <summary>
	/// The message is stored before the call, so if InitializeDefaultDomainCore throws, anyone
	/// reading the holder through GetMessage sees text naming this step.
	/// </summary>
	internal unsafe static void InitializeDefaultDomain(global::RuntimeStartup.LanguageSupport* support)
	{
		SetMessage((MessageHolder*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultDomainCore();
	}

	/// <summary>
	/// Stores this step's failure message first, then registers DomainUnload as the domain-unload
	/// handler.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadEvents(global::RuntimeStartup.LanguageSupport* support)
	{
		SetMessage((MessageHolder*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterDomainUnloadHandler(new EventHandler(DomainUnload));
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// cookie is ignored and the result is always 0. _exit_callback runs before any flag is
	/// cleared. _cexit and the return of __native_startup_state to __uninitialized happen only
	/// while gk is set, and gk is cleared with them, so a second call skips that block.
	/// </summary>
	internal unsafe static int UninitializeDomain(void* cookie)
	{
		_exit_callback();
		ge = false;
		if (gk)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			gk = false;
		}
		gg = false;
		return 0;
	}

	/// <summary>
	/// Two checks prevent a double teardown. isInitialized must be nonzero, and
	/// Interlocked.Exchange returns the old isUninitialized value, so only the call that moves it
	/// from 0 to 1 goes on, even when threads race. The app-exit callback then runs before any
	/// process teardown. PrePrepareMethod prepares the method ahead of time so it can run inside a
	/// constrained region.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (isInitialized != 0 && Interlocked.Exchange(ref isUninitialized, value: 1) == 0)
		{
			// initializedDomainCount counts domains that initialized; the last one to leave also runs the process-wide
			// teardown.
			var lastDomain = Interlocked.Decrement(ref initializedDomainCount) == 0;
			_app_exit_callback();
			if (lastDomain)
			{
				RunProcessTeardown();
			}
		}
	}

	/// <summary>
	/// An exception thrown by the decrement, the app-exit callback or the teardown becomes a module
	/// unload exception carrying innerException (the load failure, or null) and the new one. A
	/// throw that is not an Exception passes null as the second argument.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(global::RuntimeStartup.LanguageSupport* support, Exception innerException)
	{
		try
		{
			// Cleanup only runs when Initialize already incremented initializedDomainCount, so this decrement balances
			// that increment.
			var lastDomain = Interlocked.Decrement(ref initializedDomainCount) == 0;
			RunAppExitCallback();
			if (lastDomain)
			{
				RunProcessTeardown();
			}
		}
		catch (Exception exception)
		{
			ThrowModuleUnloadException(innerException, exception);
		}
		catch
		{
			ThrowModuleUnloadException(innerException, null);
		}
	}

	/// <summary>
	/// The order matters: the generic failure message is stored first, then the domain is counted,
	/// then lq runs. If anything fails after the count, Cleanup undoes it before
	/// ThrowModuleLoadException reports whatever message support holds at that moment.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Initialize(global::RuntimeStartup.LanguageSupport* support)
	{
		var incremented = false;
		// Marks the following try as a constrained execution region, so its catch and finally code
		// is prepared before the try body runs.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetMessage((MessageHolder*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The work sits in the finally of an empty try. A thread abort does not break into a
			// finally block, so the increment and the flag change happen together. As a result,
			// incremented is true exactly when the count went up, and Cleanup never lowers a count
			// that was not raised.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref initializedDomainCount);
				incremented = true;
			}
			lq(support);
		}
		catch (Exception exception)
		{
			// Cleanup runs only after a successful increment. If SetMessage itself threw, for
			// example because the handle was not allocated, the count is untouched and only the
			// load exception is raised.
			if (incremented)
			{
				Cleanup(support, exception);
			}
			ThrowModuleLoadException(GetMessage((MessageHolder*)support), exception);
		}
		catch
		{
			if (incremented)
			{
				Cleanup(support, null);
			}
			ThrowModuleLoadException(GetMessage((MessageHolder*)support), null);
		}
	}

	/// <summary>
	/// Allocates the message handle in the first 4 bytes of the block and returns the same pointer.
	/// This must run before any SetMessage or GetMessage on the block, and DestroyLanguageSupport
	/// must run after the last of them.
	/// </summary>
	internal unsafe static global::RuntimeStartup.LanguageSupport* ConstructLanguageSupport(global::RuntimeStartup.LanguageSupport* support)
	{
		AllocHandle((MessageHolder*)support);
		return support;
	}

	internal unsafe static void DestroyLanguageSupport(global::RuntimeStartup.LanguageSupport* support)
	{
		FreeHandle((MessageHolder*)support);
	}

	/// <summary>
	/// GCHandle.Alloc(null) makes a Normal handle with no target yet. Its value is stored as a
	/// 32-bit int in the first 4 bytes of holder, so the value must fit in 32 bits.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static MessageHolder* AllocHandle(MessageHolder* holder)
	{
		System.IntPtr handlePtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)holder = (int)handlePtr.ToPointer();
		return holder;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. After that, SetMessage or GetMessage on this holder
	/// throws, because 0 is not a valid GCHandle value.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(MessageHolder* holder)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)holder);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Replaces the handle's target, so only the latest message is kept; the holder pointer is
	/// returned unchanged.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static MessageHolder* SetMessage(MessageHolder* holder, string message)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)holder);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		handle.Target = message;
		return holder;
	}

	/// <summary>
	/// Returns null when no message was ever set, because the handle starts with a null target.
	/// </summary>
	internal unsafe static string GetMessage(MessageHolder* holder)
	{
		System.IntPtr handlePtr = new System.IntPtr(*(int*)holder);
		System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Passes the raw address of OnModuleExit to _atexit_m_appdomain.
	/// </summary>
	internal unsafe static void RegisterModuleExit()
	{
		_atexit_m_appdomain((delegate*<void>)(delegate*<void>)(&OnModuleExit));
	}

	/// <summary>
	/// Calls PerformInitialization only when IsInitializationDone reports false, then asks again.
	/// So the result is false if that attempt still left initialization unfinished, and true if it
	/// had already finished.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	[DebuggerStepThrough]
	internal static bool EnsureInitialized()
	{
		var notInitialized = !IsInitializationDone();
		if (notInitialized)
		{
			PerformInitialization();
		}
		var result = IsInitializationDone();
		return result;
	}

	/// <summary>
	/// Returns 1 only when initialization succeeded; otherwise it returns 0 and __onexitbegin_m and
	/// __onexitend_m keep their earlier values. The 128-byte buffer holds 32 entries of 4 bytes,
	/// and begin equal to end marks an empty list. AllocHGlobal throws OutOfMemoryException if the
	/// block cannot be obtained.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool expected = true;
		var result = 0;
		var flag = EnsureInitialized() == expected;
		if (flag)
		{
			var buffer = Marshal.AllocHGlobal(128);
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Unlike _initatexit_m, this returns 1 even when initialization failed, and in that case the
	/// app-domain exit-list fields keep their earlier values.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool expected = true;
		var flag = EnsureInitialized() == expected;
		if (flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Reads the first 4 bytes of root as an unsigned handle value. Zero means no handle and gives
	/// null; any other value comes back as a boxed GCHandle, so callers must test for null before
	/// unboxing.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static System.ValueType ToGCHandle(global::RuntimeStartup.bn* root)
	{
		uint value = (uint)(*(int*)root);
		if (value != 0u)
		{
			IntPtr intPtr = new IntPtr(value);
			return (System.ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	/// <summary>
	/// Returns the handle of the module that defines ThisModule; ResolveMethod resolves its tokens
	/// within this module.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle CurrentModuleHandle()
	{
		return typeof(global::RuntimeStartup.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer argument carries a metadata token, not code. Its value is cast to int and
	/// resolved within this module, so a MethodDef token such as 0x06000001 names the module's
	/// first method definition, and that method's native entry point from GetFunctionPointer is
	/// returned. A token that names no method in this module makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
	{
		var handle = CurrentModuleHandle().ResolveMethodHandle((int)methodToken);
		var pointer = handle.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}
}
