/*
 * Bridges native menu-browser, task-dialog, tooltip and hideable-dialog-settings objects to their
 * managed WPF counterparts, and runs the startup and exit bookkeeping of a mixed native and
 * managed module. A native wrapper stores a 32-bit pointer to an implementation block at a fixed
 * byte offset. That block stores a GCHandle whose Target is the managed object, so most methods
 * here go from wrapper to implementation to handle to Target before calling a managed member.
 * Task-dialog settings live in native memory at fixed offsets, and their strings and button arrays
 * are deep-copied by copyString and cloneButtonArray. An active task dialog either sends window
 * messages to its native window or, when that handle is zero, calls the managed ActiveTaskDialog.
 * Module start increments moduleCount, the exit paths decrement it, and exitGuard makes onAppExit
 * act once until resetExitBuffer clears it.
 */
#pragma warning disable 1591

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType gives this static one fixed address per application domain, so native
    /// code can keep a pointer to it across garbage collections; the same attribute is on every
    /// field in this block for the same reason.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static a.NativeBuffer activeBuffer;

    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static a.NativeBuffer pendingBuffer;

    /// <summary>
    /// Latch used by onAppExit: Interlocked.Exchange writes 1, and only the caller that read back 0
    /// runs the exit work. resetExitBuffer writes 0 again, which lets a later onAppExit act once
    /// more.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int exitGuard;

    /// <summary>
    /// resetMainProgressState sets this back to Uninitialized; the menu, dialog and tooltip
    /// progress fields below each have their own reset method that does the same.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static b.Progress.State mainProgressState;

    /// <summary>
    /// resetDialogFlag clears this to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static System.Boolean isDialogOpen;

    /// <summary>
    /// Reset to Uninitialized by resetMenuProgressState.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static b.Progress.State menuProgressState;

    /// <summary>
    /// onAppExit does nothing while this is 0, and in that case it does not even touch exitGuard;
    /// resetExitCount writes 0 here.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int appExitArmed;

    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static b.Progress.State dialogProgressState;

    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static b.Progress.State toolTipProgressState;

    /// <summary>
    /// Capacity, in entries, of the app-domain exit list; _initatexit_app_domain sets it to 32,
    /// matching the 128 bytes it allocates at 4 bytes per entry.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static System.UInt32 __exit_list_size_app_domain;

    /// <summary>
    /// Same handle type that getRegistrationValue turns back into a boxed GCHandle when its stored
    /// value is nonzero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static b.ExitRegistrationHandle exitRegistration;

    /// <summary>
    /// Start of the app-domain exit list, held in the form returned by _encode_pointer, so it has
    /// to go through _decode_pointer before it can be used as an address.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End marker of the same list; _initatexit_app_domain stores the same encoded value as the
    /// begin field, which describes a list with no entries.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
}

internal partial class Module1
{
    /// <summary>
    /// Native imports follow. With CallingConvention.ThisCall, p0 is the native object the member
    /// function acts on. Here the result is a one-byte bool marshalled as U1. setItemTags,
    /// createToolTipContent and computeContextHelpId call it to skip work when the native string
    /// has no characters.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    public static extern unsafe System.Boolean isStringEmpty(ATL.i* p0);

    /// <summary>
    /// ThisCall import acting on the std.exception at p0; it pairs with constructException and
    /// copyException, which take the same object pointer first.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void destroyException(std.exception* p0);

    /// <summary>
    /// ThisCall import whose target object comes first as p0 and whose source is _Right; the result
    /// has the same std.exception pointer type.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe std.exception* copyException(
        std.exception* p0,
        std.exception* _Right);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void destroyMessage(std.@string* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe sbyte* getMessageText(std.@string* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe std.@string* copyMessage(
        std.@string* p0,
        std.@string* _Right);

    /// <summary>
    /// Cdecl import with no arguments. iteratorEquals calls it when the two iterators it compares
    /// do not share one non-null container.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void _invalid_parameter_noinfo();

    /// <summary>
    /// Writes the null-terminated wide string s into the native string at p0. The overload further
    /// down that takes ATL.NativeValue* str differs only in the type of the source.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.NativeValue* assignString(
        ATL.NativeValue* p0,
        System.Char* s);

    /// <summary>
    /// The tip-map helpers further down call this on the string member inside each map value, found
    /// 16 bytes into a TIP_MAP_VALUE; destroyTree, freeTipMapValue, freeTipMapValueAt, freeMapEntry
    /// and destroyNodeValue all reach the same member.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void destroyString(ATL.NativeValue* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.NativeValue* constructString(ATL.NativeValue* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 attachGdiObject(
        CGdiObject* p0,
        void* p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 deleteGdiObject(CGdiObject* p0);

    /// <summary>
    /// Bound by an explicit decorated entry point with StdCall. lpszText must be a null-terminated
    /// wide string, nType and nIDHelp are passed through unchanged, and the Int32 result comes back
    /// as the native call returns it.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "?AfxMessageBox@@YAHPEB_WII@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 AfxMessageBox(
        System.Char* lpszText,
        System.UInt32 nType,
        System.UInt32 nIDHelp);

    /// <summary>
    /// Cdecl imports of the C++ exception runtime follow (register, unregister, rethrow detection,
    /// size query, filter); they take raw exception-object and exception-data pointers plus Int32
    /// flags.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void __CxxUnregisterExceptionObject(
        void* ExceptionObj,
        System.Int32 _IsDoingThrow);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern System.Int32 __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 __CxxDetectRethrow(void* _ExceptionObj);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 __CxxRegisterExceptionObject(
        void* _ExceptionObj,
        void* _ExceptionData);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 __CxxExceptionFilter(
        void* _ExceptionPointers,
        void* _PData,
        System.Int32 _CatchingTypelessCode,
        void* _ThrowImageBase);

    /// <summary>
    /// Returns the wide character buffer of the native string at p0. Most setters below pass the
    /// result straight to new string(char*), which copies characters up to the first '\0', so the
    /// managed value they store does not keep pointing into native memory.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Char* getStringBuffer(ATL.i* p0);

    /// <summary>
    /// Converts the 64-bit time at _Time into the broken-down tm at _Tm; the Int32 result is the
    /// CRT error code, 0 on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "_localtime64_s", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 _localtime64_s(
        tm* _Tm,
        System.Int64* _Time);

    /// <summary>
    /// GDI+ flat call that writes a new bitmap handle through p1, using p2 as the background
    /// colour; the Status result reports whether the conversion succeeded.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe Gdiplus.Status GdipCreateHBITMAPFromBitmap(
        Gdiplus.GpBitmap* p0,
        HBITMAP__** p1,
        System.UInt32 p2);

    /// <summary>
    /// Releases blocks obtained from allocateMemory; freeTaskDialogButtons uses it for each button
    /// text and then for the button array itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void freeMemory(void* @object);

    /// <summary>
    /// Native deallocation used to drop half-built implementation blocks when construction throws,
    /// to free finished ones in destroyTaskDialog and destroyActiveTaskDialog, and by copyString to
    /// drop a previous string.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void delete(void* @object);

    /// <summary>
    /// Loads icon p1 from module p0, where p1 may be a name or a small resource id; it returns null
    /// on failure, and each caller here checks for null before wrapping the handle.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe HICON__* LoadIconW(
        HINSTANCE__* p0,
        System.Char* p1);

    /// <summary>
    /// Fills the _OSVERSIONINFOW at p0; by the Win32 contract its size field must be set before the
    /// call.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 GetVersionExW(_OSVERSIONINFOW* p0);

    /// <summary>
    /// Declared with 32-bit wParam and lParam. The active-task-dialog methods pack button ids, 1 or
    /// 0 flags, two 16-bit range values or text pointers into these two values.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 SendMessageW(
        HWND__* hWnd,
        System.UInt32 Msg,
        System.UInt32 wParam,
        System.Int32 lParam);

    /// <summary>
    /// Copies at most _MaxCount characters into a buffer of _SizeInWords characters; copyString
    /// passes nLen + 1 as the size and nLen as the count so that the terminator fits.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 wcsncpy_s(
        System.Char* _Destination,
        System.UInt32 _SizeInWords,
        System.Char* _Source,
        System.UInt32 _MaxCount);

    /// <summary>
    /// Allocates size bytes; copyString and cloneButtonArray pass uint.MaxValue when their own size
    /// computation would overflow 32 bits, instead of a wrapped small number.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void* allocateMemory(System.UInt32 size);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe HINSTANCE__* LoadLibraryW(System.Char* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void releaseStringData(ATL.i* p0);

    /// <summary>
    /// Native allocation with a decorated entry point. The factory methods pass the byte size of
    /// the block they build (4, 8, 12 or 144). They wrap construction in try/catch so that the
    /// block is released with delete when construction throws.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "??2@YAPEAX_K@Z", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void* @new(System.UInt32 cbSize);

    /// <summary>
    /// Returns the UTF-16 code unit at index p1 of the string at p0, marshalled as a two-byte U2
    /// value; computeContextHelpId reads indexes 0 to 3 of the help prefix with it.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
    public static extern unsafe System.Char getCharAt(
        ATL.i* p0,
        System.Int32 p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.NativeValue* initializeString(ATL.NativeValue* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 compareString(
        ATL.NativeValue* p0,
        System.Char* s);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void destroyStringData(ATL.i* p0);

    /// <summary>
    /// Returns the string manager that constructStringWithManager accepts as pStringMgr.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.i* constructStringWithManager(
        ATL.i* p0,
        ATL.IAtlStringMgr* pStringMgr);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe std.exception* constructException(std.exception* p0);

    /// <summary>
    /// Builds a std.string at p0 from the narrow null-terminated text _Message.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe std.@string* constructMessage(
        std.@string* p0,
        sbyte* _Message);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void _CxxThrowException(
        void* pExceptionObject,
        _s__ThrowInfo* pThrowInfo);

    /// <summary>
    /// Writes the window class name of hWnd into lpClassName, stopping at nMaxCount characters
    /// including the terminator, and returns the number of characters copied, or 0 on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "GetClassNameW", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 GetClassNameW(
        HWND__* hWnd,
        System.Char* lpClassName,
        System.Int32 nMaxCount);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.UInt32 GetWindowContextHelpId(HWND__* p0);

    /// <summary>
    /// Native-to-native string assignment; setContextHelpFile and setContextHelpPrefix use this
    /// overload to store the caller's string into the tooltip block at offsets 56 and 60.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.NativeValue* assignString(
        ATL.NativeValue* p0,
        ATL.NativeValue* str);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 CopyRect(
        tagRECT* p0,
        tagRECT* p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.NativeValue* constructString(
        ATL.NativeValue* p0,
        System.Char* p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 loadStringResource(
        ATL.NativeValue* p0,
        HINSTANCE__* p1,
        System.UInt32 p2);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe HINSTANCE__* AfxFindResourceHandle(
        System.Char* p0,
        System.Char* p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe HWND__* GetParent(HWND__* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe ATL.NativeValue* constructString(
        ATL.NativeValue* p0,
        ATL.NativeValue* p1);

    /// <summary>
    /// The point is passed by value; the result is nonzero when it lies inside the rectangle, with
    /// the right and bottom edges counted as outside.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 PtInRect(
        tagRECT* p0,
        tagPOINT p1);

    /// <summary>
    /// Writes the window's bounding rectangle, in screen coordinates, into p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 GetWindowRect(
        HWND__* p0,
        tagRECT* p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 IsWindowEnabled(HWND__* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 IsWindow(HWND__* hWndCheck);

    /// <summary>
    /// The point is in screen coordinates; the result is the window under it, or null when there is
    /// none.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe HWND__* WindowFromPoint(tagPOINT p0);

    /// <summary>
    /// The point is in client coordinates of p0, and p2 holds flags that choose which kinds of
    /// child windows to skip.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe HWND__* ChildWindowFromPointEx(
        HWND__* p0,
        tagPOINT p1,
        System.UInt32 p2);

    /// <summary>
    /// Converts lpPoint in place from screen to hWnd's client coordinates and returns zero on
    /// failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 ScreenToClient(
        HWND__* hWnd,
        tagPOINT* lpPoint);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void _amsg_exit(System.Int32 p0);

    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void __security_init_cookie();

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void Sleep(System.UInt32 dwMilliseconds);

    /// <summary>
    /// startManagedModule calls this overload with the stage message read from its LanguageSupport
    /// handle and the caught exception as the inner exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void throwModuleLoadException(
        System.String p0,
        System.Exception p1);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void throwModuleLoadException(System.String p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void handleModuleFailure();

    /// <summary>
    /// handleExitException calls this when its exit work throws while it is undoing a failed load;
    /// it passes the original load failure first and the new failure second.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void throwNestedModuleLoadException(
        System.Exception p0,
        System.Exception p1);

    /// <summary>
    /// registerUnloadEvents passes an EventHandler bound to onAppExit here.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void registerModuleUninitializer(System.EventHandler p0);

    /// <summary>
    /// onDomainUnload calls this only when initializedNativeRuntime is set, and then marks the
    /// native runtime uninitialized.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void _cexit();

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe System.Int32 __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern void terminate();

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain keep the exit-list start only in the form this
    /// returns; _decode_pointer reverses it, and _encoded_null gives the encoded form of null.
    /// </summary>
    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void* _encode_pointer(void* p);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void* _decode_pointer(void* p);

    [System.Runtime.InteropServices.DllImportAttribute("", EntryPoint = "", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public static extern unsafe void* _encoded_null();
}

internal partial class Module1
{
    /// <summary>
    /// Returns cpy as given. With releaseShow, which has an empty body, and copyShow, which returns
    /// dst without reading src, copying or releasing a CAdMenuBrowserShow does no work here.
    /// </summary>
    internal static unsafe CAdMenuBrowserShow* passThroughShow(CAdMenuBrowserShow* cpy)
    {
        return cpy;
    }

    internal static unsafe void releaseShow(CAdMenuBrowserShow* dst)
    {
    }

    internal static unsafe CAdMenuBrowserShow* copyShow(
        CAdMenuBrowserShow* dst,
        CAdMenuBrowserShow* src)
    {
        return dst;
    }

    /// <summary>
    /// The StringToWchar block keeps a GCHandle as a 32-bit value at byte offset 4. The value is
    /// converted back to a GCHandle and freed, and the slot is then set to 0 so the block no longer
    /// holds the released handle value.
    /// </summary>
    internal static unsafe void freeStringHandle(StringToWchar* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)((nint)dst + 4) = 0;
    }

    /// <summary>Add a sub item to a menu </summary>
    internal static unsafe void addMenuItem(
        CAdImpMenuBrowserMenu* pData,
        CAdImpMenuBrowserMenuItem* pNewItem)
    {
        // Offset 4 of a CAdImpMenuBrowserMenuItem block holds the GCHandle of its managed
        // MenuBrowserMenuItem; the cast throws InvalidCastException if that Target is some other
        // type.
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pNewItem + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
        // Offset 4 of a CAdImpMenuBrowserMenu block holds the handle of the managed menu. It is
        // used here only as an ItemsControl, so Items.Add places newItem after all existing
        // top-level items.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.ItemsControl)gch.Target).Items.Add(newItem);
    }

    /// <summary>Insert a sub item into a menu at the given index.</summary>
    internal static unsafe void insertMenuItem(
        CAdImpMenuBrowserMenu* pData,
        CAdImpMenuBrowserMenuItem* pNewItem,
        System.Int32 idx)
    {
        // Items.Insert places newItem before the item now at idx. idx must lie between 0 and
        // Items.Count, and the insert throws otherwise. Example: with 3 items, idx 3 appends,
        // while idx 0 makes newItem the first item.
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pNewItem + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.ItemsControl)gch.Target).Items.Insert(idx, newItem);
    }

    /// <summary>Remove a menu item from the parent menu.</summary>
    internal static unsafe void removeMenuItem(
        CAdImpMenuBrowserMenu* pData,
        CAdImpMenuBrowserMenuItem* pItem)
    {
        // Items.Remove drops the first occurrence of item and leaves the menu unchanged when item
        // is not one of its direct children.
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pItem + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem item = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.ItemsControl)gch.Target).Items.Remove(item);
    }

    internal static unsafe void addOpenedFile(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* filename,
        ATL.NativeValue* docTitle,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bActive)
    {
        // Both native strings are copied into managed strings before the call, so the managed menu
        // keeps no pointer into native memory; bActive goes to AddToOpenedFileList unchanged.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).AddToOpenedFileList(
            new System.String(getStringBuffer((ATL.i*)filename)),
            new System.String(getStringBuffer((ATL.i*)docTitle)),
            bActive);
    }

    internal static unsafe void addRecentAction(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* actionPath,
        ATL.NativeValue* actionMacro,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bPinned)
    {
        // Same pattern as addOpenedFile but for the recent-action list; the path and macro are
        // copied into managed strings and bPinned is passed unchanged.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).AddToRecentActionList(
            new System.String(getStringBuffer((ATL.i*)actionPath)),
            new System.String(getStringBuffer((ATL.i*)actionMacro)),
            bPinned);
    }

    /// <summary>Remove an item from the openedFile list</summary>
    internal static unsafe void removeOpenedFile(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* filename)
    {
        // The file is identified only by its name string; which entry matches is decided inside
        // RemoveFromOpenedFileList.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).RemoveFromOpenedFileList(
            new System.String(getStringBuffer((ATL.i*)filename)));
    }

    /// <summary>Clear the sub items of the footer menus.</summary>
    internal static unsafe void clearFooterMenus(CAdImpMenuBrowserMenu* pData)
    {
        // Walks the top-level items from the last index down to 0. Only items that are
        // MenuBrowserMenuItem and flagged by GetIsFooterMenu are touched, and only their sub items
        // are removed; the footer entries themselves stay in the menu.
        System.IntPtr m_handle4 = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch4 = ((System.Runtime.InteropServices.GCHandle)m_handle4);
        for (System.Int32 i = ((System.Windows.Controls.ItemsControl)gch4.Target).Items.Count - 1; i >= 0; i = i - 1)
        {
            System.IntPtr m_handle5 = new System.IntPtr(*(int*)((nint)pData + 4));
            System.Runtime.InteropServices.GCHandle gch5 = ((System.Runtime.InteropServices.GCHandle)m_handle5);
            // The as cast gives null for entries that are not MenuBrowserMenuItem, and the null
            // check then skips them, so mixed item types do not throw.
            Autodesk.Windows.MenuBrowserMenuItem item = ((System.Windows.Controls.ItemsControl)gch5.Target).Items[i] as Autodesk.Windows.MenuBrowserMenuItem;
            if ((object)item != null)
            {
                if (Autodesk.Windows.MenuBrowserMenu.GetIsFooterMenu(((System.Windows.UIElement)item)))
                {
                    ((System.Windows.Controls.ItemsControl)item).Items.Clear();
                }
            }
        }
    }

    /// <summary>Find an item by its ID and return it in the result item object.</summary>
    /// <returns>True if the item was found, else false.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean findMenuItemById(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* id,
        CAdImpMenuBrowserMenuItem* pResultItem,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bSearchInLazyNodes)
    {
        // GetMenuItem is asked to match on ID; bSearchInLazyNodes is forwarded so the caller
        // decides whether lazily loaded branches are searched as well.
        System.IntPtr m_menuHandle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle menuGch = ((System.Runtime.InteropServices.GCHandle)m_menuHandle);
        Autodesk.Windows.MenuBrowserMenuItem item =
            ((Autodesk.Windows.MenuBrowserMenu)menuGch.Target).GetMenuItem(
                    new System.String(getStringBuffer((ATL.i*)id)),
                    Autodesk.Windows.MenuItemQueryEnum.ID,
                    bSearchInLazyNodes);
        // When nothing matches, pResultItem is not touched and keeps whatever its handle pointed
        // at before.
        if (null == ((System.Object)item))
        {
            return false;
        }
        // The result item's existing GCHandle is retargeted at the found item, and no new handle
        // is allocated. pResultItem must therefore already own a valid handle; findItemById checks
        // that its implementation pointer is nonzero before calling.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pResultItem + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = item;
        return true;
    }

    /// <summary>Find an item by its header text and return it in the result item object.</summary>
    /// <returns>True if the item was found, else false.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean findMenuItemByHeader(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* header,
        CAdImpMenuBrowserMenuItem* pResultItem,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bSearchInLazyNodes)
    {
        // Same flow as findMenuItemById, with the lookup matching on header text instead of ID.
        System.IntPtr m_menuHandle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle menuGch = ((System.Runtime.InteropServices.GCHandle)m_menuHandle);
        Autodesk.Windows.MenuBrowserMenuItem item =
            ((Autodesk.Windows.MenuBrowserMenu)menuGch.Target).GetMenuItem(
                    new System.String(getStringBuffer((ATL.i*)header)),
                    Autodesk.Windows.MenuItemQueryEnum.HEADER,
                    bSearchInLazyNodes);
        if (null == ((System.Object)item))
        {
            return false;
        }
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pResultItem + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = item;
        return true;
    }

    /// <summary>Find an item by its macro and return it in the result item object.</summary>
    /// <returns>True if the item was found, else false.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean findMenuItemByMacro(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* macro,
        CAdImpMenuBrowserMenuItem* pResultItem,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bSearchInLazyNodes)
    {
        // Same flow as findMenuItemById, with the lookup matching on the item's macro.
        System.IntPtr m_menuHandle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle menuGch = ((System.Runtime.InteropServices.GCHandle)m_menuHandle);
        Autodesk.Windows.MenuBrowserMenuItem item =
            ((Autodesk.Windows.MenuBrowserMenu)menuGch.Target).GetMenuItem(
                    new System.String(getStringBuffer((ATL.i*)macro)),
                    Autodesk.Windows.MenuItemQueryEnum.MACRO,
                    bSearchInLazyNodes);
        if (null == ((System.Object)item))
        {
            return false;
        }
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pResultItem + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = item;
        return true;
    }

    /// <summary>Return the number of top-level menu items.</summary>
    internal static unsafe System.Int32 getMenuItemCount(CAdImpMenuBrowserMenu* pData)
    {
        // Counts only the direct children of the menu, footer entries included; nested sub items
        // are not counted.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((System.Windows.Controls.ItemsControl)gch.Target).Items.Count;
    }

    /// <summary>Attach a native command target to the menu.</summary>
    internal static unsafe void attachCommandTarget(
        CAdImpMenuBrowserMenu* pData,
        IAdMenuBrowserCommandTarget* pCmdTarget)
    {
        // Offset 8 of the menu block holds a second GCHandle, to a MenuBrowserCommandTarget.
        // Attach wires the native command target into that object first, and only then is the same
        // object assigned as the menu's CommandTarget. By the time the menu receives it, the
        // native side is already attached.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((MenuBrowserCommandTarget)gch.Target).Attach(pCmdTarget);
        System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
        MenuBrowserCommandTarget cmdTg = (MenuBrowserCommandTarget)gch3.Target;
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        ((Autodesk.Windows.MenuBrowserMenu)gch2.Target).CommandTarget = ((Autodesk.Windows.IMenuBrowserCommandTarget)cmdTg);
    }

    /// <summary>Change the caption of the exit button.</summary>
    internal static unsafe void setExitButtonCaption(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* caption)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).ExitButtonCaption =
            new System.String(getStringBuffer((ATL.i*)caption));
    }

    /// <summary>Set the maximum number of recent files shown.</summary>
    internal static unsafe void setMaxRecentFiles(
        CAdImpMenuBrowserMenu* pData,
        System.Int32 nMax)
    {
        // nMax goes to MaxRecentFileCount unchanged; no range check is made here, so zero or
        // negative values reach the managed property as given. setMaxRecentActions below behaves
        // the same way for MaxRecentActionCount.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).MaxRecentFileCount = nMax;
    }

    /// <summary>Set the maximum number of recent actions shown.</summary>
    internal static unsafe void setMaxRecentActions(
        CAdImpMenuBrowserMenu* pData,
        System.Int32 nMax)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).MaxRecentActionCount = nMax;
    }

    /// <summary>Change the theme name.</summary>
    internal static unsafe void setThemeName(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* themeName)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).CurrentThemeName =
            new System.String(getStringBuffer((ATL.i*)themeName));
    }

    /// <summary>Set the caption and the macro of the options button.</summary>
    internal static unsafe void setOptionsButtonText(
        CAdImpMenuBrowserMenu* pData,
        ATL.NativeValue* caption,
        ATL.NativeValue* macro)
    {
        // Caption and macro are written in two separate property assignments, caption first; if
        // the first assignment throws, the macro keeps its previous value.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).OptionsButtonCaption =
            new System.String(getStringBuffer((ATL.i*)caption));
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        ((Autodesk.Windows.MenuBrowserMenu)gch2.Target).OptionsButtonMacro =
            new System.String(getStringBuffer((ATL.i*)macro));
    }

    /// <summary>Enable disable the show option button.</summary>
    internal static unsafe void setShowOptionButton(
        CAdImpMenuBrowserMenu* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bShowOptionButton)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenu)gch.Target).ShowOptionButton =
            bShowOptionButton;
    }

    /// <summary>Set the header text of a menu item.</summary>
    internal static unsafe void setItemHeader(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newHeader)
    {
        // The header becomes a managed copy of the native text, boxed as object because
        // HeaderedItemsControl.Header accepts any content; the item-level setters that follow use
        // the same read-and-copy step.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.HeaderedItemsControl)gch.Target).Header = ((System.Object)new System.String(getStringBuffer((ATL.i*)newHeader)));
    }

    internal static unsafe void setItemUid(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newID)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).UID =
            new System.String(getStringBuffer((ATL.i*)newID));
    }

    internal static unsafe void setItemSysMenuId(
        CAdImpMenuBrowserMenuItem* pData,
        System.UInt32 newID)
    {
        // newID is reinterpreted as Int32 in an unchecked cast, so values above int.MaxValue
        // become negative; for example 0x80000001 is stored as -2147483647.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).SysMenuID = ((System.Int32)newID);
    }

    internal static unsafe void setItemMacro(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newMacro)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).Macro =
            new System.String(getStringBuffer((ATL.i*)newMacro));
    }

    internal static unsafe void setItemDisplayName(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newCmdName)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).CommandDisplayName =
            new System.String(getStringBuffer((ATL.i*)newCmdName));
    }

    internal static unsafe void setItemExpression(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newExpression)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).Expression =
            new System.String(getStringBuffer((ATL.i*)newExpression));
    }

    internal static unsafe void setItemShortcut(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newShortcut)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).Shortcut =
            new System.String(getStringBuffer((ATL.i*)newShortcut));
    }

    internal static unsafe void setItemHelpString(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newHelpString)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).HelpString =
            new System.String(getStringBuffer((ATL.i*)newHelpString));
    }

    internal static unsafe void setItemMessageReceiver(
        CAdImpMenuBrowserMenuItem* pData,
        HWND__* hwnd)
    {
        // The native window handle is wrapped as an IntPtr without any check, so a null hwnd
        // stores IntPtr.Zero as the message receiver.
        System.IntPtr receiver = new System.IntPtr((void*)hwnd);
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).MessageReceiver = receiver;
    }

    internal static unsafe void setItemTags(
        CAdImpMenuBrowserMenuItem* pData,
        ATL.NativeValue* newTag)
    {
        // The existing tags are cleared first in every case, so an empty newTag leaves the item
        // with no tags at all.
        System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch3.Target).Tags.Clear();
        if (!isStringEmpty((ATL.i*)newTag))
        {
            // The text is trimmed as a whole, split on commas, and empty pieces are dropped; the
            // pieces themselves are not trimmed. Example: " a, b,,c " trims to "a, b,,c" and
            // yields the tags "a", " b" and "c".
            System.String tagsText =
                new System.String(getStringBuffer((ATL.i*)newTag));
            tagsText = tagsText.Trim();
            System.Char[] separators = new System.Char[1];
            separators[0] = ',';
            System.String[] tagsArray = tagsText.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
            for (System.Int32 idx = 0; idx < tagsArray.Length; idx = idx + 1)
            {
                System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 4));
                System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
                ((Autodesk.Windows.MenuBrowserMenuItem)gch2.Target).Tags.Add(tagsArray[idx]);
            }
        }
    }

    internal static unsafe void setItemIcon(
        CAdImpMenuBrowserMenuItem* pData,
        CBitmap* pNewBitmap)
    {
        // Debug.Assert only reports a null bitmap in debug builds; the if below is what makes a
        // null bitmap leave the icon unchanged in every build.
        System.Diagnostics.Debug.Assert(pNewBitmap != null, "Empty Icon");
        if (pNewBitmap != null)
        {
            System.Windows.Int32Rect sourceRect = System.Windows.Int32Rect.Empty;
            // The CBitmap keeps its GDI bitmap handle at byte offset 4. Int32Rect.Empty selects
            // the whole bitmap, IntPtr.Zero means no palette, and FromEmptyOptions keeps the
            // source size.
            System.IntPtr bitmapHandle = new System.IntPtr(*(int*)((nint)pNewBitmap + 4));
            System.Windows.Media.Imaging.BitmapSource newBitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(bitmapHandle, System.IntPtr.Zero, sourceRect, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            if ((object)newBitmap != null)
            {
                // Freezing makes the BitmapSource read-only, which also lets it be used from
                // threads other than the one that created it.
                newBitmap.Freeze();
            }
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((System.Windows.Controls.MenuItem)gch.Target).Icon = ((System.Object)newBitmap);
        }
    }

    /// <summary>Add a sub item to a menu item</summary>
    internal static unsafe void appendMenuItem(
        CAdImpMenuBrowserMenuItem* pData,
        CAdImpMenuBrowserMenuItem* pNewItem)
    {
        // Same steps as addMenuItem, but the parent is a menu item, so Items.Add appends newItem
        // after the item's existing sub items.
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pNewItem + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.ItemsControl)gch.Target).Items.Add(newItem);
    }

    /// <summary>Insert a sub item into a menu item at the given index.</summary>
    internal static unsafe void insertSubItemAt(
        CAdImpMenuBrowserMenuItem* pData,
        CAdImpMenuBrowserMenuItem* pNewItem,
        System.Int32 idx)
    {
        // Unlike insertMenuItem, which calls Items.Insert on the menu, this goes through
        // MenuBrowserMenuItem.AddSubItem with the index.
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pNewItem + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).AddSubItem(newItem, idx);
    }

    /// <summary>Add a sub item to a menu item after the specified sub-item. If insertAfter is NULL, then the item is inserted at the head of the menu.</summary>
    internal static unsafe void insertSubItemAfter(
        CAdImpMenuBrowserMenuItem* pData,
        CAdImpMenuBrowserMenuItem* pNewItem,
        CAdImpMenuBrowserMenuItem* insertAfter)
    {
        // The position is derived from insertAfter's index among the parent's current sub items.
        // Example: with sub items [A, B, C] and insertAfter = B, IndexOf gives 1 and newItem goes
        // to index 2, between B and C.
        if (insertAfter == null)
        {
            // A null insertAfter places the new item at index 0, ahead of all existing sub items.
            System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pNewItem + 4));
            System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
            Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
            System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 4));
            System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
            ((Autodesk.Windows.MenuBrowserMenuItem)gch2.Target).AddSubItem(newItem, 0);
        }
        else
        {
            System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)insertAfter + 4));
            System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
            Autodesk.Windows.MenuBrowserMenuItem insertAfterItem = (Autodesk.Windows.MenuBrowserMenuItem)gch3.Target;
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            System.Int32 idx = ((System.Windows.Controls.ItemsControl)gch.Target).Items.IndexOf(insertAfterItem);
            // When insertAfter is not a direct sub item of this item, IndexOf returns -1 and
            // newItem is appended at the end with Items.Add instead.
            if (idx == -1)
            {
                System.IntPtr m_handle4 = new System.IntPtr(*(int*)((nint)pNewItem + 4));
                System.Runtime.InteropServices.GCHandle gch4 = ((System.Runtime.InteropServices.GCHandle)m_handle4);
                Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)gch4.Target;
                System.IntPtr m_handle5 = new System.IntPtr(*(int*)((nint)pData + 4));
                System.Runtime.InteropServices.GCHandle gch5 = ((System.Runtime.InteropServices.GCHandle)m_handle5);
                ((System.Windows.Controls.ItemsControl)gch5.Target).Items.Add(newItem);
            }
            else
            {
                System.IntPtr m_handle6 = new System.IntPtr(*(int*)((nint)pNewItem + 4));
                System.Runtime.InteropServices.GCHandle gch6 = ((System.Runtime.InteropServices.GCHandle)m_handle6);
                Autodesk.Windows.MenuBrowserMenuItem newItem = (Autodesk.Windows.MenuBrowserMenuItem)gch6.Target;
                System.IntPtr m_handle7 = new System.IntPtr(*(int*)((nint)pData + 4));
                System.Runtime.InteropServices.GCHandle gch7 = ((System.Runtime.InteropServices.GCHandle)m_handle7);
                ((Autodesk.Windows.MenuBrowserMenuItem)gch7.Target).AddSubItem(newItem, idx + 1);
            }
        }
    }

    /// <summary>Remove a menu item from the parent menu.</summary>
    internal static unsafe void removeSubItem(
        CAdImpMenuBrowserMenuItem* pData,
        CAdImpMenuBrowserMenuItem* pItem)
    {
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pItem + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem item = (Autodesk.Windows.MenuBrowserMenuItem)itemGch.Target;
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.ItemsControl)gch.Target).Items.Remove(item);
    }

    /// <summary>Remove all sub menu items</summary>
    internal static unsafe void clearSubItems(CAdImpMenuBrowserMenuItem* pData)
    {
        // Removes every direct sub item at once; the sub items of those items are not visited
        // separately.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.ItemsControl)gch.Target).Items.Clear();
    }

    /// <summary>Retrieve the parent of this item if it has one.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean tryGetParentItem(
        CAdImpMenuBrowserMenuItem* pData,
        CAdImpMenuBrowserMenuItem* parent)
    {
        // Uses the logical Parent of the item. When that parent is the menu itself or anything
        // else that is not a MenuBrowserMenuItem, the as cast gives null and false is returned
        // without touching parent.
        System.IntPtr m_itemHandle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle itemGch = ((System.Runtime.InteropServices.GCHandle)m_itemHandle);
        Autodesk.Windows.MenuBrowserMenuItem parentItem =
            ((System.Object)((System.Windows.FrameworkElement)itemGch.Target).Parent) as Autodesk.Windows.MenuBrowserMenuItem;
        if ((object)parentItem == null)
        {
            return false;
        }
        // As with the find methods, the parent's existing GCHandle is retargeted rather than a new
        // one allocated, so parent must already hold a valid handle.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)parent + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = parentItem;
        return true;
    }

    /// <summary>Return the count of sub-items</summary>
    internal static unsafe System.Int32 getSubItemCount(CAdImpMenuBrowserMenuItem* pData)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((System.Windows.Controls.ItemsControl)gch.Target).Items.Count;
    }

    internal static unsafe void setItemEnabled(
        CAdImpMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bEnable)
    {
        // Writes UIElement.IsEnabled. WPF coerces this value from the element's ancestors, so
        // isItemEnabled can read false after this sets true if a parent is disabled.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.UIElement)gch.Target).IsEnabled = bEnable;
    }

    internal static unsafe void setItemHasExpression(
        CAdImpMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bEnableExpression)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).HasExpression =
            bEnableExpression;
    }

    internal static unsafe void setItemIsSeparator(
        CAdImpMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bIsSeparator)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).IsSeparator =
            bIsSeparator;
    }

    internal static unsafe void setItemLazyLoad(
        CAdImpMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bLazyLoad)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).IsLazyLoaded =
            bLazyLoad;
    }

    internal static unsafe void setItemChecked(
        CAdImpMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bChecked)
    {
        // Sets MenuItem.IsChecked directly; the value is stored whether or not the item is marked
        // checkable.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((System.Windows.Controls.MenuItem)gch.Target).IsChecked = bChecked;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean isItemEnabled(CAdImpMenuBrowserMenuItem* pData)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((System.Windows.UIElement)gch.Target).IsEnabled;
    }

    /// <summary>
    /// These getters read back, through the same offset-4 handle, the values written by
    /// setItemHasExpression, setItemIsSeparator, setItemLazyLoad and setItemChecked above.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean itemHasExpression(CAdImpMenuBrowserMenuItem* pData)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).HasExpression;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean itemIsSeparator(CAdImpMenuBrowserMenuItem* pData)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).IsSeparator;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean itemIsLazyLoaded(CAdImpMenuBrowserMenuItem* pData)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.MenuBrowserMenuItem)gch.Target).IsLazyLoaded;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean itemIsChecked(CAdImpMenuBrowserMenuItem* pData)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 4));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((System.Windows.Controls.MenuItem)gch.Target).IsChecked;
    }

    /// <summary>
    /// A MenuBrowserMenuHandle keeps its GCHandle at offset 0, not 4. After Free the slot is
    /// zeroed; a second call would then convert IntPtr.Zero to a GCHandle, which throws
    /// InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeMenuBrowserMenuHandle(MenuBrowserMenuHandle* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    /// <summary>
    /// Reads the managed menu out of the offset-0 handle without freeing or retargeting it.
    /// </summary>
    internal static unsafe Autodesk.Windows.MenuBrowserMenu getMenuBrowserMenu(MenuBrowserMenuHandle* mm)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)mm);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return (Autodesk.Windows.MenuBrowserMenu)gch.Target;
    }

    /// <summary>
    /// Same free-and-zero sequence as freeMenuBrowserMenuHandle, on the handle at offset 0 of the
    /// block; freeHandleL below repeats it for its own block type.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeHandleK(k* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeHandleL(l* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    /// <summary>
    /// serializeObject, releaseObject and dumpObject have empty bodies, so these operations on a
    /// CObject do nothing here.
    /// </summary>
    internal static unsafe void serializeObject(
        CObject* p0,
        CArchive* p1)
    {
    }

    internal static unsafe void releaseObject(CObject* p0)
    {
    }

    internal static unsafe void dumpObject(
        CObject* p0,
        CDumpContext* p1)
    {
    }

    /// <summary>
    /// Returns the Icon's existing HICON; no copy is made, so the handle is only usable while icon
    /// is alive and not disposed.
    /// </summary>
    internal static unsafe HICON__* GetIcon(System.Drawing.Icon icon)
    {
        System.IntPtr iconHandle = icon.Handle;
        return ((HICON__*)iconHandle.ToPointer());
    }

    /// <summary>
    /// Int32 form of string.IsNullOrEmpty: 1 for null or "", 0 otherwise. Whitespace counts as
    /// content, so " " gives 0.
    /// </summary>
    internal static System.Int32 IsNullOrEmpty(System.String str)
    {
        System.Int32 result;
        if (!(str == (string)null) && !(str == ""))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Copies characters up to the first '\0' into a new managed string; a null pointer yields an
    /// empty string rather than null.
    /// </summary>
    internal static unsafe System.String WcharToString(System.Char* value)
    {
        System.String str = new System.String(value);
        return str;
    }

    internal static unsafe CAdTaskDialogVerificationHandler* AdGetTaskDialogVerificationHandler()
    {
        return ol();
    }

    /// <summary>Return the singleton dictionary of hideable dialog settings.</summary>
    internal static unsafe CAdHideableDialogSettingsDictionary* getHideableDialogSettings()
    {
        // The dictionary is created lazily on first use and cached in hideableDialogSettings. Later calls return the
        // same instance.
        if (hideableDialogSettings == null)
        {
            // Allocates the 4-byte wrapper, whose only field is the pointer to its implementation
            // block.
            CAdHideableDialogSettingsDictionary* dictionary = (CAdHideableDialogSettingsDictionary*)@new(4u);
            CAdHideableDialogSettingsDictionary* created;
            try
            {
                if (dictionary != null)
                {
                    created = createHideableDialogs(dictionary);
                }
                else
                {
                    created = null;
                }
            }
            catch
            {
                // If createHideableDialogs throws, the raw wrapper memory is released with delete
                // and the exception rethrown, and the cache field is never assigned.
                delete((void*)dictionary);
                throw;
            }
            // The cache is set before the managed dictionary is attached, so the steps below work
            // on the cached wrapper.
            hideableDialogSettings = created;
            // The wrapper's first 4 bytes hold the implementation pointer, and the
            // implementation's first 4 bytes hold the GCHandle that createHideableDialogs
            // allocated with a null Target.
            CAdImpHideableDialogSettingsDictionary* impl = (CAdImpHideableDialogSettingsDictionary*)(*(int*)created);
            Autodesk.Windows.HideableDialogSettingsDictionary dlgSettingsManaged =
                Autodesk.Windows.TaskDialog.HideableDialogSettingsDictionary;
            System.IntPtr m_handle = new System.IntPtr(*(int*)impl);
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            // Retargeting that handle at TaskDialog.HideableDialogSettingsDictionary makes the
            // get, set, contains and add methods below work on the shared managed dictionary.
            gch.Target = dlgSettingsManaged;
        }
        return hideableDialogSettings;
    }

    /// <summary>
    /// Sets the static TaskDialog.DefaultWindowTitle from a managed copy of pszTitle and always
    /// returns 1.
    /// </summary>
    internal static unsafe System.Int32 setDefaultWindowTitle(System.Char* pszTitle)
    {
        Autodesk.Windows.TaskDialog.DefaultWindowTitle =
            new System.String(pszTitle);
        return 1;
    }

    /// <summary>
    /// Icon.FromHandle wraps the HICON without taking ownership, so the native icon must stay valid
    /// for as long as it serves as the default window icon. The method always returns 1.
    /// </summary>
    internal static unsafe System.Int32 setDefaultWindowIcon(HICON__* hIcon)
    {
        Autodesk.Windows.TaskDialog.DefaultWindowIcon =
            System.Drawing.Icon.FromHandle(((System.IntPtr)(void*)hIcon));
        return 1;
    }

    /// <summary>Deallocate the pButtons array</summary>
    internal static unsafe System.Int32 freeTaskDialogButtons(
        CAdImpTaskDialog* pData,
        _TASKDIALOG_BUTTON* pButtons,
        System.UInt32 nButtons)
    {
        // A null array means nothing was allocated. In that case 0 is returned and nButtons is
        // ignored; otherwise the result is 1.
        if (pButtons == null)
        {
            return 0;
        }
        // Each _TASKDIALOG_BUTTON is read as two 32-bit values: the button id at index 2*i and the
        // text pointer at 2*i + 1. Example: for i = 2 the text pointer is entries[5], bytes 20 to
        // 23.
        System.Int32* entries = (System.Int32*)pButtons;
        for (System.UInt32 i = 0u; i < nButtons; i = i + 1u)
        {
            System.UInt32 buttonText = (System.UInt32)entries[i * 2u + 1u];
            if (buttonText != 0u)
            {
                freeMemory((void*)buttonText);
            }
        }
        freeMemory((void*)pButtons);
        return 1;
    }

    /// <summary>
    /// Stores val at offset 16 without validation. The setters in this group write into the
    /// CAdImpTaskDialog block that createTaskDialog allocates as 144 bytes, each at its own fixed
    /// offset.
    /// </summary>
    internal static unsafe System.Int32 setTaskDialogFlags(
        CAdImpTaskDialog* pData,
        System.Int32 val)
    {
        *(int*)((nint)pData + 16) = val;
        return 1;
    }

    /// <summary>
    /// The text getters return pointers obtained from native strings inside the block, at offsets
    /// 104, 108, 112, 120, 124 and 128, rather than managed copies.
    /// </summary>
    internal static unsafe System.Char* getWindowTitleText(CAdImpTaskDialog* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 104));
    }

    internal static unsafe System.Char* getMainInstructionText(CAdImpTaskDialog* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 108));
    }

    internal static unsafe System.Char* getContentTextValue(CAdImpTaskDialog* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 112));
    }

    internal static unsafe System.Char* getFooterTextValue(CAdImpTaskDialog* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 120));
    }

    internal static unsafe System.Char* getExpandedTextValue(CAdImpTaskDialog* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 124));
    }

    internal static unsafe System.Char* getVerificationTextValue(CAdImpTaskDialog* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 128));
    }

    /// <summary>
    /// The verification flag is a plain Int32 at offset 132, separate from the verification text at
    /// 128; setVerificationFlag writes it without validation.
    /// </summary>
    internal static unsafe System.Int32 getVerificationFlag(CAdImpTaskDialog* pData)
    {
        return *(int*)((nint)pData + 132);
    }

    internal static unsafe System.Int32 setVerificationFlag(
        CAdImpTaskDialog* pData,
        System.Int32 bEnable)
    {
        *(int*)((nint)pData + 132) = bEnable;
        return 1;
    }

    /// <summary>
    /// Offset 24 holds a raw wide-string pointer written by setDetailsText through copyString; it
    /// is null when the last value set was null or empty.
    /// </summary>
    internal static unsafe System.Char* getDetailsText(CAdImpTaskDialog* pData)
    {
        return (System.Char*)(*(int*)((nint)pData + 24));
    }

    internal static unsafe System.Int32 setDetailsText(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 24));
        return 1;
    }

    internal static unsafe HICON__* getMainIconHandle(CAdImpTaskDialog* pData)
    {
        return (HICON__*)(*(int*)((nint)pData + 116));
    }

    /// <summary>
    /// Stores the icon handle at offset 116 only; the icon itself is not copied, loaded or
    /// destroyed here.
    /// </summary>
    internal static unsafe System.Int32 setMainIconHandle(
        CAdImpTaskDialog* pData,
        HICON__* hIcon)
    {
        *(int*)((nint)pData + 116) = (int)hIcon;
        return 1;
    }

    /// <summary>
    /// Like setDetailsText, each of these setters hands copyString a slot inside the block, and
    /// copyString frees the old copy before storing a fresh one. The slot is offset 32 here, then
    /// 36, 68, 84, 64, 72 and 76 for the setters that follow.
    /// </summary>
    internal static unsafe System.Int32 setFooterLabel(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 32));
        return 1;
    }

    internal static unsafe System.Int32 setVerificationLabel(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 36));
        return 1;
    }

    internal static unsafe System.Int32 setCollapsedText(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 68));
        return 1;
    }

    internal static unsafe System.Int32 setCustomText(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 84));
        return 1;
    }

    internal static unsafe System.Int32 setButtonLabel(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 64));
        return 1;
    }

    internal static unsafe System.Int32 setDefaultHint(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 72));
        return 1;
    }

    internal static unsafe System.Int32 setSubtitle(
        CAdImpTaskDialog* pData,
        System.Char* pszVal)
    {
        copyString(pData, pszVal, (System.Char**)((nint)pData + 76));
        return 1;
    }

    /// <summary>
    /// Common-button flags are stored at offset 20, next to the dialog flags at 16.
    /// </summary>
    internal static unsafe System.Int32 setCommonButtonFlags(
        CAdImpTaskDialog* pData,
        System.Int32 val)
    {
        *(int*)((nint)pData + 20) = val;
        return 1;
    }

    /// <summary>
    /// The order matters. The old array is freed using the count still stored at offset 40, and the
    /// pointer at 44 is zeroed so cloneButtonArray finds nothing to free. The new copy is then
    /// stored, and only after that does the count change to nButtons.
    /// </summary>
    internal static unsafe System.Int32 setButtons(
        CAdImpTaskDialog* pData,
        _TASKDIALOG_BUTTON* pButtons,
        System.Int32 nButtons)
    {
        freeTaskDialogButtons(pData, (_TASKDIALOG_BUTTON*)(*(int*)((nint)pData + 44)), (System.UInt32)(*(int*)((nint)pData + 40)));
        *(int*)((nint)pData + 44) = 0;
        cloneButtonArray(pData, pButtons, (_TASKDIALOG_BUTTON**)((nint)pData + 44), nButtons);
        *(int*)((nint)pData + 40) = nButtons;
        return 1;
    }

    /// <summary>
    /// Same sequence as setButtons for the radio buttons, with the count at offset 52 and the array
    /// at offset 56.
    /// </summary>
    internal static unsafe System.Int32 setRadioButtons(
        CAdImpTaskDialog* pData,
        _TASKDIALOG_BUTTON* pButtons,
        System.Int32 nButtons)
    {
        freeTaskDialogButtons(pData, (_TASKDIALOG_BUTTON*)(*(int*)((nint)pData + 56)), (System.UInt32)(*(int*)((nint)pData + 52)));
        *(int*)((nint)pData + 56) = 0;
        cloneButtonArray(pData, pButtons, (_TASKDIALOG_BUTTON**)((nint)pData + 56), nButtons);
        *(int*)((nint)pData + 52) = nButtons;
        return 1;
    }

    /// <summary>
    /// Stores the pointer value itself at offset 28, not a copy of the text. It can therefore carry
    /// a small integer such as the 65532 to 65535 values that GetIcon produces. A real string,
    /// though, must stay alive while the dialog uses it.
    /// </summary>
    internal static unsafe System.Int32 setIconByName(CAdImpTaskDialog* pData, System.Char* val)
    {
        *(int*)((nint)pData + 28) = (int)val;
        return 1;
    }

    /// <summary>
    /// A null hInstance keeps the module handle already stored at offset 12; the main-icon and
    /// footer-icon setters share that one slot.
    /// </summary>
    internal static unsafe System.Int32 setIconByNameFromModule(
        CAdImpTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        *(int*)((nint)pData + 28) = (int)val;
        if (hInstance != null)
        {
            *(int*)((nint)pData + 12) = (int)hInstance;
        }
        return 1;
    }

    /// <summary>
    /// Footer-icon counterpart of setIconByName, storing the raw pointer value at offset 80 under
    /// the same lifetime rule.
    /// </summary>
    internal static unsafe System.Int32 setFooterIconByName(CAdImpTaskDialog* pData, System.Char* val)
    {
        *(int*)((nint)pData + 80) = (int)val;
        return 1;
    }

    internal static unsafe System.Int32 setFooterIconByNameFromModule(
        CAdImpTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        *(int*)((nint)pData + 80) = (int)val;
        if (hInstance != null)
        {
            *(int*)((nint)pData + 12) = (int)hInstance;
        }
        return 1;
    }

    /// <summary>
    /// The default button id goes to offset 48 and the cancel button id, in setCancelButtonId, to
    /// offset 60; neither is checked against the configured buttons.
    /// </summary>
    internal static unsafe System.Int32 setDefaultButtonId(
        CAdImpTaskDialog* pData,
        System.Int32 nId)
    {
        *(int*)((nint)pData + 48) = nId;
        return 1;
    }

    internal static unsafe System.Int32 setCancelButtonId(
        CAdImpTaskDialog* pData,
        System.Int32 nId)
    {
        *(int*)((nint)pData + 60) = nId;
        return 1;
    }

    /// <summary>
    /// nVal is stored as Int32 at offset 96, so values above int.MaxValue read back as negative;
    /// setHeight writes offset 140 the same way.
    /// </summary>
    internal static unsafe System.Int32 setWidth(
        CAdImpTaskDialog* pData,
        System.UInt32 nVal)
    {
        *(int*)((nint)pData + 96) = (int)nVal;
        return 1;
    }

    internal static unsafe System.Int32 setHeight(
        CAdImpTaskDialog* pData,
        System.UInt32 nVal)
    {
        *(int*)((nint)pData + 140) = (int)nVal;
        return 1;
    }

    /// <summary>
    /// The callback data is a 32-bit value stored at offset 92 as given.
    /// </summary>
    internal static unsafe System.Int32 setCallbackData(
        CAdImpTaskDialog* pData,
        System.Int32 pCallbackData)
    {
        *(int*)((nint)pData + 92) = pCallbackData;
        return 1;
    }

    /// <summary>Display the dialog</summary>
    internal static unsafe System.Int32 showDialog(
        CAdImpTaskDialog* pData,
        HWND__* hParent,
        System.Boolean* bVerificationFlagChecked,
        System.Int32* nRadioButtonResult)
    {
        // Hands the implementation block, the owner window and both result pointers to qh and
        // returns its result.
        return qh(pData, hParent, bVerificationFlagChecked, nRadioButtonResult);
    }

    /// <summary>Replace the string at pszClone with a newly allocated copy of pszVal.</summary>
    internal static unsafe System.Int32 copyString(
        CAdImpTaskDialog* dst,
        System.Char* pszVal,
        System.Char** pszClone)
    {
        // Any previous copy is released first and the slot zeroed, so the slot does not keep
        // pointing at deleted memory while the new copy is built.
        System.UInt32 existing = (System.UInt32)(*(int*)pszClone);
        if (existing != 0u)
        {
            delete((void*)existing);
            *(int*)pszClone = 0;
        }
        System.UInt32 nLen = 0u;
        // Counts characters up to the terminator. A null pointer or an empty string leaves nLen at
        // 0, and the slot then stays null rather than holding an empty copy.
        if (pszVal != null && *pszVal != '\0')
        {
            System.Char* end = pszVal;
            do
            {
                end = end + 1;
            }
            while (*end != '\0');
            nLen = (System.UInt32)(end - pszVal);
        }
        System.Char* cpy = null;
        if (nLen > 0u)
        {
            System.UInt32 count = nLen + 1u;
            System.UInt32 size;
            // count characters need count * 2 bytes. When count exceeds 2147483647 the doubled
            // value would not fit in 32 bits, so size saturates at uint.MaxValue instead of
            // wrapping. Example: "abc" gives nLen 3, count 4, size 8 bytes.
            if (count <= 2147483647u)
            {
                size = count << 1;
            }
            else
            {
                size = System.UInt32.MaxValue;
            }
            cpy = (System.Char*)allocateMemory(size);
            // Copies nLen characters into a buffer declared as nLen + 1 characters, and the
            // explicit write of '\0' at cpy[nLen] right after leaves the copy terminated.
            wcsncpy_s(cpy, nLen + 1u, pszVal, nLen);
            cpy[nLen] = '\0';
        }
        *(int*)pszClone = (int)cpy;
        return 1;
    }

    /// <summary>Make a copy of the pButtons array.</summary>
    internal static unsafe System.Int32 cloneButtonArray(
        CAdImpTaskDialog* dst,
        _TASKDIALOG_BUTTON* pSrcButtons,
        _TASKDIALOG_BUTTON** pClone,
        System.Int32 nButtons)
    {
        // Any array already in the slot is freed, using nButtons as its length, and the slot is
        // zeroed before the new array is allocated.
        System.UInt32 existing = (System.UInt32)(*(int*)pClone);
        if (existing != 0u)
        {
            freeTaskDialogButtons(dst, (_TASKDIALOG_BUTTON*)existing, (System.UInt32)nButtons);
            *(int*)pClone = 0;
        }
        System.Int32 size;
        // Each entry takes 8 bytes, so the size is nButtons << 3. Counts above 536870911 would
        // overflow 32 bits, so size becomes -1 and the cast turns it into uint.MaxValue. A
        // negative count also takes that branch, and the copy loop then runs zero times. Example:
        // 3 buttons need 24 bytes.
        if ((System.UInt32)nButtons <= 536870911u)
        {
            size = nButtons << 3;
        }
        else
        {
            size = -1;
        }
        _TASKDIALOG_BUTTON* p = (_TASKDIALOG_BUTTON*)allocateMemory((System.UInt32)size);
        System.Int32* target = (System.Int32*)p;
        System.Int32* source = (System.Int32*)pSrcButtons;
        // Ids are copied as they are. Each text slot is zeroed before copyString so there is no
        // old pointer to delete. The slot then gets its own copy of the source text, or stays null
        // for null or empty text.
        for (System.Int32 i = 0; i < nButtons; i = i + 1)
        {
            target[i * 2] = source[i * 2];
            target[i * 2 + 1] = 0;
            copyString(dst, (System.Char*)source[i * 2 + 1], (System.Char**)(&target[i * 2 + 1]));
        }
        *(int*)pClone = (int)p;
        return 1;
    }

    internal static unsafe System.Int32 copyButtonsToCollection(
        CAdImpTaskDialog* dst,
        _TASKDIALOG_BUTTON* pButtons,
        System.UInt32 nButtons,
        Autodesk.Windows.TaskDialogButtonCollection buttons)
    {
        // A null array adds nothing and still reports success with 1.
        if (pButtons == null)
        {
            return 1;
        }
        System.Int32* entries = (System.Int32*)pButtons;
        for (System.UInt32 i = 0u; i < nButtons; i = i + 1u)
        {
            // Each native entry becomes a new TaskDialogButton with its id; ButtonText keeps its
            // default value when the entry's text pointer is 0.
            Autodesk.Windows.TaskDialogButton button =
                new Autodesk.Windows.TaskDialogButton();
            button.ButtonId = entries[i * 2u];
            System.UInt32 buttonText = (System.UInt32)entries[i * 2u + 1u];
            if (buttonText != 0u)
            {
                button.ButtonText = new System.String((System.Char*)buttonText);
            }
            buttons.Add(button);
        }
        return 1;
    }

    internal static unsafe System.Int32 clickActiveButton(
        CAdImpActiveTaskDialog* pData,
        System.Int32 nBtnId)
    {
        // Offset 4 of the active-dialog block holds the native dialog window. When it is nonzero,
        // the request goes to that window as message 1126 with the button id in wParam, and the
        // SendMessageW result is reduced to 1 or 0.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            System.Int32 result;
            if (SendMessageW((HWND__*)hDialog, 1126u, (System.UInt32)nBtnId, 0) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
        // Otherwise offset 8 holds the GCHandle of the managed ActiveTaskDialog, and its
        // ClickButton result is returned as 1 or 0; the methods that follow use the same
        // native-or-managed split.
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        if (((Autodesk.Windows.ActiveTaskDialog)gch.Target).ClickButton(nBtnId))
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe System.Int32 setMarqueeMode(
        CAdImpActiveTaskDialog* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bMarquee)
    {
        // bMarquee is sent as 1 or 0 in wParam of message 1127 on the native path; the managed
        // path returns SetMarqueeProgressBar's result as 1 or 0.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            System.Int32 result;
            if (SendMessageW((HWND__*)hDialog, 1127u, (System.UInt32)(bMarquee ? 1 : 0), 0) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        if (((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetMarqueeProgressBar(bMarquee))
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe void setMarqueeProgress(
        CAdImpActiveTaskDialog* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean startMarquee,
        System.UInt32 speed)
    {
        // Message 1131 carries the start flag in wParam and speed in lParam, where speed values
        // above int.MaxValue become negative through the cast; nothing is returned on either path.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1131u, (System.UInt32)(startMarquee ? 1 : 0), (System.Int32)speed);
        }
        else
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetProgressBarMarquee(startMarquee, speed);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setProgressState(
        CAdImpActiveTaskDialog* pData,
        System.Int32 newState)
    {
        // newState goes in wParam of message 1128 on the native path. The managed path casts the
        // same integer straight to ProgressBarState, so callers must use that enum's numbering.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            return SendMessageW((HWND__*)hDialog, 1128u, (System.UInt32)newState, 0) != 0;
        }
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetProgressBarState(((Autodesk.Windows.ProgressBarState)newState));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setProgressRange(
        CAdImpActiveTaskDialog* pData,
        System.Int32 minRange,
        System.Int32 maxRange)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            // Packs the range into one lParam, with minRange in the low 16 bits and maxRange in
            // the high 16 bits. Example: min 0 and max 100 give 100 << 16 | 0 = 6553600. The
            // managed path truncates both values to Int16, so values outside -32768 to 32767 wrap
            // on either path.
            return SendMessageW((HWND__*)hDialog, 1129u, 0u, maxRange << 16 | minRange & 65535) != 0;
        }
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetProgressBarRange(((System.Int16)minRange), ((System.Int16)maxRange));
    }

    internal static unsafe System.Int32 setProgressPosition(
        CAdImpActiveTaskDialog* pData,
        System.Int32 newPosition)
    {
        // The position travels in wParam of message 1130; the managed result from
        // SetProgressBarPosition is returned directly.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            System.Int32 result;
            if (SendMessageW((HWND__*)hDialog, 1130u, (System.UInt32)newPosition, 0) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            return result;
        }
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetProgressBarPosition(newPosition);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setContentText(
        CAdImpActiveTaskDialog* pData,
        System.Char* content)
    {
        // On the native path the text pointer itself, cast to Int32, travels in lParam of message
        // 1132 with wParam 0. setExpandedText, setFooterContent and setMainInstructionText send
        // the same message with wParam 1, 2 and 3.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            return SendMessageW((HWND__*)hDialog, 1132u, 0u, (System.Int32)content) != 0;
        }
        // The managed path first copies the text into a managed string; a null pointer becomes an
        // empty string.
        System.String str =
            new System.String(content);
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetContentText(str);
    }

    internal static unsafe void updateContentText(CAdImpActiveTaskDialog* pData, System.Char* content)
    {
        // Uses message 1138 instead of 1132, with the same wParam numbering (0 content, 1
        // expanded, 2 footer, 3 main instruction); the update methods return nothing on either
        // path.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1138u, 0u, (System.Int32)content);
        }
        else
        {
            System.String str =
                new System.String(content);
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).UpdateContentText(str);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setExpandedText(
        CAdImpActiveTaskDialog* pData,
        System.Char* pszText)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            return SendMessageW((HWND__*)hDialog, 1132u, 1u, (System.Int32)pszText) != 0;
        }
        System.String str =
            new System.String(pszText);
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetExpandedText(str);
    }

    internal static unsafe void updateExpandedText(CAdImpActiveTaskDialog* pData, System.Char* pszText)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1138u, 1u, (System.Int32)pszText);
        }
        else
        {
            System.String str =
                new System.String(pszText);
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).UpdateExpandedText(str);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setFooterContent(CAdImpActiveTaskDialog* pData, System.Char* footer)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            return SendMessageW((HWND__*)hDialog, 1132u, 2u, (System.Int32)footer) != 0;
        }
        System.String str =
            new System.String(footer);
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetFooterText(str);
    }

    internal static unsafe void updateFooterContent(CAdImpActiveTaskDialog* pData, System.Char* footer)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1138u, 2u, (System.Int32)footer);
        }
        else
        {
            System.String str =
                new System.String(footer);
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).UpdateFooterText(str);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setMainInstructionText(CAdImpActiveTaskDialog* pData, System.Char* mainInstruction)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            return SendMessageW((HWND__*)hDialog, 1132u, 3u, (System.Int32)mainInstruction) != 0;
        }
        System.String str =
            new System.String(mainInstruction);
        System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetMainInstruction(str);
    }

    internal static unsafe void updateMainInstructionText(CAdImpActiveTaskDialog* pData, System.Char* mainInstruction)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1138u, 3u, (System.Int32)mainInstruction);
        }
        else
        {
            System.String str =
                new System.String(mainInstruction);
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).UpdateMainInstruction(str);
        }
    }

    internal static unsafe void clickRadioButton(CAdImpActiveTaskDialog* pData, System.Int32 buttonId)
    {
        // Message 1134 carries the radio button id in wParam; the SendMessageW result is
        // discarded.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1134u, (System.UInt32)buttonId, 0);
        }
        else
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).ClickRadioButton(buttonId);
        }
    }

    internal static unsafe void enableButton(
        CAdImpActiveTaskDialog* pData,
        System.Int32 buttonId,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean enable)
    {
        // Message 1135 carries the button id in wParam and 1 or 0 in lParam; enableRadioButton
        // below uses message 1136 with the same layout.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1135u, (System.UInt32)buttonId, enable ? 1 : 0);
        }
        else
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).EnableButton(buttonId, enable);
        }
    }

    internal static unsafe void enableRadioButton(
        CAdImpActiveTaskDialog* pData,
        System.Int32 buttonId,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean enable)
    {
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1136u, (System.UInt32)buttonId, enable ? 1 : 0);
        }
        else
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).EnableRadioButton(buttonId, enable);
        }
    }

    internal static unsafe void clickVerification(
        CAdImpActiveTaskDialog* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean checkedState,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean setKeyboardFocusToCheckBox)
    {
        // Message 1137 carries the checked state in wParam and the keyboard-focus request in
        // lParam, each encoded as 1 or 0.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1137u, (System.UInt32)(checkedState ? 1 : 0), setKeyboardFocusToCheckBox ? 1 : 0);
        }
        else
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).ClickVerification(checkedState, setKeyboardFocusToCheckBox);
        }
    }

    internal static unsafe void setButtonElevation(
        CAdImpActiveTaskDialog* pData,
        System.Int32 buttonId,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean elevationRequired)
    {
        // Message 1139 carries the button id in wParam and the elevation flag as 1 or 0 in lParam.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1139u, (System.UInt32)buttonId, elevationRequired ? 1 : 0);
        }
        else
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).SetButtonElevationRequiredState(buttonId, elevationRequired);
        }
    }

    internal static unsafe void setMainIcon(
        CAdImpActiveTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        // On the native path val goes unchanged in lParam of message 1140 with wParam 0, whether
        // it is text or a small value. The managed path compares the pointer value with the four
        // values GetIcon produces: 65533 Information, 65535 Warning, 65534 Error, 65532 Shield.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1140u, 0u, (System.Int32)val);
        }
        else if ((nint)val == 65533)
        {
            System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
            ((Autodesk.Windows.ActiveTaskDialog)gch2.Target).UpdateMainIcon(Autodesk.Windows.TaskDialogIcon.Information);
        }
        else if ((nint)val == 65535)
        {
            System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
            ((Autodesk.Windows.ActiveTaskDialog)gch3.Target).UpdateMainIcon(Autodesk.Windows.TaskDialogIcon.Warning);
        }
        else if ((nint)val == 65534)
        {
            System.IntPtr m_handle4 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch4 = ((System.Runtime.InteropServices.GCHandle)m_handle4);
            ((Autodesk.Windows.ActiveTaskDialog)gch4.Target).UpdateMainIcon(Autodesk.Windows.TaskDialogIcon.Error);
        }
        else if ((nint)val == 65532)
        {
            System.IntPtr m_handle5 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch5 = ((System.Runtime.InteropServices.GCHandle)m_handle5);
            ((Autodesk.Windows.ActiveTaskDialog)gch5.Target).UpdateMainIcon(Autodesk.Windows.TaskDialogIcon.Shield);
        }
        else if (hInstance != null)
        {
            // Any other value is loaded as an icon resource from hInstance. A null hInstance
            // leaves the icon unchanged, and a failed load passes a null Icon on to
            // UpdateMainIcon.
            HICON__* hIcon = LoadIconW(hInstance, val);
            System.Drawing.Icon icon;
            if (hIcon == null)
            {
                icon = null;
            }
            else
            {
                // Icon.FromHandle does not take ownership, so the loaded HICON is not destroyed
                // when the managed Icon is.
                icon = System.Drawing.Icon.FromHandle(((System.IntPtr)(void*)hIcon));
            }
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).UpdateMainIcon(icon);
        }
    }

    internal static unsafe void setFooterIcon(
        CAdImpActiveTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        // Same rules as setMainIcon, with wParam 1 on the native path and UpdateFooterIcon on the
        // managed path.
        System.UInt32 hDialog = (System.UInt32)(*(int*)((nint)pData + 4));
        if (hDialog != 0u)
        {
            SendMessageW((HWND__*)hDialog, 1140u, 1u, (System.Int32)val);
        }
        else if ((nint)val == 65533)
        {
            System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
            ((Autodesk.Windows.ActiveTaskDialog)gch2.Target).UpdateFooterIcon(Autodesk.Windows.TaskDialogIcon.Information);
        }
        else if ((nint)val == 65535)
        {
            System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
            ((Autodesk.Windows.ActiveTaskDialog)gch3.Target).UpdateFooterIcon(Autodesk.Windows.TaskDialogIcon.Warning);
        }
        else if ((nint)val == 65534)
        {
            System.IntPtr m_handle4 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch4 = ((System.Runtime.InteropServices.GCHandle)m_handle4);
            ((Autodesk.Windows.ActiveTaskDialog)gch4.Target).UpdateFooterIcon(Autodesk.Windows.TaskDialogIcon.Error);
        }
        else if ((nint)val == 65532)
        {
            System.IntPtr m_handle5 = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch5 = ((System.Runtime.InteropServices.GCHandle)m_handle5);
            ((Autodesk.Windows.ActiveTaskDialog)gch5.Target).UpdateFooterIcon(Autodesk.Windows.TaskDialogIcon.Shield);
        }
        else if (hInstance != null)
        {
            HICON__* hIcon = LoadIconW(hInstance, val);
            System.Drawing.Icon icon;
            if (hIcon == null)
            {
                icon = null;
            }
            else
            {
                icon = System.Drawing.Icon.FromHandle(((System.IntPtr)(void*)hIcon));
            }
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 8));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ActiveTaskDialog)gch.Target).UpdateFooterIcon(icon);
        }
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableTitle(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        // Looks the id up in the shared settings dictionary; an unknown id returns false and
        // changes nothing. Both pointers are copied into managed strings, with a null pointer
        // becoming an empty string.
        Autodesk.Windows.HideableDialogSettings adv =
            null;
        System.String id = new System.String(pszId);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (!((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch2.Target).TryGetValue(id, out adv))
        {
            return false;
        }
        System.String title = new System.String(pszValue);
        adv.Title = title;
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableCategory(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        // The Category, Application and Preview setters repeat setHideableTitle's lookup and
        // return rules and differ only in the property they write.
        Autodesk.Windows.HideableDialogSettings adv =
            null;
        System.String id = new System.String(pszId);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (!((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch2.Target).TryGetValue(id, out adv))
        {
            return false;
        }
        System.String nCategory = new System.String(pszValue);
        adv.Category = nCategory;
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableApplication(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        Autodesk.Windows.HideableDialogSettings adv =
            null;
        System.String id = new System.String(pszId);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (!((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch2.Target).TryGetValue(id, out adv))
        {
            return false;
        }
        System.String nAppName = new System.String(pszValue);
        adv.Application = nAppName;
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideablePreview(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        Autodesk.Windows.HideableDialogSettings adv =
            null;
        System.String id = new System.String(pszId);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (!((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch2.Target).TryGetValue(id, out adv))
        {
            return false;
        }
        System.String nPrev = new System.String(pszValue);
        adv.Preview = nPrev;
        return true;
    }

    internal static unsafe System.Int32 getHideableResult(CAdImpHideableDialogSettingsDictionary* dlgDict, System.Char* pszId)
    {
        // Returns 0 for an unknown id, which is the same value a stored Result of 0 produces;
        // containsHideable tells the two cases apart.
        Autodesk.Windows.HideableDialogSettings adv =
            null;
        System.String id = new System.String(pszId);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (!((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch2.Target).TryGetValue(id, out adv))
        {
            return 0;
        }
        return adv.Result;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableResult(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Int32 nResult)
    {
        // nResult is stored unchanged once the id is found; an unknown id returns false.
        Autodesk.Windows.HideableDialogSettings adv =
            null;
        System.String id = new System.String(pszId);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (!((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch2.Target).TryGetValue(id, out adv))
        {
            return false;
        }
        adv.Result = nResult;
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean containsHideable(CAdImpHideableDialogSettingsDictionary* dlgDict, System.Char* pszId)
    {
        // ContainsKey is called with a managed copy of pszId, so matching follows the dictionary's
        // own key comparison.
        System.String id = new System.String(pszId);
        System.IntPtr m_handle = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return ((System.Collections.Generic.Dictionary<System.String, Autodesk.Windows.HideableDialogSettings>)gch.Target).ContainsKey(id);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean addHideableSetting(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszTitle,
        System.Char* pszCategory,
        System.Char* pszAppName,
        System.Char* pszPreview)
    {
        // A null or empty id is rejected before any settings object is created.
        if (pszId == null || *pszId == '\0')
        {
            return false;
        }
        Autodesk.Windows.HideableDialogSettings nVal =
            new Autodesk.Windows.HideableDialogSettings();
        nVal.Id = new System.String(pszId);
        // Each optional field is set only for non-null, non-empty text, so an empty title leaves
        // Title at its default instead of setting it to "".
        if (pszTitle != null && *pszTitle != '\0')
        {
            nVal.Title = new System.String(pszTitle);
        }
        if (pszCategory != null && *pszCategory != '\0')
        {
            nVal.Category = new System.String(pszCategory);
        }
        if (pszAppName != null && *pszAppName != '\0')
        {
            nVal.Application = new System.String(pszAppName);
        }
        if (pszPreview != null && *pszPreview != '\0')
        {
            nVal.Preview = new System.String(pszPreview);
        }
        // The new settings object goes to HideableDialogSettingsDictionary.Add, which decides how
        // a duplicate id is handled; true is returned whenever Add does not throw.
        System.IntPtr m_handle = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.HideableDialogSettingsDictionary)gch.Target).Add(nVal);
        return true;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean addHideableSettingFromDialog(
        CAdImpHideableDialogSettingsDictionary* dlgDict,
        CAdTaskDialog* taskDlg)
    {
        // Builds a fresh managed TaskDialog and fills it with copyToManagedTaskDialog from the
        // native implementation block, whose pointer sits at offset 0 of taskDlg. That dialog is
        // then added to the dictionary, and true is returned unless a step throws.
        Autodesk.Windows.TaskDialog nVal =
            new Autodesk.Windows.TaskDialog();
        copyToManagedTaskDialog((CAdImpTaskDialog*)(*(int*)taskDlg), nVal);
        System.IntPtr m_handle = new System.IntPtr(*(int*)dlgDict);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        ((Autodesk.Windows.HideableDialogSettingsDictionary)gch.Target).Add(nVal);
        return true;
    }

    /// <summary>
    /// Maps the four stock TaskDialogIcon values to the small pointer values that setMainIcon and
    /// setFooterIcon recognise: Information 65533, Warning 65535, Error 65534, Shield 65532. Any
    /// other value returns null.
    /// </summary>
    internal static unsafe System.Char* GetIcon(Autodesk.Windows.TaskDialogIcon val)
    {
        if (val == Autodesk.Windows.TaskDialogIcon.Information)
        {
            return (System.Char*)65533;
        }
        if (val == Autodesk.Windows.TaskDialogIcon.Warning)
        {
            return (System.Char*)65535;
        }
        if (val == Autodesk.Windows.TaskDialogIcon.Error)
        {
            return (System.Char*)65534;
        }
        if (val == Autodesk.Windows.TaskDialogIcon.Shield)
        {
            return (System.Char*)65532;
        }
        return null;
    }

    internal static unsafe System.Drawing.Icon GetIconFromResource(
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        // Returns null when LoadIconW fails; otherwise an Icon that wraps, but does not own, the
        // loaded handle.
        HICON__* hIcon = LoadIconW(hInstance, val);
        if (hIcon == null)
        {
            return null;
        }
        return System.Drawing.Icon.FromHandle(((System.IntPtr)(void*)hIcon));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean TaskDialogCallbackXp(
        Autodesk.Windows.ActiveTaskDialog dlg,
        Autodesk.Windows.TaskDialogEventArgs args,
        System.Object obj)
    {
        // The native implementation pointer arrives boxed as an Int32 in obj. obj must hold a
        // boxed Int32 or the unboxing cast throws, and a zero value returns false without
        // dispatching.
        CAdImpTaskDialog* dialog = (CAdImpTaskDialog*)(System.Int32)obj;
        if (dialog == null)
        {
            return false;
        }
        return onTaskDialogCallback(dialog, dlg, args);
    }

    internal static unsafe System.Int32 TaskDialogCallbackVista(
        HWND__* hwnd,
        System.UInt32 msg,
        System.UInt32 wParam,
        System.Int32 lParam,
        System.Int32 lpRefData)
    {
        // With no reference data there is no dialog to forward to, so an error HRESULT is returned
        // instead of calling onTaskDialogCallback.
        if (lpRefData == 0)
        {
            return -2147467261;
        }
        System.Int32 result;
        // lpRefData carries the native implementation pointer; the bool from onTaskDialogCallback
        // is returned to the native caller as 1 or 0.
        if (!onTaskDialogCallback((CAdImpTaskDialog*)lpRefData, hwnd, msg, wParam, lParam))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeDialogHandle(ActiveDialogHandle* dst)
    {
        // Releases the GCHandle at offset 0 and zeroes the slot, the same sequence as the other
        // free methods in this file.
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean compareTipKeys(
        TIP_KEY_COMP* p,
        TIP_MAP_KEY* key1,
        TIP_MAP_KEY* key2)
    {
        // Orders keys by their first 32-bit field and then by the second at offset 4, both
        // compared unsigned. Equal keys return false, giving the strict ordering a tree map needs.
        // Example: (1, 9) before (2, 0) is true; (3, 5) before (3, 4) is false.
        System.UInt32 key1Val = (System.UInt32)(*(int*)key1);
        System.UInt32 key2Val = (System.UInt32)(*(int*)key2);
        if (key1Val != key2Val)
        {
            return key1Val < key2Val;
        }
        return (System.UInt32)(*(int*)((nint)key1 + 4)) < (System.UInt32)(*(int*)((nint)key2 + 4));
    }

    internal static unsafe void freeTipMapValueAt(std.TipMapEntry* _Pnode)
    {
        // The value part of the entry starts 8 bytes into it, and the string member is 16 bytes
        // into the value, so the string destroyed sits 24 bytes past _Pnode.
        TIP_MAP_VALUE* _Val = (TIP_MAP_VALUE*)((nint)_Pnode + 8);
        destroyString((ATL.NativeValue*)((nint)_Val + 16));
    }

    internal static unsafe void freeTipMapValue(TIP_MAP_VALUE* dst)
    {
        destroyString((ATL.NativeValue*)((nint)dst + 16));
    }

    internal static unsafe void closeToolTip(CAdImpToolTip* dst)
    {
        // Offset 24 of the tooltip block holds the GCHandle of the managed ToolTip. When no
        // tooltip has been created yet the Target is null and nothing happens; otherwise it closes
        // with the same true argument hideToolTip passes for an immediate close.
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).Close(true);
        }
    }

    /// <summary>
    /// Returns 1 without creating anything; the managed tooltip is created on demand by
    /// showToolTipAt and setToolTipContent.
    /// </summary>
    internal static unsafe System.Int32 initToolTip(
        CAdImpToolTip* pData,
        CWnd* pParentWnd,
        System.UInt32 dwStyle)
    {
        return 1;
    }

    internal static unsafe void startToolTipTimer(
        CAdImpToolTip* pData,
        System.Object timerObj,
        System.ValueType timerData)
    {
        // si(pData) runs first. After that, the handle at offset 48 is checked for a TimerMgr, and
        // Start is called only when one is there.
        si(pData);
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 48));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 48));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((TimerMgr)gch.Target).Start(timerObj, timerData);
        }
    }

    /// <summary>
    /// Reads the Int32 show flag stored at offset 36 of the tooltip block.
    /// </summary>
    internal static unsafe System.Int32 getShowFlag(CAdImpToolTip* pData)
    {
        return *(int*)((nint)pData + 36);
    }

    internal static unsafe void reshowToolTip(CAdImpToolTip* dst)
    {
        // Closes and then shows the existing tooltip again; nothing happens when no tooltip has
        // been created.
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
            ((Autodesk.Windows.ToolTip)gch3.Target).Close();
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).Show();
        }
    }

    internal static unsafe void hideToolTip(CAdImpToolTip* dst, System.Int32 bImmediately)
    {
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            // Any nonzero bImmediately is passed as true to ToolTip.Close.
            bool nVal = bImmediately != 0;
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).Close(nVal);
        }
    }

    /// <summary>
    /// Writes the activate flag at offset 40 as given; no managed object is touched.
    /// </summary>
    internal static unsafe void setActivateFlag(
        CAdImpToolTip* pData,
        System.Int32 bActivate)
    {
        *(int*)((nint)pData + 40) = bActivate;
    }

    /// <summary>Determine if a tool tip is being displayed</summary>
    internal static unsafe System.Int32 isToolTipOpen(CAdImpToolTip* pData)
    {
        // Reports 0 when no tooltip exists, otherwise WPF's IsOpen state as 1 or 0.
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)pData + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)pData + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            return ((System.Windows.Controls.ToolTip)gch.Target).IsOpen ? 1 : 0;
        }
        return 0;
    }

    internal static unsafe void showToolTipAt(CAdImpToolTip* dst, System.Int32 x, System.Int32 y)
    {
        // Creates the managed tooltip on first use. The second check covers the case where the
        // handle is still empty afterwards, and then nothing is shown.
        System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
        if (gch3.Target == null)
        {
            createManagedToolTip(dst);
        }
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).Show(x, y);
        }
    }

    internal static unsafe System.Int32 exchangeMaxWidth(CAdImpToolTip* dst, System.Int32 iWidth)
    {
        // Swaps in the new maximum width and returns the previous one truncated to Int32. Example:
        // with MaxWidth 300.7 and iWidth 400, 300 is returned and MaxWidth becomes 400. Without a
        // tooltip, 0 is returned and nothing changes.
        System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
        if (gch3.Target != null)
        {
            System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
            System.Int32 iOldWidth = ((System.Int32)((System.Windows.FrameworkElement)gch2.Target).MaxWidth);
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((System.Windows.FrameworkElement)gch.Target).MaxWidth = ((System.Double)iWidth);
            return iOldWidth;
        }
        return 0;
    }

    /// <summary>Query the maximum width of the tool tip</summary>
    internal static unsafe System.Int32 getMaxWidth(CAdImpToolTip* dst)
    {
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            return (System.Int32)((System.Windows.FrameworkElement)gch.Target).MaxWidth;
        }
        return 0;
    }

    /// <summary>Return the always-tip flag.</summary>
    internal static unsafe System.Int32 getAlwaysTipFlag(CAdImpToolTip* pData)
    {
        // The always-tip flag is the Int32 at offset 44; setAlwaysTipFlag writes the same slot as
        // given.
        return *(int*)((nint)pData + 44);
    }

    /// <summary>Set the always-tip flag.</summary>
    internal static unsafe void setAlwaysTipFlag(
        CAdImpToolTip* pData,
        System.Int32 bAlwaysTip)
    {
        *(int*)((nint)pData + 44) = bAlwaysTip;
    }

    /// <summary>Flag to enable turning tooltips on and off</summary>
    internal static void setToolTipsEnabled(System.Int32 bToolTipsFlag)
    {
        // toolTipsEnabled is a static field, not part of any tooltip block, so the value is shared
        // across calls for every tooltip instance.
        toolTipsEnabled = bToolTipsFlag;
    }

    internal static unsafe void setBackgroundColors(
        CAdImpToolTip* dst,
        System.UInt32 clrStart,
        System.UInt32 clrEnd)
    {
        System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
        if (gch3.Target != null)
        {
            // clrStart and clrEnd use the 0x00BBGGRR layout, with red in bits 0 to 7, green in 8
            // to 15 and blue in 16 to 23. Example: 0x00336699 gives R 0x99, G 0x66, B 0x33. Alpha
            // is forced to 255, and bits above 23 are dropped.
            System.Windows.Media.Color nColor =
                new System.Windows.Media.Color();
            nColor.A = 255;
            nColor.R = ((System.Byte)clrStart);
            nColor.G = ((System.Byte)((System.UInt16)clrStart >> 8));
            nColor.B = ((System.Byte)(clrStart >> 16));
            System.Windows.Media.Color endColor =
                new System.Windows.Media.Color();
            endColor.A = 255;
            endColor.R = ((System.Byte)clrEnd);
            endColor.G = ((System.Byte)((System.UInt16)clrEnd >> 8));
            endColor.B = ((System.Byte)(clrEnd >> 16));
            System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
            ((Autodesk.Windows.ToolTip)gch2.Target).BackgroundStartColor = nColor;
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).BackgroundEndColor = endColor;
        }
    }

    internal static unsafe void getBackgroundColors(
        CAdImpToolTip* dst,
        System.UInt32* clrStart,
        System.UInt32* clrEnd)
    {
        System.IntPtr m_handle4 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch4 = ((System.Runtime.InteropServices.GCHandle)m_handle4);
        if (gch4.Target != null)
        {
            System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
            // Rebuilds the same layout as R | G << 8 | B << 16, leaving bits 24 to 31 at 0 and
            // reporting no alpha. Example: R 0x99, G 0x66, B 0x33 give 0x00336699. Nothing is
            // written to clrStart or clrEnd when no tooltip exists.
            System.Windows.Media.Color startRed =
                ((Autodesk.Windows.ToolTip)gch3.Target).BackgroundStartColor;
            System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
            System.Windows.Media.Color startGreen = ((Autodesk.Windows.ToolTip)gch2.Target).BackgroundStartColor;
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            System.Windows.Media.Color startBlue = ((Autodesk.Windows.ToolTip)gch.Target).BackgroundStartColor;
            (*clrStart) =
                startRed.R | ((startGreen.G | ((System.UInt32)startBlue.B << 8)) << 8);
            System.IntPtr m_handle5 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch5 = ((System.Runtime.InteropServices.GCHandle)m_handle5);
            System.Windows.Media.Color endRed =
                ((Autodesk.Windows.ToolTip)gch5.Target).BackgroundEndColor;
            System.IntPtr m_handle6 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch6 = ((System.Runtime.InteropServices.GCHandle)m_handle6);
            System.Windows.Media.Color endGreen = ((Autodesk.Windows.ToolTip)gch6.Target).BackgroundEndColor;
            System.IntPtr m_handle7 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch7 = ((System.Runtime.InteropServices.GCHandle)m_handle7);
            System.Windows.Media.Color endBlue =
                ((Autodesk.Windows.ToolTip)gch7.Target).BackgroundEndColor;
            (*clrEnd) =
                endRed.R | ((endGreen.G | ((System.UInt32)endBlue.B << 8)) << 8);
        }
    }

    internal static unsafe void setFadeInTime(CAdImpToolTip* dst, System.UInt32 iTime)
    {
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).FadeInTime = ((System.Int32)iTime);
        }
    }

    internal static unsafe void setFadeOutTime(CAdImpToolTip* dst, System.UInt32 iTime)
    {
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((Autodesk.Windows.ToolTip)gch.Target).FadeOutTime = ((System.Int32)iTime);
        }
    }

    internal static unsafe System.UInt32 getDelay(CAdImpToolTip* pData)
    {
        // A per-tooltip delay of 0 at offset 52 means the shared defaultInitialDelay applies.
        // Example: with 0 stored and a default of 500, 500 is returned; with 200 stored, 200.
        System.UInt32 delay = (System.UInt32)(*(int*)((nint)pData + 52));
        System.UInt32 result;
        if (delay != 0u)
        {
            result = delay;
        }
        else
        {
            result = defaultInitialDelay;
        }
        return result;
    }

    internal static unsafe System.Int32 isToolTipVisible(CAdImpToolTip* dst)
    {
        // Returns 1 only when both the tooltip handle at offset 24 and the timer handle at offset
        // 48 have targets; unlike isToolTipOpen, it does not ask WPF whether the popup is open.
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 48));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            if (gch.Target != null)
            {
                return 1;
            }
        }
        return 0;
    }

    internal static unsafe System.Object createToolTipContent(CAdImpToolTip* dst, ATL.NativeValue* strContent, HWND__* hwnd)
    {
        // Empty native text yields null content; otherwise the content is a managed string copy of
        // the text.
        if (isStringEmpty((ATL.i*)strContent))
        {
            return null;
        }
        System.String content = new System.String(getStringBuffer((ATL.i*)strContent));
        return content;
    }

    /// <summary>Replace the content of the tool tip and show it.</summary>
    internal static unsafe void setToolTipContent(CAdImpToolTip* dst, System.Object content)
    {
        System.IntPtr m_handle3 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch3 = ((System.Runtime.InteropServices.GCHandle)m_handle3);
        if (gch3.Target == null)
        {
            createManagedToolTip(dst);
        }
        System.IntPtr m_handle2 = new System.IntPtr(*(int*)((nint)dst + 24));
        System.Runtime.InteropServices.GCHandle gch2 = ((System.Runtime.InteropServices.GCHandle)m_handle2);
        if (gch2.Target != null)
        {
            // The content is first cleared to null and then set, so assigning the same object
            // again still registers as a change; the tooltip is then shown.
            System.IntPtr m_handle = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            ((System.Windows.Controls.ContentControl)gch.Target).Content = null;
            System.IntPtr m_handle5 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch5 = ((System.Runtime.InteropServices.GCHandle)m_handle5);
            ((System.Windows.Controls.ContentControl)gch5.Target).Content = content;
            System.IntPtr m_handle6 = new System.IntPtr(*(int*)((nint)dst + 24));
            System.Runtime.InteropServices.GCHandle gch6 = ((System.Runtime.InteropServices.GCHandle)m_handle6);
            ((Autodesk.Windows.ToolTip)gch6.Target).Show();
        }
    }

    /// <summary>Return the default initial delay.</summary>
    internal static uint getDefaultDelay()
    {
        return defaultInitialDelay;
    }

    /// <summary>Flag to specify an alternative initial delay</summary>
    internal static void setDefaultDelay(uint nDelay)
    {
        // getDelay uses this value for any tooltip whose own delay at offset 52 is 0.
        defaultInitialDelay = nDelay;
    }

    /// <summary>Set the context help file.</summary>
    internal static unsafe void setContextHelpFile(CAdImpWthToolTip* pData, ATL.NativeValue* strContextHelpFile)
    {
        // CAdImpWthToolTip keeps the help file string at offset 56 and the prefix at offset 60;
        // assignString copies the caller's string into that slot.
        assignString((ATL.NativeValue*)((nint)pData + 56), strContextHelpFile);
    }

    /// <summary>Set the context help prefix.</summary>
    internal static unsafe void setContextHelpPrefix(CAdImpWthToolTip* pData, ATL.NativeValue* strContextHelpPrefix)
    {
        assignString((ATL.NativeValue*)((nint)pData + 60), strContextHelpPrefix);
    }

    /// <summary>Get the context help file.</summary>
    /// <returns>The current context help file</returns>
    internal static unsafe System.Char* getContextHelpFile(CAdImpWthToolTip* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 56));
    }

    /// <summary>Get the context help prefix.</summary>
    /// <returns>The current context help prefix</returns>
    internal static unsafe System.Char* getContextHelpPrefix(CAdImpWthToolTip* pData)
    {
        return getStringBuffer((ATL.i*)((nint)pData + 60));
    }

    internal static unsafe System.UInt32 computeContextHelpId(
        System.UInt32 dwContextId,
        ATL.NativeValue* contextHelpPrefix)
    {
        System.UInt32 outId;
        // Only the low 16 bits decide the special case. If they are 1 through 9, the result is
        // those 16 bits with the top bit set, and the prefix is ignored. Example: 0x00010005 has
        // low bits 5, so the result is 0x80000005. A low half of 0 gives -1, which the uint cast
        // makes large, so 0 is not special.
        System.UInt16 u16ContextId = ((System.UInt16)dwContextId);
        System.Int32 found = 0;
        if ((System.UInt32)(u16ContextId - 1) <= 8u)
        {
            dwContextId = u16ContextId | 2147483648u;
            found = 1;
        }
        outId = dwContextId;
        // Otherwise, with a non-empty prefix, its first four code units are packed one per byte
        // from the top down and XORed with the full id; a code unit above 0xFF spills into the
        // byte above it. Example: prefix "ABCD" packs to 0x41424344, and id 0x64 gives 0x41424320.
        if (found == 0 && !isStringEmpty((ATL.i*)contextHelpPrefix))
        {
            System.UInt32 hashVal = (System.UInt32)getCharAt((ATL.i*)contextHelpPrefix, 0) << 8;
            hashVal = (getCharAt((ATL.i*)contextHelpPrefix, 1) | hashVal) << 8;
            hashVal = (getCharAt((ATL.i*)contextHelpPrefix, 2) | hashVal) << 8;
            outId = (getCharAt((ATL.i*)contextHelpPrefix, 3) | hashVal) ^ dwContextId;
        }
        return outId;
    }

    /// <summary>
    /// Fills a two-word iterator: offset 0 gets the container pointer, and offset 4 gets the value
    /// stored at offset 4 of the container.
    /// </summary>
    internal static unsafe std.at.iterator* beginIterator(
        std.at* this0,
        std.at.iterator* iter)
    {
        *(int*)((nint)iter + 4) = *(int*)((nint)this0 + 4);
        *(int*)iter = (int)this0;
        return iter;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeDialog(DialogHandle* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe DialogHandle* setDialogTarget(
        DialogHandle* dst,
        Autodesk.Windows.ToolTip nVal)
    {
        // Retargets the existing handle at nVal without allocating, so dst must already hold a
        // valid handle; setTimerTarget below does the same for a TimerMgr.
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = nVal;
        return dst;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeTimer(TimerHandle* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe TimerHandle* setTimerTarget(
        TimerHandle* dst,
        TimerMgr aObj)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = aObj;
        return dst;
    }

    internal static unsafe TimerMgr getTimerTarget(TimerHandle* src)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)src);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return (TimerMgr)gch.Target;
    }

    internal static unsafe Autodesk.Windows.ContentSource getContentSource(ContentSourceHandle* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return (Autodesk.Windows.ContentSource)gch.Target;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean iteratorEquals(
        std.at.const_iterator* this0,
        std.at.const_iterator* _Right)
    {
        // Comparing iterators from different containers, or from a null container, is reported
        // through _invalid_parameter_noinfo before the node pointers at offset 4 are compared.
        System.UInt32 container = (System.UInt32)(*(int*)this0);
        if (container == 0u || (System.Int32)container != *(int*)_Right)
        {
            _invalid_parameter_noinfo();
        }
        return *(int*)((nint)this0 + 4) == *(int*)((nint)_Right + 4);
    }

    internal static unsafe void freeMapEntry(std.be* this0)
    {
        TIP_MAP_VALUE* _Other0 = (TIP_MAP_VALUE*)((nint)this0 + 8);
        destroyString((ATL.NativeValue*)((nint)_Other0 + 16));
    }

    /// <summary>
    /// Tree-node byte accessors: offsets 41 and 42 hold one-byte flags, and destroyTree stops at a
    /// node whose byte at 42 is nonzero.
    /// </summary>
    internal static unsafe System.SByte* getNodeFlagA(std.bf._Node* _Pnode)
    {
        return (System.SByte*)((nint)_Pnode + 41);
    }

    internal static unsafe System.SByte* getNodeFlagB(std.bf._Node* _Pnode)
    {
        return (System.SByte*)((nint)_Pnode + 42);
    }

    /// <summary>
    /// The node's key starts at offset 12, after the three 4-byte links at offsets 0, 4 and 8 that
    /// the next three accessors return.
    /// </summary>
    internal static unsafe TIP_MAP_KEY* getNodeKeyPtr(std.bf._Node* _Pnode)
    {
        return (TIP_MAP_KEY*)((nint)_Pnode + 12);
    }

    internal static unsafe std.bf._Node** getNodeHeadPtr(std.bf._Node* _Pnode)
    {
        return (std.bf._Node**)_Pnode;
    }

    internal static unsafe std.bf._Node** getNodeLeftPtr(std.bf._Node* _Pnode)
    {
        return (std.bf._Node**)((nint)_Pnode + 4);
    }

    internal static unsafe std.bf._Node** getNodeRightPtr(std.bf._Node* _Pnode)
    {
        return (std.bf._Node**)((nint)_Pnode + 8);
    }

    internal static unsafe void destroyTree(
        std.at* this0,
        std.bf._Node* _Rootnode)
    {
        // Recursive on one side and iterative on the other. For each node it first destroys the
        // subtree linked at offset 8 and then steps to the node linked at offset 0. It destroys
        // the current node's string, 12 + 8 + 16 = 36 bytes in, and frees the node.
        std.bf._Node* _Pnode = _Rootnode;
        // A node whose byte at 42 is nonzero ends the walk, and such a node is itself never freed
        // here.
        if (*(System.SByte*)((nint)_Rootnode + 42) == 0)
        {
            do
            {
                destroyTree(this0, (std.bf._Node*)(*(int*)((nint)_Pnode + 8)));
                _Pnode = (std.bf._Node*)(*(int*)_Pnode);
                std.be* entry = (std.be*)((nint)_Rootnode + 12);
                TIP_MAP_VALUE* _Val = (TIP_MAP_VALUE*)((nint)entry + 8);
                destroyString((ATL.NativeValue*)((nint)_Val + 16));
                delete((void*)_Rootnode);
                _Rootnode = _Pnode;
            }
            while (*(System.SByte*)((nint)_Pnode + 42) == 0);
        }
    }

    internal static unsafe std.bf._Node** getTreeHeadPtr(std.at* this0)
    {
        // Reads the pointer held at offset 4 of the container and returns the address 4 bytes past
        // the place it points to.
        return (std.bf._Node**)(*(int*)((nint)this0 + 4) + 4);
    }

    internal static unsafe void deallocateNode(
        std.bg* p,
        std.bf._Node* _Ptr,
        System.UInt32 count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe void destroyNodeValue(std.bg* p, std.bf._Node* _Ptr)
    {
        // Destroys only the string inside the node's value and leaves the node's memory for
        // deallocateNode to free.
        std.be* entry = (std.be*)((nint)_Ptr + 12);
        TIP_MAP_VALUE* _Other0 = (TIP_MAP_VALUE*)((nint)entry + 8);
        destroyString((ATL.NativeValue*)((nint)_Other0 + 16));
    }

    internal static unsafe std.at.iterator* advanceIterator(std.at.iterator* this0)
    {
        // Advances in place through the const-iterator routine and returns the same iterator
        // pointer.
        advanceConstIterator((std.at.const_iterator*)this0);
        return this0;
    }

    /// <summary>
    /// The key is the first part of an entry, so the entry's address is also the key's address.
    /// </summary>
    internal static unsafe TIP_MAP_KEY* castToKey(std.be* _Val)
    {
        return (TIP_MAP_KEY*)_Val;
    }

    internal static unsafe void delete(void* this0, void* p)
    {
    }

    internal static unsafe System.SByte* getLogicErrorMessage(std.logic_error* this0)
    {
        // The message string lives 12 bytes into the logic_error object.
        return getMessageText((std.@string*)((nint)this0 + 12));
    }

    internal static unsafe CAdMenuBrowserMenu* assignMenuBrowserMenu(
        CAdMenuBrowserMenu* this0,
        CAdMenuBrowserMenu* rhs)
    {
        // Self-assignment is skipped. Otherwise a new 12-byte implementation is copy-constructed
        // from rhs's implementation, whose pointer sits at offset 4, and stored at offset 4 of
        // this0.
        if ((nint)this0 != (nint)rhs)
        {
            CAdImpMenuBrowserMenu* impl = (CAdImpMenuBrowserMenu*)@new(12u);
            CAdImpMenuBrowserMenu* created;
            try
            {
                if (impl != null)
                {
                    created = copyConstructMenuImpl(impl, (CAdImpMenuBrowserMenu*)(*(int*)((nint)rhs + 4)));
                }
                else
                {
                    created = null;
                }
            }
            catch
            {
                // If copy construction throws, the new block is freed and the exception rethrown;
                // this0 keeps its previous implementation pointer because the store happens only
                // after the try.
                delete((void*)impl);
                throw;
            }
            *(int*)((nint)this0 + 4) = (int)created;
        }
        return this0;
    }

    /// <summary>Add a sub item to a menu</summary>
    internal static unsafe void addItemToMenu(
        CAdMenuBrowserMenu* this0,
        CAdMenuBrowserMenuItem* newItem)
    {
        // Each public wrapper keeps its implementation pointer at offset 4; the forwarding methods
        // that follow unwrap the menu, and any item arguments, and then call the
        // implementation-level method.
        addMenuItem((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)newItem + 4)));
    }

    /// <summary>Insert a sub item into a menu at the given index.</summary>
    internal static unsafe void insertItemInMenu(
        CAdMenuBrowserMenu* this0,
        CAdMenuBrowserMenuItem* newItem,
        System.Int32 idx)
    {
        insertMenuItem((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)newItem + 4)), idx);
    }

    /// <summary>Remove a menu item from the parent menu.</summary>
    internal static unsafe void removeItemFromMenu(
        CAdMenuBrowserMenu* this0,
        CAdMenuBrowserMenuItem* item)
    {
        removeMenuItem((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)item + 4)));
    }

    /// <summary>Add an item to the OpenedFileList</summary>
    internal static unsafe void addRecentFile(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* filename,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bPinned,
        ATL.CTime* accessTime)
    {
        // Forwards the file name, pin flag and access time, together with the menu's
        // implementation, to lu.
        lu((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), filename, bPinned, accessTime);
    }

    internal static unsafe void addOpenedFileToMenu(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* filename,
        ATL.NativeValue* docTitle,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bActive)
    {
        addOpenedFile((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), filename, docTitle, bActive);
    }

    internal static unsafe void addRecentActionToMenu(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* actionPath,
        ATL.NativeValue* actionMacro,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bPinned)
    {
        addRecentAction((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), actionPath, actionMacro, bPinned);
    }

    /// <summary>Remove an item from the openedFile list</summary>
    internal static unsafe void removeFileFromMenu(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* filename)
    {
        removeOpenedFile((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), filename);
    }

    internal static unsafe void clearMenu(CAdMenuBrowserMenu* this0)
    {
        ly((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)));
    }

    /// <summary>Clear the sub items of the footer menus.</summary>
    internal static unsafe void clearMenuFooters(CAdMenuBrowserMenu* pData)
    {
        clearFooterMenus((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)));
    }

    /// <summary>Find an item by its ID and return it in the result item object.</summary>
    /// <returns>True if the item was found, else false.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean findItemById(
        CAdMenuBrowserMenu* pData,
        ATL.NativeValue* id,
        CAdMenuBrowserMenuItem* resultItem,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bSearchInLazyNodes)
    {
        // Returns false before any search when the result item has no implementation, because a
        // found item is delivered by retargeting that implementation's handle.
        System.UInt32 resultHandle = (System.UInt32)(*(int*)((nint)resultItem + 4));
        if (0u == resultHandle)
        {
            return false;
        }
        return findMenuItemById((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)), id, (CAdImpMenuBrowserMenuItem*)resultHandle, bSearchInLazyNodes);
    }

    /// <summary>Find an item by its header text and return it in the result item object.</summary>
    /// <returns>True if the item was found, else false.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean findItemByHeader(
        CAdMenuBrowserMenu* pData,
        ATL.NativeValue* header,
        CAdMenuBrowserMenuItem* resultItem,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bSearchInLazyNodes)
    {
        System.UInt32 resultHandle = (System.UInt32)(*(int*)((nint)resultItem + 4));
        if (0u == resultHandle)
        {
            return false;
        }
        return findMenuItemByHeader((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)), header, (CAdImpMenuBrowserMenuItem*)resultHandle, bSearchInLazyNodes);
    }

    /// <summary>Find an item by its macro and return it in the result item object.</summary>
    /// <returns>True if the item was found, else false.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean findItemByMacro(
        CAdMenuBrowserMenu* pData,
        ATL.NativeValue* macro,
        CAdMenuBrowserMenuItem* resultItem,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bSearchInLazyNodes)
    {
        System.UInt32 resultHandle = (System.UInt32)(*(int*)((nint)resultItem + 4));
        if (0u == resultHandle)
        {
            return false;
        }
        return findMenuItemByMacro((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)), macro, (CAdImpMenuBrowserMenuItem*)resultHandle, bSearchInLazyNodes);
    }

    /// <summary>Return the number of top-level menu items.</summary>
    internal static unsafe System.Int32 getMenuCount(CAdMenuBrowserMenu* pData)
    {
        return getMenuItemCount((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)));
    }

    /// <summary>Attach a native command target to the menu.</summary>
    internal static unsafe void setCommandTarget(
        CAdMenuBrowserMenu* this0,
        IAdMenuBrowserCommandTarget* pCmdTarget)
    {
        attachCommandTarget((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), pCmdTarget);
    }

    /// <summary>Change the theme name.</summary>
    internal static unsafe void setMenuTheme(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* themeName)
    {
        setThemeName((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), themeName);
    }

    /// <summary>Change the caption of the exit button.</summary>
    internal static unsafe void setExitCaption(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* caption)
    {
        setExitButtonCaption((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), caption);
    }

    /// <summary>Set the caption and the macro of the options button.</summary>
    internal static unsafe void setOptionsButton(
        CAdMenuBrowserMenu* this0,
        ATL.NativeValue* caption,
        ATL.NativeValue* macro)
    {
        setOptionsButtonText((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), caption, macro);
    }

    /// <summary>Enable disable the show option button.</summary>
    internal static unsafe void setOptionsVisible(
        CAdMenuBrowserMenu* this0,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bShowOptionButton)
    {
        setShowOptionButton((CAdImpMenuBrowserMenu*)(*(int*)((nint)this0 + 4)), bShowOptionButton);
    }

    /// <summary>Set the maximum number of recent files shown.</summary>
    internal static unsafe void setRecentFileLimit(
        CAdMenuBrowserMenu* pData,
        System.Int32 nMax)
    {
        setMaxRecentFiles((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)), nMax);
    }

    /// <summary>Set the maximum number of recent actions shown.</summary>
    internal static unsafe void setRecentActionLimit(
        CAdMenuBrowserMenu* pData,
        System.Int32 nMax)
    {
        setMaxRecentActions((CAdImpMenuBrowserMenu*)(*(int*)((nint)pData + 4)), nMax);
    }

    internal static unsafe CAdMenuBrowserMenuItem* assignMenuItem(
        CAdMenuBrowserMenuItem* this0,
        CAdMenuBrowserMenuItem* rhs)
    {
        // Same copy-and-replace pattern as assignMenuBrowserMenu, with an 8-byte implementation
        // block for a menu item.
        if ((nint)this0 != (nint)rhs)
        {
            CAdImpMenuBrowserMenuItem* impl = (CAdImpMenuBrowserMenuItem*)@new(8u);
            CAdImpMenuBrowserMenuItem* created;
            try
            {
                if (impl != null)
                {
                    created = copyConstructMenuItemImpl(impl, (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)rhs + 4)));
                }
                else
                {
                    created = null;
                }
            }
            catch
            {
                delete((void*)impl);
                throw;
            }
            *(int*)((nint)this0 + 4) = (int)created;
        }
        return this0;
    }

    /// <summary>Add a sub item to a menu item</summary>
    internal static unsafe void appendItem(
        CAdMenuBrowserMenuItem* this0,
        CAdMenuBrowserMenuItem* newItem)
    {
        appendMenuItem((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)newItem + 4)));
    }

    /// <summary>Insert a sub item into a menu item at the given index.</summary>
    internal static unsafe void insertItemAt(
        CAdMenuBrowserMenuItem* this0,
        CAdMenuBrowserMenuItem* newItem,
        System.Int32 idx)
    {
        insertSubItemAt((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)newItem + 4)), idx);
    }

    /// <summary>Add a sub item to a menu item after the specified sub-item. If insertAfter is NULL, then the item is inserted at the head of the menu.</summary>
    internal static unsafe void insertItemAfter(
        CAdMenuBrowserMenuItem* this0,
        CAdMenuBrowserMenuItem* newItem,
        CAdMenuBrowserMenuItem* insertAfter)
    {
        // A null insertAfter is passed down as a null implementation, so insertSubItemAfter puts
        // the item first; only a non-null wrapper is dereferenced.
        CAdImpMenuBrowserMenuItem* insertAfterImpl;
        if (insertAfter == null)
        {
            insertAfterImpl = null;
        }
        else
        {
            insertAfterImpl = (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)insertAfter + 4));
        }
        insertSubItemAfter((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)newItem + 4)), insertAfterImpl);
    }

    /// <summary>Remove a menu item from the parent menu.</summary>
    internal static unsafe void removeItem(
        CAdMenuBrowserMenuItem* this0,
        CAdMenuBrowserMenuItem* item)
    {
        removeSubItem((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)item + 4)));
    }

    /// <summary>Remove all sub menu items</summary>
    internal static unsafe void clearSubItems(CAdMenuBrowserMenuItem* this0)
    {
        clearSubItems((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)));
    }

    /// <summary>Return the count of sub-items</summary>
    internal static unsafe System.Int32 getSubItemCount(CAdMenuBrowserMenuItem* pData)
    {
        return getSubItemCount((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    /// <summary>Retrieve the parent of this item if it has one.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean isChildOf(
        CAdMenuBrowserMenuItem* pData,
        CAdMenuBrowserMenuItem* parent)
    {
        // Fills parent with this item's parent through tryGetParentItem and returns whether a
        // MenuBrowserMenuItem parent was found.
        return tryGetParentItem((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), (CAdImpMenuBrowserMenuItem*)(*(int*)((nint)parent + 4)));
    }

    /// <summary>
    /// The text getters that follow forward to item-level getters on the implementation found at
    /// offset 4 of the wrapper.
    /// </summary>
    internal static unsafe System.Char* getHeaderText(CAdMenuBrowserMenuItem* pData)
    {
        return getItemHeader((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    internal static unsafe System.Char* getUidText(CAdMenuBrowserMenuItem* pData)
    {
        return getItemUid((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    internal static unsafe System.Char* getMacroText(CAdMenuBrowserMenuItem* pData)
    {
        return getItemMacro((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    internal static unsafe System.Char* getDisplayNameText(CAdMenuBrowserMenuItem* pData)
    {
        return getItemDisplayName((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    internal static unsafe System.Char* getShortcutText(CAdMenuBrowserMenuItem* pData)
    {
        return getItemShortcut((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    /// <summary>Set the header text of a menu item.</summary>
    internal static unsafe void setItemHeaderText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newHeader)
    {
        setItemHeader((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newHeader);
    }

    internal static unsafe void setItemUidText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newID)
    {
        setItemUid((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newID);
    }

    internal static unsafe void setItemSysMenuIdValue(
        CAdMenuBrowserMenuItem* this0,
        System.UInt32 newID)
    {
        setItemSysMenuId((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newID);
    }

    internal static unsafe void setItemTagsText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newTag)
    {
        setItemTags((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newTag);
    }

    internal static unsafe void setItemMacroText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newMacro)
    {
        setItemMacro((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newMacro);
    }

    internal static unsafe void setItemDisplayNameText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newCmdName)
    {
        setItemDisplayName((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newCmdName);
    }

    internal static unsafe void setItemExpressionText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newExpression)
    {
        setItemExpression((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newExpression);
    }

    internal static unsafe void setItemShortcutText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newShortcut)
    {
        setItemShortcut((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newShortcut);
    }

    internal static unsafe void setItemHelpText(
        CAdMenuBrowserMenuItem* this0,
        ATL.NativeValue* newHelpString)
    {
        setItemHelpString((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)this0 + 4)), newHelpString);
    }

    internal static unsafe void setItemMessageHandle(
        CAdMenuBrowserMenuItem* pData,
        HWND__* hwnd)
    {
        setItemMessageReceiver((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), hwnd);
    }

    internal static unsafe void setItemBitmap(
        CAdMenuBrowserMenuItem* pData,
        CBitmap* pNewBitmap)
    {
        setItemIcon((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), pNewBitmap);
    }

    internal static unsafe void setItemGdiBitmap(
        CAdMenuBrowserMenuItem* pData,
        Gdiplus.Bitmap* pNewBitmap)
    {
        my((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), pNewBitmap);
    }

    internal static unsafe void setItemEnabledFlag(
        CAdMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bEnable)
    {
        setItemEnabled((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), bEnable);
    }

    internal static unsafe void setItemExpressionFlag(
        CAdMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bEnableExpression)
    {
        setItemHasExpression((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), bEnableExpression);
    }

    internal static unsafe void setItemSeparatorFlag(
        CAdMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bIsSeparator)
    {
        setItemIsSeparator((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), bIsSeparator);
    }

    internal static unsafe void setItemLazyLoadFlag(
        CAdMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bLazyLoad)
    {
        setItemLazyLoad((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), bLazyLoad);
    }

    internal static unsafe void setItemCheckedFlag(
        CAdMenuBrowserMenuItem* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bChecked)
    {
        setItemChecked((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)), bChecked);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean queryItemEnabled(CAdMenuBrowserMenuItem* pData)
    {
        return isItemEnabled((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean queryItemHasExpression(CAdMenuBrowserMenuItem* pData)
    {
        return itemHasExpression((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean queryItemIsSeparator(CAdMenuBrowserMenuItem* pData)
    {
        return itemIsSeparator((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean queryItemIsLazyLoaded(CAdMenuBrowserMenuItem* pData)
    {
        return itemIsLazyLoaded((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean queryItemIsChecked(CAdMenuBrowserMenuItem* pData)
    {
        return itemIsChecked((CAdImpMenuBrowserMenuItem*)(*(int*)((nint)pData + 4)));
    }

    /// <summary>Return a singleton instance of the dictionary object.</summary>
    /// <returns>The singleton that keeps the hideable dialog settings.</returns>
    internal static unsafe CAdHideableDialogSettingsDictionary* getHideableDialogs()
    {
        return getHideableDialogSettings();
    }

    /// <summary>Set the default window title of task dialogs.</summary>
    internal static unsafe System.Int32 setDefaultWindowTitleText(System.Char* pszTitle)
    {
        return setDefaultWindowTitle(pszTitle);
    }

    /// <summary>Set the default window icon of task dialogs.</summary>
    internal static unsafe System.Int32 setDefaultIconByName(System.Char* lpIconName)
    {
        // Loads with a null module handle, which selects the predefined system icons. When loading
        // fails, 0 is returned and the default icon is left unchanged.
        HICON__* hIcon = LoadIconW(null, lpIconName);
        System.Int32 result;
        if (hIcon == null)
        {
            result = 0;
        }
        else
        {
            result = setDefaultWindowIcon(hIcon);
        }
        return result;
    }

    /// <summary>Set the default window icon of task dialogs.</summary>
    internal static unsafe System.Int32 setDefaultIconByNameFrom(
        System.Char* lpIconName,
        HINSTANCE__* hInstance)
    {
        HICON__* hIcon = LoadIconW(hInstance, lpIconName);
        if (hIcon == null)
        {
            return 0;
        }
        return setDefaultWindowIcon(hIcon);
    }

    /// <summary>Set the default window icon of task dialogs.</summary>
    internal static unsafe System.Int32 setDefaultIconHandle(HICON__* hIcon)
    {
        return setDefaultWindowIcon(hIcon);
    }

    /// <summary>Construct a task dialog object</summary>
    internal static unsafe CAdTaskDialog* createTaskDialog(CAdTaskDialog* this0)
    {
        // Allocates the 144-byte implementation block that the offset-based setters above rely on,
        // constructs it through constructTaskDialogImpl, and stores its pointer at offset 0 of
        // this0.
        CAdImpTaskDialog* impl = (CAdImpTaskDialog*)@new(144u);
        CAdImpTaskDialog* created;
        try
        {
            if (impl != null)
            {
                created = constructTaskDialogImpl(impl, this0);
            }
            else
            {
                created = null;
            }
        }
        catch
        {
            // A throwing constructor releases the block and rethrows, so this0's slot is never
            // written; if @new itself returns null, the slot receives 0.
            delete((void*)impl);
            throw;
        }
        *(int*)this0 = (int)created;
        return this0;
    }

    internal static unsafe void destroyTaskDialog(CAdTaskDialog* this0)
    {
        // A zero slot means nothing to destroy. Otherwise the implementation is destroyed, freed
        // and the slot zeroed, so a second call does nothing.
        System.UInt32 handle = (System.UInt32)(*(int*)this0);
        if (handle != 0u)
        {
            CAdImpTaskDialog* impl = (CAdImpTaskDialog*)handle;
            destroyTaskDialogImpl(impl);
            delete((void*)impl);
            *(int*)this0 = 0;
        }
    }

    internal static unsafe System.Int32 getTaskDialogResult(CAdTaskDialog* pData)
    {
        return op((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 initTaskDialogFromXaml(
        CAdTaskDialog* pData,
        System.Char* pszXamlFile,
        System.Char* pszDictKey,
        TASKDIALOG_KEYVALUE* pKeyValues,
        System.Int32 nKeyValues)
    {
        return oq((CAdImpTaskDialog*)(*(int*)pData), pszXamlFile, pszDictKey, pKeyValues, nKeyValues);
    }

    internal static unsafe System.Int32 setDialogFlags(CAdTaskDialog* pData, System.Int32 val)
    {
        return setTaskDialogFlags((CAdImpTaskDialog*)(*(int*)pData), val);
    }

    internal static unsafe System.Char* getDialogTitle(CAdTaskDialog* pData)
    {
        return getWindowTitleText((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setDialogTitle(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return ov((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Char* getMainText(CAdTaskDialog* pData)
    {
        return getMainInstructionText((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setMainText(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return ox((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    /// <summary>
    /// Reads the string at offset 112 of the implementation through getContentTextValue.
    /// </summary>
    internal static unsafe System.Char* getFooterText(CAdTaskDialog* pData)
    {
        return getContentTextValue((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setFooterText(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return oz((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    /// <summary>
    /// Reads the string at offset 120 of the implementation through getFooterTextValue.
    /// </summary>
    internal static unsafe System.Char* getExpandedText(CAdTaskDialog* pData)
    {
        return getFooterTextValue((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setExpandedTextValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return pb((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    /// <summary>
    /// Reads the string at offset 124 of the implementation through getExpandedTextValue.
    /// </summary>
    internal static unsafe System.Char* getContentText(CAdTaskDialog* pData)
    {
        return getExpandedTextValue((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setContentTextValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return pd((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Char* getVerificationLabel(CAdTaskDialog* pData)
    {
        return getVerificationTextValue((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setVerificationData(
        CAdTaskDialog* pData,
        System.Char* pszVerificationData)
    {
        return pf((CAdImpTaskDialog*)(*(int*)pData), pszVerificationData);
    }

    internal static unsafe System.Int32 getVerificationFlagValue(CAdTaskDialog* pData)
    {
        return getVerificationFlag((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setVerificationFlagValue(CAdTaskDialog* pData, System.Int32 bVerification)
    {
        return setVerificationFlag((CAdImpTaskDialog*)(*(int*)pData), bVerification);
    }

    /// <summary>
    /// Returns the raw pointer at offset 24, which is null when no text or only empty text was set.
    /// </summary>
    internal static unsafe System.Char* getCollapsedText(CAdTaskDialog* pData)
    {
        return getDetailsText((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setCollapsedTextValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setDetailsText((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe HICON__* getMainIconHandleValue(CAdTaskDialog* pData)
    {
        return getMainIconHandle((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 setMainIconByName(
        CAdTaskDialog* pData,
        System.Char* lpIconName)
    {
        // Loads from the predefined system icons; returns 0 and keeps the old handle at offset 116
        // when loading fails.
        HICON__* hIcon = LoadIconW(null, lpIconName);
        System.Int32 result;
        if (hIcon == null)
        {
            result = 0;
        }
        else
        {
            result = setMainIconHandle((CAdImpTaskDialog*)(*(int*)pData), hIcon);
        }
        return result;
    }

    internal static unsafe System.Int32 setMainIconByNameFrom(
        CAdTaskDialog* pData,
        System.Char* lpIconName,
        HINSTANCE__* hInstance)
    {
        HICON__* hIcon = LoadIconW(hInstance, lpIconName);
        if (hIcon == null)
        {
            return 0;
        }
        return setMainIconHandle((CAdImpTaskDialog*)(*(int*)pData), hIcon);
    }

    internal static unsafe System.Int32 setMainIconHandleValue(CAdTaskDialog* pData, HICON__* hIcon)
    {
        return setMainIconHandle((CAdImpTaskDialog*)(*(int*)pData), hIcon);
    }

    internal static unsafe System.Int32 setFooterLabelValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setFooterLabel((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setVerificationLabelValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setVerificationLabel((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setCollapsedLabel(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setCollapsedText((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setCustomLabel(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setCustomText((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setButtonLabelValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setButtonLabel((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setDefaultHintValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setDefaultHint((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setSubtitleValue(
        CAdTaskDialog* pData,
        System.Char* pszVal)
    {
        return setSubtitle((CAdImpTaskDialog*)(*(int*)pData), pszVal);
    }

    internal static unsafe System.Int32 setCommonFlags(CAdTaskDialog* pData, System.Int32 val)
    {
        return setCommonButtonFlags((CAdImpTaskDialog*)(*(int*)pData), val);
    }

    internal static unsafe System.Int32 setDialogButtons(
        CAdTaskDialog* pData,
        _TASKDIALOG_BUTTON* pButtons,
        System.Int32 nButtons)
    {
        return setButtons((CAdImpTaskDialog*)(*(int*)pData), pButtons, nButtons);
    }

    internal static unsafe System.Int32 setDialogRadioButtons(
        CAdTaskDialog* pData,
        _TASKDIALOG_BUTTON* pButtons,
        System.Int32 nButtons)
    {
        return setRadioButtons((CAdImpTaskDialog*)(*(int*)pData), pButtons, nButtons);
    }

    internal static unsafe System.Int32 setDialogIconByName(CAdTaskDialog* pData, System.Char* val)
    {
        return setIconByName((CAdImpTaskDialog*)(*(int*)pData), val);
    }

    internal static unsafe System.Int32 setDialogIconByNameFrom(
        CAdTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        return setIconByNameFromModule((CAdImpTaskDialog*)(*(int*)pData), val, hInstance);
    }

    internal static unsafe System.Int32 setDialogFooterIconByName(CAdTaskDialog* pData, System.Char* val)
    {
        return setFooterIconByName((CAdImpTaskDialog*)(*(int*)pData), val);
    }

    internal static unsafe System.Int32 setDialogFooterIconByNameFrom(
        CAdTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        return setFooterIconByNameFromModule((CAdImpTaskDialog*)(*(int*)pData), val, hInstance);
    }

    internal static unsafe System.Int32 setDefaultButton(CAdTaskDialog* pData, System.Int32 nId)
    {
        return setDefaultButtonId((CAdImpTaskDialog*)(*(int*)pData), nId);
    }

    internal static unsafe System.Int32 setCancelButton(CAdTaskDialog* pData, System.Int32 nId)
    {
        return setCancelButtonId((CAdImpTaskDialog*)(*(int*)pData), nId);
    }

    internal static unsafe System.Int32 setDialogWidth(CAdTaskDialog* pData, System.UInt32 nVal)
    {
        return setWidth((CAdImpTaskDialog*)(*(int*)pData), nVal);
    }

    internal static unsafe System.Int32 setDialogHeight(CAdTaskDialog* pData, System.UInt32 nVal)
    {
        return setHeight((CAdImpTaskDialog*)(*(int*)pData), nVal);
    }

    internal static unsafe System.Int32 setDialogCallbackData(CAdTaskDialog* pData, System.Int32 pCallbackData)
    {
        return setCallbackData((CAdImpTaskDialog*)(*(int*)pData), pCallbackData);
    }

    internal static unsafe System.Int32 showDialog(CAdTaskDialog* pData)
    {
        return qg((CAdImpTaskDialog*)(*(int*)pData));
    }

    internal static unsafe System.Int32 showDialogOwned(CAdTaskDialog* pData, HWND__* hParent)
    {
        return qg((CAdImpTaskDialog*)(*(int*)pData), hParent);
    }

    internal static unsafe System.Int32 showDialogWithResults(
        CAdTaskDialog* pData,
        HWND__* hParent,
        System.Boolean* bVerificationFlagChecked,
        System.Int32* nRadioButtonResult)
    {
        return showDialog((CAdImpTaskDialog*)(*(int*)pData), hParent, bVerificationFlagChecked, nRadioButtonResult);
    }

    internal static unsafe System.Char* getResultText(CAdTaskDialog* pData)
    {
        return qm((CAdImpTaskDialog*)(*(int*)pData));
    }

    /// <summary>Construct a active task dialog object for message dispatching while active</summary>
    internal static unsafe CAdActiveTaskDialog* createActiveTaskDialog(CAdActiveTaskDialog* this0)
    {
        // Allocates the 12-byte active-dialog block (window handle at 4, managed handle at 8),
        // constructs it and stores its pointer at offset 0 of this0, freeing the block if
        // construction throws.
        CAdImpActiveTaskDialog* impl = (CAdImpActiveTaskDialog*)@new(12u);
        CAdImpActiveTaskDialog* created;
        try
        {
            if (impl != null)
            {
                created = constructActiveTaskDialogImpl(impl, this0);
            }
            else
            {
                created = null;
            }
        }
        catch
        {
            delete((void*)impl);
            throw;
        }
        *(int*)this0 = (int)created;
        return this0;
    }

    internal static unsafe void destroyActiveTaskDialog(CAdActiveTaskDialog* pData)
    {
        // The GCHandle at offset 8 is freed before the block is deleted, which drops the root that
        // kept the managed ActiveTaskDialog alive; the slot in pData is then zeroed so a repeated
        // call does nothing.
        System.UInt32 handle = (System.UInt32)(*(int*)pData);
        if (handle != 0u)
        {
            CAdImpActiveTaskDialog* impl = (CAdImpActiveTaskDialog*)handle;
            ActiveDialogHandle* managedHandle = (ActiveDialogHandle*)((nint)impl + 8);
            System.IntPtr m_handle = new System.IntPtr(*(int*)managedHandle);
            System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
            gch.Free();
            *(int*)managedHandle = 0;
            delete((void*)impl);
            *(int*)pData = 0;
        }
    }

    internal static unsafe System.Int32 clickActiveDialogButton(CAdActiveTaskDialog* pData, System.Int32 nBtnId)
    {
        return clickActiveButton((CAdImpActiveTaskDialog*)(*(int*)pData), nBtnId);
    }

    /// <summary>Switch between a regular and a marquee progress bar.</summary>
    internal static unsafe System.Int32 setActiveMarquee(
        CAdActiveTaskDialog* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean bMarquee)
    {
        return setMarqueeMode((CAdImpActiveTaskDialog*)(*(int*)pData), bMarquee);
    }

    /// <summary>Start the marquee-progress bar</summary>
    internal static unsafe void setActiveMarqueeProgress(
        CAdActiveTaskDialog* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean startMarquee,
        System.UInt32 speed)
    {
        setMarqueeProgress((CAdImpActiveTaskDialog*)(*(int*)pData), startMarquee, speed);
    }

    /// <summary>Set the progress bar state.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setActiveProgressState(CAdActiveTaskDialog* pData, System.Int32 newState)
    {
        return setProgressState((CAdImpActiveTaskDialog*)(*(int*)pData), newState);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setActiveProgressRange(CAdActiveTaskDialog* pData, System.Int32 minRange, System.Int32 maxRange)
    {
        return setProgressRange((CAdImpActiveTaskDialog*)(*(int*)pData), minRange, maxRange);
    }

    internal static unsafe System.Int32 setActiveProgressPosition(CAdActiveTaskDialog* pData, System.Int32 newPosition)
    {
        return setProgressPosition((CAdImpActiveTaskDialog*)(*(int*)pData), newPosition);
    }

    /// <summary>Set the content text of the active dialog.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setActiveContentText(CAdActiveTaskDialog* pData, System.Char* content)
    {
        return setContentText((CAdImpActiveTaskDialog*)(*(int*)pData), content);
    }

    internal static unsafe void updateActiveContentText(CAdActiveTaskDialog* pData, System.Char* content)
    {
        updateContentText((CAdImpActiveTaskDialog*)(*(int*)pData), content);
    }

    /// <summary>Set the expanded text of the active dialog.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setActiveExpandedText(CAdActiveTaskDialog* pData, System.Char* pszText)
    {
        return setExpandedText((CAdImpActiveTaskDialog*)(*(int*)pData), pszText);
    }

    internal static unsafe void updateActiveExpandedText(CAdActiveTaskDialog* pData, System.Char* pszText)
    {
        updateExpandedText((CAdImpActiveTaskDialog*)(*(int*)pData), pszText);
    }

    /// <summary>Set the footer text of the active dialog.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setActiveFooterText(CAdActiveTaskDialog* pData, System.Char* footer)
    {
        return setFooterContent((CAdImpActiveTaskDialog*)(*(int*)pData), footer);
    }

    internal static unsafe void updateActiveFooterText(CAdActiveTaskDialog* pData, System.Char* footer)
    {
        updateFooterContent((CAdImpActiveTaskDialog*)(*(int*)pData), footer);
    }

    /// <summary>Set the main instruction of the active dialog.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setActiveMainInstruction(CAdActiveTaskDialog* pData, System.Char* mainInstruction)
    {
        return setMainInstructionText((CAdImpActiveTaskDialog*)(*(int*)pData), mainInstruction);
    }

    internal static unsafe void updateActiveMainInstruction(CAdActiveTaskDialog* pData, System.Char* mainInstruction)
    {
        updateMainInstructionText((CAdImpActiveTaskDialog*)(*(int*)pData), mainInstruction);
    }

    /// <summary>Click on a radio button</summary>
    internal static unsafe void clickActiveRadio(CAdActiveTaskDialog* pData, System.Int32 buttonId)
    {
        clickRadioButton((CAdImpActiveTaskDialog*)(*(int*)pData), buttonId);
    }

    /// <summary>Enable disable buttons in the dialog</summary>
    internal static unsafe void enableActiveButton(
        CAdActiveTaskDialog* pData,
        System.Int32 buttonId,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean enable)
    {
        enableButton((CAdImpActiveTaskDialog*)(*(int*)pData), buttonId, enable);
    }

    /// <summary>Enable disable radio buttons</summary>
    internal static unsafe void enableActiveRadio(
        CAdActiveTaskDialog* pData,
        System.Int32 buttonId,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean enable)
    {
        enableRadioButton((CAdImpActiveTaskDialog*)(*(int*)pData), buttonId, enable);
    }

    /// <summary>Check or uncheck the verification checkbox</summary>
    internal static unsafe void clickActiveVerification(
        CAdActiveTaskDialog* pData,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean checkedState,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean setKeyboardFocusToCheckBox)
    {
        clickVerification((CAdImpActiveTaskDialog*)(*(int*)pData), checkedState, setKeyboardFocusToCheckBox);
    }

    internal static unsafe void setActiveElevation(
        CAdActiveTaskDialog* pData,
        System.Int32 buttonId,
        [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean elevationRequired)
    {
        setButtonElevation((CAdImpActiveTaskDialog*)(*(int*)pData), buttonId, elevationRequired);
    }

    /// <summary>Change the main icon, loading it from the given module if needed.</summary>
    internal static unsafe void setActiveMainIcon(
        CAdActiveTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        setMainIcon((CAdImpActiveTaskDialog*)(*(int*)pData), val, hInstance);
    }

    internal static unsafe void setActiveFooterIcon(
        CAdActiveTaskDialog* pData,
        System.Char* val,
        HINSTANCE__* hInstance)
    {
        setFooterIcon((CAdImpActiveTaskDialog*)(*(int*)pData), val, hInstance);
    }

    internal static unsafe CAdHideableDialogSettingsDictionary* createHideableDialogs(
        CAdHideableDialogSettingsDictionary* this0)
    {
        CAdImpHideableDialogSettingsDictionary* impl =
            (CAdImpHideableDialogSettingsDictionary*)@new(4u);
        CAdImpHideableDialogSettingsDictionary* created;
        try
        {
            if (impl != null)
            {
                // Allocates a GCHandle with a null Target and stores its 32-bit value in the
                // 4-byte implementation block; getHideableDialogSettings later retargets it at the
                // managed dictionary.
                System.IntPtr m_newHandle =
                    (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Object)
                                null));
                *(int*)impl = (int)m_newHandle.ToPointer();
                created = impl;
            }
            else
            {
                created = null;
            }
        }
        catch
        {
            delete((void*)impl);
            throw;
        }
        *(int*)this0 = (int)created;
        return this0;
    }

    /// <summary>Get the title of the setting.</summary>
    internal static unsafe System.Char* getHideableTitleOf(CAdHideableDialogSettingsDictionary* dlgDict, System.Char* pszId)
    {
        return getHideableTitle((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId);
    }

    /// <summary>Set the title to the pszValue char pointer.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableTitleOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        return setHideableTitle((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId, pszValue);
    }

    /// <summary>Get the category of the setting.</summary>
    internal static unsafe System.Char* getHideableCategoryOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId)
    {
        return getHideableCategory((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId);
    }

    /// <summary>Set the category to the pszValue char pointer.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableCategoryOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        return setHideableCategory((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId, pszValue);
    }

    /// <summary>Get the application of the setting.</summary>
    internal static unsafe System.Char* getHideableApplicationOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId)
    {
        return getHideableApplication((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId);
    }

    /// <summary>Set the application to the pszValue char pointer.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableApplicationOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        return setHideableApplication((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId, pszValue);
    }

    /// <summary>Get the preview of the setting.</summary>
    internal static unsafe System.Char* getHideablePreviewOf(CAdHideableDialogSettingsDictionary* dlgDict, System.Char* pszId)
    {
        return getHideablePreview((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId);
    }

    /// <summary>Set the preview to the pszValue char pointer.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideablePreviewOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszValue)
    {
        return setHideablePreview((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId, pszValue);
    }

    /// <summary>Get the result value of the setting.</summary>
    internal static unsafe System.Int32 getHideableResultOf(CAdHideableDialogSettingsDictionary* dlgDict, System.Char* pszId)
    {
        return getHideableResult((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId);
    }

    /// <summary>Set the result value to nResult.</summary>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean setHideableResultOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Int32 nResult)
    {
        return setHideableResult((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId, nResult);
    }

    /// <summary>Check if the dictionary contains the supplied key.</summary>
    /// <returns>True if exists.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean containsHideableOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId)
    {
        return containsHideable((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId);
    }

    /// <summary>Add a setting with the given title, category, application and preview.</summary>
    /// <returns>True if the setting was added.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean addHideableSettingOf(
        CAdHideableDialogSettingsDictionary* dlgDict,
        System.Char* pszId,
        System.Char* pszTitle,
        System.Char* pszCategory,
        System.Char* pszAppName,
        System.Char* pszPreview)
    {
        return addHideableSetting((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), pszId, pszTitle, pszCategory, pszAppName,
            pszPreview);
    }

    /// <summary>Add the settings of an entire task dialog.</summary>
    /// <returns>True if the setting was added.</returns>
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe System.Boolean addHideableSettingOfDialog(
        CAdHideableDialogSettingsDictionary* dlgDict,
        CAdTaskDialog* taskDlg)
    {
        return addHideableSettingFromDialog((CAdImpHideableDialogSettingsDictionary*)(*(int*)dlgDict), taskDlg);
    }

    /// <summary>
    /// Copies only the implementation pointer at offset 4, so both wrappers end up sharing one
    /// implementation block; copyWthToolTip below does the same.
    /// </summary>
    internal static unsafe CAdToolTip* copyToolTip(
        CAdToolTip* this0,
        CAdToolTip* right)
    {
        *(int*)((nint)this0 + 4) = *(int*)((nint)right + 4);
        return this0;
    }

    internal static unsafe CAdWthToolTip* copyWthToolTip(
        CAdWthToolTip* this0,
        CAdWthToolTip* right)
    {
        *(int*)((nint)this0 + 4) = *(int*)((nint)right + 4);
        return this0;
    }

    /// <summary>Flag to enable turning tooltips on and off</summary>
    internal static void setToolTipsEnabledExport(System.Int32 bToolTipsFlag)
    {
        setToolTipsEnabled(bToolTipsFlag);
    }

    /// <summary>Return the default initial delay.</summary>
    internal static System.UInt32 getDefaultDelayExport()
    {
        return getDefaultDelay();
    }

    /// <summary>Flag to specify an alternative initial delay</summary>
    internal static void setDefaultDelayExport(System.UInt32 nDelay)
    {
        setDefaultDelay(nDelay);
    }

    /// <summary>Set the context help file.</summary>
    internal static unsafe void setContextHelpFileExport(CAdWthToolTip* this0, ATL.NativeValue* strContextHelpFile)
    {
        // Does nothing when the wrapper has no implementation at offset 4;
        // setContextHelpPrefixExport below follows the same rule.
        System.UInt32 impl = (System.UInt32)(*(int*)((nint)this0 + 4));
        if (0u != impl)
        {
            setContextHelpFile((CAdImpWthToolTip*)impl, strContextHelpFile);
        }
    }

    /// <summary>Set the context help prefix.</summary>
    internal static unsafe void setContextHelpPrefixExport(CAdWthToolTip* this0, ATL.NativeValue* strContextHelpPrefix)
    {
        System.UInt32 impl = (System.UInt32)(*(int*)((nint)this0 + 4));
        if (0u != impl)
        {
            setContextHelpPrefix((CAdImpWthToolTip*)impl, strContextHelpPrefix);
        }
    }

    /// <summary>Calculate the unique context-id for help.</summary>
    /// <returns>Unique Id</returns>
    internal static unsafe System.UInt32 computeContextHelpIdExport(System.UInt32 dwContextId, ATL.NativeValue* contextHelpPrefix)
    {
        return computeContextHelpId(dwContextId, contextHelpPrefix);
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool isNativeRuntimeUnloading()
    {
        // Returns true when the dllmain reason holds uint.MaxValue, or when the vcclrit reason
        // holds anything but uint.MaxValue. Otherwise it returns true unless the dllmain reason is
        // 1 or 0. Example: vcclrit uint.MaxValue with dllmain 1 gives false, and with dllmain 2
        // gives true.
        if (__native_dllmain_reason == System.UInt32.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != System.UInt32.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Keeps a freshly boxed int.MaxValue reachable up to this point and returns 0 whatever cookie
    /// holds.
    /// </summary>
    internal static unsafe System.Int32 keepAliveCookie(void* cookie)
    {
        System.GC.KeepAlive(((System.Object)System.Int32.MaxValue));
        return 0;
    }

    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool isCleanupPending()
    {
        // onDomainUnload clears both kt and kv, which affects the two branches of this condition.
        return (adl() && !kt)
            || (adm() && !kv && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    /// <summary>
    /// Each reset method here puts one shared field back to its starting value: appExitArmed and
    /// exitGuard to 0, isDialogOpen to false, and the four progress states to Uninitialized.
    /// </summary>
    internal static void resetExitCount()
    {
        appExitArmed = 0;
    }

    internal static void resetExitBuffer()
    {
        exitGuard = 0;
    }

    internal static void resetDialogFlag()
    {
        isDialogOpen = false;
    }

    internal static void resetDialogProgressState()
    {
        dialogProgressState = b.Progress.State.Uninitialized;
    }

    internal static void resetMenuProgressState()
    {
        menuProgressState = b.Progress.State.Uninitialized;
    }

    internal static void resetToolTipProgressState()
    {
        toolTipProgressState = b.Progress.State.Uninitialized;
    }

    internal static void resetMainProgressState()
    {
        mainProgressState = b.Progress.State.Uninitialized;
    }

    internal static unsafe void reportInitFailure(b.LanguageSupport* _fail_ret)
    {
        // The stage message is stored in the LanguageSupport handle before ado runs, so a later
        // getHandleMessage reports this stage if the load fails.
        setHandleMessage(((LanguageSupportHandle*)_fail_ret), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        ado();
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void registerUnloadEvents(b.LanguageSupport* _fail_ret)
    {
        // Sets the stage message first, then registers onAppExit through
        // registerModuleUninitializer.
        setHandleMessage(((LanguageSupportHandle*)_fail_ret), "The C++ module failed to load during registration for the unload events.\n");
        registerModuleUninitializer(new System.EventHandler(onAppExit));
    }

    internal static void invokeAppExitCallback()
    {
        _app_exit_callback();
    }

    internal static unsafe System.Int32 onDomainUnload(void* cookie)
    {
        // Runs _exit_callback and clears kt. _cexit runs only when initializedNativeRuntime is
        // set, and the state and flag are then reset so that a second unload does not repeat it.
        // kv is cleared last, and 0 is always returned.
        _exit_callback();
        kt = false;
        if (initializedNativeRuntime)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            initializedNativeRuntime = false;
        }
        kv = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.PrePrepareMethodAttribute()]
    [System.Runtime.ConstrainedExecution.ReliabilityContractAttribute(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void onAppExit(System.Object source, System.EventArgs arguments)
    {
        // appExitArmed is tested first; when it is 0, Exchange is never called, so exitGuard stays
        // 0 and a later call can still act.
        if (appExitArmed != 0 && System.Threading.Interlocked.Exchange(ref exitGuard, 1) == 0)
        {
            // The module count moduleCount is decremented first. Only the caller that takes it to zero
            // frees the native library, and only after the exit callback has run.
            bool freeLibraryNow = System.Threading.Interlocked.Decrement(ref moduleCount) == 0;
            _app_exit_callback();
            if (freeLibraryNow)
            {
                aef();
            }
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContractAttribute(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void handleExitException(
        b.LanguageSupport* _fail_ret,
        System.Exception innerException)
    {
        try
        {
            // Undoes the increment made in startManagedModule: the count is decremented, the exit
            // callback runs, and aef releases the library only when the count reached zero. If
            // that exit work throws, the original load failure and the new failure are raised
            // together.
            bool freeLibraryNow = System.Threading.Interlocked.Decrement(ref moduleCount) == 0;
            invokeAppExitCallback();
            if (freeLibraryNow)
            {
                aef();
            }
        }
        catch (System.Exception exitException)
        {
            throwNestedModuleLoadException(innerException, exitException);
        }
    }

    [System.Runtime.ConstrainedExecution.ReliabilityContractAttribute(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void startManagedModule(b.LanguageSupport* _fail_ret)
    {
        bool failedProcessDomain = false;
        // PrepareConstrainedRegions marks the try that follows as a constrained execution region.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            setHandleMessage(((LanguageSupportHandle*)_fail_ret), "The C++ module failed to load.\n");
            // The empty try with the work in finally is the constrained-region pattern: a finally
            // block is not interrupted by a thread abort, so the increment and the flag are done
            // together or not at all.
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref moduleCount);
                failedProcessDomain = true;
            }
            aec(_fail_ret);
        }
        catch (System.Exception ex)
        {
            // The increment is undone only if it happened. A module-load exception is then thrown,
            // carrying the stage message last stored in the handle and ex as the inner exception.
            if (failedProcessDomain)
            {
                handleExitException(_fail_ret, ex);
            }
            throwModuleLoadException(getHandleMessage(((LanguageSupportHandle*)_fail_ret)), ex);
        }
    }

    internal static unsafe b.LanguageSupport* allocateLanguageSupport(
        b.LanguageSupport* _fail_ret)
    {
        allocateHandleHolder((LanguageSupportHandle*)_fail_ret);
        return _fail_ret;
    }

    internal static unsafe void releaseLanguageSupport(b.LanguageSupport* _fail_ret)
    {
        freeHandleHolder((LanguageSupportHandle*)_fail_ret);
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe LanguageSupportHandle* allocateHandleHolder(LanguageSupportHandle* _fail_ret)
    {
        // Allocates a Normal GCHandle with a null Target and stores its 32-bit value at offset 0;
        // setHandleMessage later retargets it and freeHandleHolder releases it.
        System.IntPtr m_newHandle =
            (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Object)null));
        *(int*)_fail_ret = (int)m_newHandle.ToPointer();
        return _fail_ret;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe void freeHandleHolder(LanguageSupportHandle* dst)
    {
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Free();
        *(int*)dst = 0;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe LanguageSupportHandle* setHandleMessage(LanguageSupportHandle* dst, System.String aStr)
    {
        // Retargets without allocating, so allocateHandleHolder must have run on dst first.
        System.IntPtr m_handle = new System.IntPtr(*(int*)dst);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        gch.Target = ((System.Object)aStr);
        return dst;
    }

    internal static unsafe System.String getHandleMessage(LanguageSupportHandle* this0)
    {
        // Returns the last stored message, or null when none has been stored.
        System.IntPtr m_handle = new System.IntPtr(*(int*)this0);
        System.Runtime.InteropServices.GCHandle gch = ((System.Runtime.InteropServices.GCHandle)m_handle);
        return (System.String)gch.Target;
    }

    internal static unsafe void registerAtexitCallback()
    {
        // Registers aet with _atexit_m_appdomain by its function address.
        _atexit_m_appdomain((delegate*<void>)(&aet));
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool checkAtexitReady()
    {
        // If aer reports false, aeq is called once and aer is asked again; that second answer is
        // the result.
        if (!aer())
        {
            aeq();
        }
        return aer();
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe System.Int32 _initatexit_m()
    {
        System.Int32 result = 0;
        if (checkAtexitReady())
        {
            // 128 bytes hold 32 entries of 4 bytes each. The begin pointer is stored encoded, the
            // end starts equal to it to describe an empty list, and the capacity is set to 32.
            // When checkAtexitReady fails, nothing is allocated and 0 is returned.
            System.IntPtr hGlobal =
                System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(hGlobal.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size_m = 32u;
            result = 1;
        }
        return result;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe System.Int32 _initatexit_app_domain()
    {
        // Same setup for the app-domain list, except that the result is 1 even when
        // checkAtexitReady fails and nothing is allocated.
        if (checkAtexitReady())
        {
            System.IntPtr hHeapMemory =
                System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain =
                (delegate*<void>*)_encode_pointer(hHeapMemory.ToPointer());
            __onexitend_app_domain =
                __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe System.ValueType getRegistrationValue(
        b.ExitRegistrationHandle* __native_this)
    {
        // Zero means no handle and returns null; otherwise the stored value is turned back into a
        // GCHandle and returned boxed as a ValueType.
        System.UInt32 handle = (System.UInt32)(*(int*)__native_this);
        if (0u != handle)
        {
            return System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(handle));
        }
        return null;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static System.ModuleHandle getModuleHandle()
    {
        // Handle of the module that contains b.ThisModule; resolveFunctionPointer resolves method
        // tokens against it.
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal static unsafe delegate*<void*> resolveFunctionPointer(delegate*<void*> methodToken)
    {
        // The incoming pointer value is not an address but a metadata method token of this module.
        // Resolving it and calling GetFunctionPointer gives the callable entry point, which is
        // returned as a function pointer.
        System.ModuleHandle moduleHandle = getModuleHandle();
        System.RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((System.Int32)(void*)methodToken);
        System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
