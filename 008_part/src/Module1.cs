using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Threading;

[assembly: AssemblyVersion("17.2.0.0")]
internal unsafe partial class Module1 {

	[FixedAddressValueType]
	internal static int uninitializeStarted;
	[FixedAddressValueType]
	internal static b.Progress.State startupProgress;
	[FixedAddressValueType]
	internal static bool managedClientInitialized;
	[FixedAddressValueType]
	internal static b.Progress.State initializationProgress;
	[FixedAddressValueType]
	internal static int domainInitialized;
	[FixedAddressValueType]
	internal static b.Progress.State cctorProgress;
	[FixedAddressValueType]
	internal static b.Progress.State registrationProgress;
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	[FixedAddressValueType]
	internal static b.aq appDomainLookup;
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitbegin_app_domain;
	[FixedAddressValueType]
	internal static delegate*<void>* __onexitend_app_domain;

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DestroyException(std.exception* exception);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* ConstructException(std.exception* exception, std.exception* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DestroyString(std.@string* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void FreeMemory(void* memory);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern sbyte* GetStringData(std.@string* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.@string* ConstructString(std.@string* text, std.@string* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void delete(void* memory);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.@string* AssignString(std.@string* text, std.@string* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* AssignWideString(std.wstring* text, std.wstring* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void DestroyWideString(std.wstring* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* @new(uint size);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern char* GetWideStringData(std.wstring* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* ConstructWideString(std.wstring* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* AssignWideStringCount(std.wstring* text, char* source, uint count);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* ConstructWideString(std.wstring* text, std.wstring* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ClearWideString(std.wstring* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* AssignException(std.exception* exception, std.exception* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.@string* AssignString(std.@string* text, sbyte* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.@string* ConstructString(std.@string* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.exception* ConstructException(std.exception* exception);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* ConstructWideString(std.wstring* text, char* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SHGetSpecialFolderPathW(HWND__* owner, char* path, int folder, int create);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* ConcatWideString(std.wstring* result, std.wstring* left, char* right);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* ConcatWideString(std.wstring* result, std.wstring* left, std.wstring* right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.@string* ConvertToNarrowString(std.@string* result, char* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* ConcatWideString(std.wstring* result, char* left, std.wstring* right);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.@string* ConvertToNarrowString(std.@string* result, std.wstring* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int HeapFree(void* heap, uint flags, void* memory);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* GetProcessHeap();
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void SysFreeString(char* text);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int InterlockedDecrement(int* value);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern char* SysAllocString(char* text);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _com_issue_error(int result);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern std.wstring* AssignWideString(std.wstring* text, char* source);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint SHGetFileInfoW(char* path, uint fileAttributes, _SHFILEINFOW* fileInfo, uint fileInfoSize, uint flags);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _getFiberPtrId();
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int code);
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint milliseconds);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string headline, Exception innerException);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadException(string headline);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowModuleLoadFailure();
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void RegisterModuleUninitializer(EventHandler handler);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _encode_pointer(void* pointer);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _decode_pointer(void* pointer);
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void* _encoded_null();

	internal static int synoFenCrtInitialize() {
		return 0;
	}
	internal static int synoFenCrtTerminate() {
		return 0;
	}
	/// <summary>Returns the associated error message for an <see cref="ApplicationException" /> object.</summary>
	/// <param name="exception">The <see cref="ApplicationException" /> object.</param>
	/// <returns>A string containing the error message.</returns>
	internal static sbyte* GetApplicationExceptionMessage(Util.Exceptions.ApplicationException* exception) {
		// The narrow message string sits at offset 12 of these exception objects.
		return GetStringData((std.@string*)((nint)exception + 12));
	}
	/// <summary>
	/// Copies field by field: the std::exception base, the narrow message at offset 12, and the int
	/// at offset 40.
	/// </summary>
	internal static Util.Exceptions.ApplicationException* AssignApplicationException(Util.Exceptions.ApplicationException* target, Util.Exceptions.ApplicationException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		return target;
	}
	internal static Util.Exceptions.FileNotFoundException* AssignFileNotFoundException(Util.Exceptions.FileNotFoundException* target, Util.Exceptions.FileNotFoundException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		// The file and directory variants also carry a wide string at offset 44.
		AssignWideString((std.wstring*)((nint)target + 44), (std.wstring*)((nint)source + 44));
		return target;
	}
	internal static Util.Exceptions.DirectoryNotFoundException* AssignDirectoryNotFoundException(Util.Exceptions.DirectoryNotFoundException* target, Util.Exceptions.DirectoryNotFoundException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		AssignWideString((std.wstring*)((nint)target + 44), (std.wstring*)((nint)source + 44));
		return target;
	}
	internal static Util.Exceptions.Win32Exception* AssignWin32Exception(Util.Exceptions.Win32Exception* target, Util.Exceptions.Win32Exception* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		return target;
	}
	internal static Util.Exceptions.NoRegistryKeyException* AssignNoRegistryKeyException(Util.Exceptions.NoRegistryKeyException* target, Util.Exceptions.NoRegistryKeyException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		return target;
	}
	internal static Util.Exceptions.NoRegistryValueException* AssignNoRegistryValueException(Util.Exceptions.NoRegistryValueException* target, Util.Exceptions.NoRegistryValueException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		return target;
	}
	internal static Util.Exceptions.InternalArgumentException* AssignInternalArgumentException(Util.Exceptions.InternalArgumentException* target, Util.Exceptions.InternalArgumentException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		AssignWideString((std.wstring*)((nint)target + 44), (std.wstring*)((nint)source + 44));
		return target;
	}
	internal static Util.Exceptions.ManagedException* AssignManagedException(Util.Exceptions.ManagedException* target, Util.Exceptions.ManagedException* source) {
		AssignException((std.exception*)target, (std.exception*)source);
		AssignString((std.@string*)((nint)target + 12), (std.@string*)((nint)source + 12));
		*(int*)((nint)target + 40) = *(int*)((nint)source + 40);
		// ManagedException holds three wide strings, each 28 bytes apart: 44, 72 = 44 + 28, and
		// 100 = 72 + 28.
		AssignWideString((std.wstring*)((nint)target + 44), (std.wstring*)((nint)source + 44));
		AssignWideString((std.wstring*)((nint)target + 72), (std.wstring*)((nint)source + 72));
		AssignWideString((std.wstring*)((nint)target + 100), (std.wstring*)((nint)source + 100));
		return target;
	}
	/// Converts a <see cref="std::wstring" /> object to a .NET <see cref="string" />.
	/// <param name="text">The <see cref="std::wstring" /> object.</param>
	/// <returns>Returns a .NET <see cref="string" /> to set in a property, method, delegate, etc.</returns>
	internal static string ToManagedString(std.wstring* text) {
		// Copies characters up to the first NUL, so anything after an embedded NUL is dropped.
		return new string(GetWideStringData(text));
	}
	internal static Util.DateTime* ConstructDateTime(Util.DateTime* dateTime) {
		// 28 bytes are seven 4-byte ints: year, month, day, hour, minute, second and millisecond,
		// in that order.
		Util.DateTime.Impl* pDateTimeImpl = (Util.DateTime.Impl*)@new(28u);
		// hasReleaseRun turns true only once the body has finished. If anything throws before
		// that, the finally block deletes the block that was just allocated.
		bool hasReleaseRun = false;
		Util.DateTime.Impl* implementation;
		try {
			if (pDateTimeImpl != null) {
				*(int*)pDateTimeImpl = 0;
				*(int*)((nint)pDateTimeImpl + 4) = 0;
				*(int*)((nint)pDateTimeImpl + 8) = 0;
				*(int*)((nint)pDateTimeImpl + 12) = 0;
				*(int*)((nint)pDateTimeImpl + 16) = 0;
				*(int*)((nint)pDateTimeImpl + 20) = 0;
				*(int*)((nint)pDateTimeImpl + 24) = 0;
				implementation = pDateTimeImpl;
			} else {
				implementation = null;
			}
			hasReleaseRun = true;
		} finally {
			if (!hasReleaseRun) {
				delete((void*)pDateTimeImpl);
			}
		}
		*(int*)dateTime = (int)implementation;
		return dateTime;
	}
	internal static Util.DateTime* ConstructDateTime(Util.DateTime* dateTime, int year, int month, int day) {
		Util.DateTime.Impl* pDateTimeImpl = (Util.DateTime.Impl*)@new(28u);
		bool hasReleaseRun = false;
		Util.DateTime.Impl* implementation;
		try {
			if (pDateTimeImpl != null) {
				*(int*)pDateTimeImpl = year;
				*(int*)((nint)pDateTimeImpl + 4) = month;
				*(int*)((nint)pDateTimeImpl + 8) = day;
				*(int*)((nint)pDateTimeImpl + 12) = 0;
				*(int*)((nint)pDateTimeImpl + 16) = 0;
				*(int*)((nint)pDateTimeImpl + 20) = 0;
				*(int*)((nint)pDateTimeImpl + 24) = 0;
				implementation = pDateTimeImpl;
			} else {
				implementation = null;
			}
			hasReleaseRun = true;
		} finally {
			if (!hasReleaseRun) {
				delete((void*)pDateTimeImpl);
			}
		}
		*(int*)dateTime = (int)implementation;
		return dateTime;
	}
	internal static Util.DateTime* ConstructDateTime(Util.DateTime* dateTime, int year, int month, int day, int hour, int minute, int second) {
		Util.DateTime.Impl* pDateTimeImpl = (Util.DateTime.Impl*)@new(28u);
		bool hasReleaseRun = false;
		Util.DateTime.Impl* implementation;
		try {
			if (pDateTimeImpl != null) {
				*(int*)pDateTimeImpl = year;
				*(int*)((nint)pDateTimeImpl + 4) = month;
				*(int*)((nint)pDateTimeImpl + 8) = day;
				*(int*)((nint)pDateTimeImpl + 12) = hour;
				*(int*)((nint)pDateTimeImpl + 16) = minute;
				*(int*)((nint)pDateTimeImpl + 20) = second;
				*(int*)((nint)pDateTimeImpl + 24) = 0;
				implementation = pDateTimeImpl;
			} else {
				implementation = null;
			}
			hasReleaseRun = true;
		} finally {
			if (!hasReleaseRun) {
				delete((void*)pDateTimeImpl);
			}
		}
		*(int*)dateTime = (int)implementation;
		return dateTime;
	}
	internal static Util.DateTime* ConstructDateTime(Util.DateTime* dateTime, int year, int month, int day, int hour, int minute, int second, int millisecond) {
		Util.DateTime.Impl* pDateTimeImpl = (Util.DateTime.Impl*)@new(28u);
		bool hasReleaseRun = false;
		Util.DateTime.Impl* implementation;
		try {
			if (pDateTimeImpl != null) {
				*(int*)pDateTimeImpl = year;
				*(int*)((nint)pDateTimeImpl + 4) = month;
				*(int*)((nint)pDateTimeImpl + 8) = day;
				*(int*)((nint)pDateTimeImpl + 12) = hour;
				*(int*)((nint)pDateTimeImpl + 16) = minute;
				*(int*)((nint)pDateTimeImpl + 20) = second;
				*(int*)((nint)pDateTimeImpl + 24) = millisecond;
				implementation = pDateTimeImpl;
			} else {
				implementation = null;
			}
			hasReleaseRun = true;
		} finally {
			if (!hasReleaseRun) {
				delete((void*)pDateTimeImpl);
			}
		}
		*(int*)dateTime = (int)implementation;
		return dateTime;
	}
	internal static void DestroyDateTime(Util.DateTime* dateTime) {
		// This deletes the implementation block created by ConstructDateTime. A null pointer is
		// allowed by delete.
		delete((void*)(*(int*)dateTime));
	}
	internal static void DestroyStdPointer(std.l* pointer) {
		delete((void*)(*(int*)pointer));
	}
	internal static Util.Directory* AssignDirectory(Util.Directory* target, Util.Directory* source) {
		return target;
	}
	internal static Util.File* AssignFile(Util.File* target, Util.File* source) {
		return target;
	}
	/// Determines whether the given path refers to an existing directory on disk.
	/// <param name="path">The path to test.</param>
	/// <returns>true if path refers to an existing directory; otherwise, false.</returns>
	/// <exception cref="Exceptions::ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="Exceptions::ArgumentNullException">path is null.</exception>
	/// <exception cref="Exceptions::InternalArgumentException">path contains a character that is not valid in the .NET String system or CLR marshaler.</exception>
	/// <exception cref="Exceptions::IOException">An I/O error has occred.</exception>
	/// <exception cref="Exceptions::SecurityException">The caller does not have the required permissions.</exception>
	/// <exception cref="Exceptions::NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DirectoryExists(std.wstring* path) {
		// Errors are passed to HandleManagedException. false is returned only if HandleManagedException returns instead of throwing.
		try {
			return System.IO.Directory.Exists(ToManagedString(path));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return false;
	}
	/// Creates an <see cref="System.IO::Directory" /> at the specified path.
	/// <param name="path">The path at which to create the directory.</param>
	/// <exception cref="Exceptions::ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="Exceptions::ArgumentNullException">path is null.</exception>
	/// <exception cref="Exceptions::InternalArgumentException">path contains a character that is not valid in the .NET String system or CLR marshaler.</exception>
	/// <exception cref="Exceptions::IOException">An I/O error has occurred.</exception>
	/// <exception cref="Exceptions::SecurityException">The caller does not have the required permissions.</exception>
	/// <exception cref="Exceptions::NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	/// <exception cref="Exceptions::PathTooLongException">The specified path exceeds the maximum path length.</exception>
	internal static void CreateDirectory(std.wstring* path) {
		try {
			System.IO.Directory.CreateDirectory(ToManagedString(path));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Deletes the directory specified by path.
	/// <param name="path">The path of the directory to delete.</param>
	/// <param name="recursive">A boolean value that indicates whether to delete a directory and its subdirectories.</param>
	/// <exception cref="Exceptions::ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="Exceptions::ArgumentNullException">path is null.</exception>
	/// <exception cref="Exceptions::InternalArgumentException">path contains a character that is not valid in the .NET String system or CLR marshaler.</exception>
	/// <exception cref="Exceptions::IOException">An I/O error has occurred.</exception>
	/// <exception cref="Exceptions::SecurityException">The caller does not have the required permissions.</exception>
	/// <exception cref="Exceptions::NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	/// <exception cref="Exceptions::PathTooLongException">The specified path exceeds the maximum path length.</exception>
	internal static void DeleteDirectory(std.wstring* path, [MarshalAs(UnmanagedType.U1)] bool recursive) {
		try {
			System.IO.Directory.Delete(ToManagedString(path), recursive);
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// <param name="path">The path to the directory to test.</param>
	/// <exception cref="Exceptions::ArgumentException">path is a zero-length <see cref="string" />, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="Exceptions::ArgumentNullException">path is null.</exception>
	/// <exception cref="Exceptions::InternalArgumentException">path contains a character that is not valid in the .NET String system or CLR marshaler.</exception>
	/// <exception cref="Exceptions::IOException">An I/O error has occurred.</exception>
	/// <exception cref="Exceptions::SecurityException">The caller does not have the required permissions.</exception>
	/// <exception cref="Exceptions::NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasSubdirectories(std.wstring* path) {
		bool hasValue;
		try {
			hasValue = false;
			// The result is true only when at least one subdirectory is listed and the path is not
			// read-only. IsReadOnly passes its own errors to HandleManagedException.
			if (new System.IO.DirectoryInfo(ToManagedString(path)).GetDirectories().Length > 0 && !IsReadOnly(path)) {
				hasValue = true;
			}
			return hasValue;
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return false;
	}
	internal static Util.Environment* AssignEnvironment(Util.Environment* target, Util.Environment* source) {
		return target;
	}
	internal static _bstr_t* ConstructBstr(_bstr_t* bstr, char* text) {
		// The 12-byte block holds three 4-byte fields: BSTR at 0, buffer at 4, reference count at
		// 8.
		_bstr_t.Data_t* pDataT = (_bstr_t.Data_t*)@new(12u);
		bool hasReleaseRun = false;
		_bstr_t.Data_t* data;
		try {
			if (pDataT != null) {
				*(int*)((nint)pDataT + 4) = 0;
				*(int*)((nint)pDataT + 8) = 1;
				char* bstrData = SysAllocString(text);
				*(int*)pDataT = (int)bstrData;
				// SysAllocString returns null for a null input as well, so a null result is
				// treated as an error only when text was not null.
				if (bstrData == null && text != null) {
					_com_issue_error(-2147024882);
				}
				data = pDataT;
			} else {
				data = null;
			}
			hasReleaseRun = true;
		} finally {
			if (!hasReleaseRun) {
				delete((void*)pDataT);
			}
		}
		*(int*)bstr = (int)data;
		// An allocation failure of the data block itself raises the same error, after the null
		// pointer has been stored.
		if (data == null) {
			_com_issue_error(-2147024882);
		}
		return bstr;
	}
	internal static void DestroyBstr(_bstr_t* bstr) {
		// An empty _bstr_t stores zero and is left untouched. Otherwise its reference is dropped
		// and the slot is cleared, so a second destroy does nothing.
		uint value = (uint)(*(int*)bstr);
		if (value != 0u) {
			ReleaseBstrData((_bstr_t.Data_t*)value);
			*(int*)bstr = 0;
		}
	}
	internal static uint ReleaseBstrData(_bstr_t.Data_t* data) {
		uint text;
		uint buffer;
		// The reference count lives at offset 8. The shared data is released only when this
		// decrement reaches zero.
		uint result = (uint)InterlockedDecrement((int*)((nint)data + 8));
		if (result == 0u && data != null) {
			// Offset 0 holds the BSTR, which goes back to SysFreeString. Offset 4 holds a separate
			// buffer, which goes to FreeMemory. Each is freed only if present.
			text = (uint)(*(int*)data);
			if (text != 0u) {
				SysFreeString((char*)text);
			}
			buffer = (uint)(*(int*)((nint)data + 4));
			if (buffer != 0u) {
				FreeMemory((void*)buffer);
			}
			delete((void*)data);
		}
		return result;
	}
	/// Determines whether the specified file exists.
	/// <param name="path">The path to the file to check.</param>
	/// <returns>true if the given path refers to an existing file; otherwise, false.</returns>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occurred.</exception>
	/// <exception cref="SecurityException">The caller does not have the required permissions.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool FileExists(std.wstring* path) {
		try {
			return System.IO.File.Exists(ToManagedString(path));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return false;
	}
	/// Deletes the specified file.
	/// <param name="path">The name of the file to be deleted. Wildcard characters are not supported.</param>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occurred.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	internal static void DeleteFile(std.wstring* path) {
		try {
			System.IO.File.Delete(ToManagedString(path));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Copies an existing file to a new file, overwriting a file of the same name if it exists.
	/// <param name="pathFrom">The file to be copied.</param>
	/// <param name="pathTo">The name of the destination file. This cannot be directory.</param>
	/// <param name="overwrite">true if the destination file can be overwritten; otherwise, false.</param>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters; or pathFrom or pathTo specifies an empty file name, or a directory.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occurred.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="SecurityException">The caller does not have the required permissions.</exception>
	/// <exception cref="FileNotFoundException">The file specified in pathFrom was not found.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	internal static void CopyFile(std.wstring* pathFrom, std.wstring* pathTo, [MarshalAs(UnmanagedType.U1)] bool overwrite) {
		try {
			System.IO.File.Copy(ToManagedString(pathFrom), ToManagedString(pathTo), overwrite);
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Moves a specified file to a new location, providing the option to specify a new file name.
	/// <param name="pathFrom">The name of the file to be moved. Wildcard characters are not supported.</param>
	/// <param name="pathTo">The new path for the file.</param>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters; or pathFrom or pathTo specifies an empty file name, or a directory.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occurred.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	/// <exception cref="FileNotFoundException">The file specified in pathFrom was not found.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	internal static void MoveFile(std.wstring* pathFrom, std.wstring* pathTo) {
		try {
			System.IO.File.Move(ToManagedString(pathFrom), ToManagedString(pathTo));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Sets the specified FileAttributes of the file on the specified path.
	/// <param name="path">The path to the file.</param>
	/// <param name="fileAttributes">The attributes to set.</param>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters; or specified a file that is read-only and fileAttributes specifies a value other than normal.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occured.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="FileNotFoundException">The file specified in path was not found.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	internal static void SetFileAttributes(std.wstring* path, int fileAttributes) {
		try {
			System.IO.File.SetAttributes(ToManagedString(path), (System.IO.FileAttributes)fileAttributes);
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Gets the FileAttributes of the file on the path.
	/// <param name="path">The path to the file.</param>
	/// <returns>Returns the FileAttributes of the file on the path.</returns>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occured.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="FileNotFoundException">The file specified in path was not found.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	internal static int GetFileAttributes(std.wstring* path) {
		// The attribute bits are handed back as a plain int. 0 is returned only if HandleManagedException returns
		// normally.
		try {
			return (int)System.IO.File.GetAttributes(ToManagedString(path));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return 0;
	}
	/// Sets the specified file to read-only. 
	/// <param name="path">The path to the file.</param>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occured.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="FileNotFoundException">The file specified in path was not found.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	internal static void SetReadOnly(std.wstring* path) {
		try {
			System.IO.FileAttributes fileAttributes = System.IO.File.GetAttributes(ToManagedString(path));
			// The attributes are written only when the read-only bit is missing, so a file that is
			// already read-only is not touched.
			if ((fileAttributes & System.IO.FileAttributes.ReadOnly) == 0) {
				fileAttributes = fileAttributes | System.IO.FileAttributes.ReadOnly;
				System.IO.File.SetAttributes(ToManagedString(path), fileAttributes);
			}
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Sets the specified file to read/write. 
	/// <param name="path">The path to the file.</param>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occured.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="FileNotFoundException">The file specified in path was not found.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	internal static void SetReadWrite(std.wstring* path) {
		try {
			System.IO.FileAttributes fileAttributes = System.IO.File.GetAttributes(ToManagedString(path));
			if ((fileAttributes & System.IO.FileAttributes.ReadOnly) != 0) {
				// XOR clears the bit here only because the check above has just shown it is set.
				// On a clear bit it would set it instead.
				fileAttributes = fileAttributes ^ System.IO.FileAttributes.ReadOnly;
				System.IO.File.SetAttributes(ToManagedString(path), fileAttributes);
			}
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
	}
	/// Determines if the given file is read-only.
	/// <param name="path">The path to the file.</param>
	/// <returns>true if the given file is read-only; otherwise, false.</returns>
	/// <exception cref="ArgumentException">path is a zero-length string, contains only white space, or contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	/// <exception cref="IOException">An I/O error has occured.</exception>
	/// <exception cref="DirectoryNotFoundException">path is invalid, such as being on an unmapped drive.</exception>
	/// <exception cref="FileNotFoundException">The file specified in path was not found.</exception>
	/// <exception cref="UnauthorizedAccessException">The caller does not have the required permissions.</exception>
	/// <exception cref="NotSupportedException">path contains a colon (:) in the middle of the string.</exception>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsReadOnly(std.wstring* path) {
		bool result = false;
		try {
			// Only the read-only bit is tested, and any other attributes are ignored. On error the
			// default false is returned after HandleManagedException.
			if ((System.IO.File.GetAttributes(ToManagedString(path)) & System.IO.FileAttributes.ReadOnly) != 0) {
				result = true;
			}
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return result;
	}
	[SpecialName]
	internal static Util.FileInfo* MoveAssignFileInfo(Util.FileInfo* target, Util.FileInfo* source) {
		// The source is cleared before the target takes the pointer, so exactly one object owns
		// the implementation.
		Util.FileInfo.Impl* previousImpl = (Util.FileInfo.Impl*)(*(int*)source);
		*(int*)source = 0;
		*(int*)target = (int)previousImpl;
		return target;
	}
	internal static Util.FileInfo* AssignFileInfo(Util.FileInfo* target, Util.FileInfo* source) {
		AssignFileInfoPointer((std.ai*)target, (std.ai*)source);
		return target;
	}
	internal static void DestroyFileInfo(Util.FileInfo* fileInfo) {
		Util.FileInfo.Impl* implementation = (Util.FileInfo.Impl*)(*(int*)fileInfo);
		if (implementation != null) {
			// The first field of the implementation is a GCHandle to the managed FileInfo. It must
			// be freed before the block is deleted, or the handle and its target stay alive.
			IntPtr ptr = new IntPtr(*(int*)implementation);
			GCHandle gcHandle = (GCHandle)ptr;
			gcHandle.Free();
			*(int*)implementation = 0;
			delete((void*)implementation);
		}
	}
	internal static long GetFileLength(Util.FileInfo* fileInfo) {
		try {
			// Length is read from the managed FileInfo held by the handle. 0 is returned only if
			// HandleManagedException returns normally.
			return GetFileInfoHandle((FileInfoHandle*)(*(int*)fileInfo)).Length;
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return 0L;
	}
	internal static std.ai* AssignFileInfoPointer(std.ai* s, std.ai* _Right) {
		// Ownership moves from the right operand, which is cleared. The old implementation is
		// freed only when it differs from the incoming one, so self-assignment keeps it.
		Util.FileInfo.Impl* wrappedImpl = (Util.FileInfo.Impl*)(*(int*)_Right);
		*(int*)_Right = 0;
		Util.FileInfo.Impl* originalImpl = (Util.FileInfo.Impl*)(*(int*)s);
		if (wrappedImpl != originalImpl) {
			Util.FileInfo.Impl* oldImpl = originalImpl;
			if (oldImpl != null) {
				IntPtr ptr = new IntPtr(*(int*)oldImpl);
				GCHandle gcHandle = (GCHandle)ptr;
				gcHandle.Free();
				*(int*)oldImpl = 0;
				delete((void*)oldImpl);
			}
		}
		*(int*)s = (int)wrappedImpl;
		return s;
	}
	internal static void DestroyFileInfoPointer(std.ai* s) {
		Util.FileInfo.Impl* implementation = (Util.FileInfo.Impl*)(*(int*)s);
		if (implementation != null) {
			IntPtr ptr = new IntPtr(*(int*)implementation);
			GCHandle gcHandle = (GCHandle)ptr;
			gcHandle.Free();
			*(int*)implementation = 0;
			delete((void*)implementation);
		}
	}
	[DebuggerStepThrough]
	internal static FileInfoHandle* SetFileInfoHandle(FileInfoHandle* handle, System.IO.FileInfo fileInfo) {
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)ptr;
		// This replaces the target of the existing handle. No new handle is allocated, so the
		// handle must already exist.
		gcHandle.Target = fileInfo;
		return handle;
	}
	internal static System.IO.FileInfo GetFileInfoHandle(FileInfoHandle* handle) {
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)ptr;
		return (System.IO.FileInfo)gcHandle.Target;
	}
	internal static Util.Path* AssignPath(Util.Path* target, Util.Path* source) {
		return target;
	}
	/// Gets a value indicating whether the specified path string contains absolute or relative path information.
	/// <param name="path">The path to test.</param>
	/// <returns>true if path contains an absolute root; otherwise, false.</returns>
	/// <exception cref="ArgumentException">path contains one or more of the invalid characters.</exception>
	/// <exception cref="ArgumentNullException">path is null.</exception>
	/// <exception cref="InternalArgumentException">path contains a character that is not valid in the .Net String system or CLR marshaler.</exception>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsPathRooted(std.wstring* path) {
		try {
			return System.IO.Path.IsPathRooted(ToManagedString(path));
		} catch (Exception exception) {
			HandleManagedException(exception);
		}
		return false;
	}
	/// Determines whether the specified uri string is an absolute Uri.
	/// <param name="path">The uri string to test.</param>
	/// <returns>true if uri is an absolute Uri; otherwise, false.</returns>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAbsoluteUri(std.wstring* path) {
		bool isAbsolute = false;
		try {
			// A relative or malformed string makes the Uri constructor throw UriFormatException,
			// and a null string throws ArgumentNullException. Both give false, while any other
			// exception propagates.
			return new Uri(ToManagedString(path)).IsAbsoluteUri;
		} catch (ArgumentNullException) {
		} catch (UriFormatException) {
		}
		return isAbsolute;
	}
	internal static Util.RegistryKey* ConstructRegistryKey(Util.RegistryKey* key, HKEY__* hive) {
		Util.RegistryKey.Impl* pRegistryKeyImpl = (Util.RegistryKey.Impl*)@new(8u);
		bool hasReleaseRun = false;
		Util.RegistryKey.Impl* implementation;
		try {
			if (pRegistryKeyImpl != null) {
				// ConstructRegistryKeyImpl builds the implementation in place. If it throws, the finally block deletes
				// the 8-byte block.
				implementation = ConstructRegistryKeyImpl(pRegistryKeyImpl, hive);
			} else {
				implementation = null;
			}
			hasReleaseRun = true;
		} finally {
			if (!hasReleaseRun) {
				delete((void*)pRegistryKeyImpl);
			}
		}
		*(int*)key = (int)implementation;
		return key;
	}
	[DebuggerStepThrough]
	internal static void FreeRegistryKeyHandle(RegistryKeyHandle* handle) {
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)ptr;
		// The handle slot is zeroed after Free so it cannot be freed twice.
		gcHandle.Free();
		*(int*)handle = 0;
	}
	[DebuggerStepThrough]
	internal static RegistryKeyHandle* SetRegistryKeyHandle(RegistryKeyHandle* handle, Microsoft.Win32.RegistryKey key) {
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)ptr;
		gcHandle.Target = key;
		return handle;
	}
	internal static Microsoft.Win32.RegistryKey GetRegistryKey(RegistryKeyHandle* handle) {
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)ptr;
		return (Microsoft.Win32.RegistryKey)gcHandle.Target;
	}
	internal static Microsoft.Win32.RegistryKey ToRegistryKey(RegistryKeyHandle* handle) {
		IntPtr ptr = new IntPtr(*(int*)handle);
		GCHandle gcHandle = (GCHandle)ptr;
		return (Microsoft.Win32.RegistryKey)gcHandle.Target;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CheckDllMainReason() {
		// uint.MaxValue in __native_dllmain_reason returns true at once, as does any value other
		// than uint.MaxValue in __native_vcclrit_reason. Otherwise only reasons 0 and 1 return
		// false.
		if (__native_dllmain_reason == uint.MaxValue) {
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue) {
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}
	internal static int KeepModuleAlive(void* cookie) {
		GC.KeepAlive((object)int.MaxValue);
		return 0;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanInitializeNative() {
		// Native initialization is allowed when ll holds and fm is not set, or when lm holds, fp
		// is not set and native startup has not yet begun.
		return (ll() && !fm) || (lm() && !fp && __native_startup_state == __enative_startup_state.__uninitialized);
	}
	internal static void ResetDomainInitialized() {
		domainInitialized = 0;
	}
	internal static void ResetUninitializeStarted() {
		uninitializeStarted = 0;
	}
	internal static void ResetManagedClientInitialized() {
		managedClientInitialized = false;
	}
	internal static void ResetCctorProgress() {
		cctorProgress = b.Progress.State.Uninitialized;
	}
	internal static void ResetInitializationProgress() {
		initializationProgress = b.Progress.State.Uninitialized;
	}
	internal static void ResetRegistrationProgress() {
		registrationProgress = b.Progress.State.Uninitialized;
	}
	internal static void ResetStartupProgress() {
		startupProgress = b.Progress.State.Uninitialized;
	}
	internal static void InitializeDefaultDomain(b.LanguageSupport* languageSupport) {
		// The headline is set before the work it describes, so a failure inside lo is reported
		// against this stage.
		SetExceptionHeadline((HeadlineHandle*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		lo();
	}
	[DebuggerStepThrough]
	internal static void RegisterUnloadEvents(b.LanguageSupport* languageSupport) {
		// The headline is set before registering; if registration throws, the message names this
		// stage.
		SetExceptionHeadline((HeadlineHandle*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}
	internal static void RunAppExitCallback() {
		_app_exit_callback();
	}
	/// <summary>
	/// This is the native-side exit. The C runtime is shut down with _cexit only if initializedNativeRuntime was set, and
	/// the startup state is then reset to uninitialized so the module can start again later. fm and
	/// fp are cleared in every case.
	/// </summary>
	internal static int NativeExitCallback(void* cookie) {
		_exit_callback();
		fm = false;
		if (initializedNativeRuntime) {
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			initializedNativeRuntime = false;
		}
		fp = false;
		return 0;
	}
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object source, EventArgs arguments) {
		// Runs the unload teardown at most once: the exchange lets only the first caller through,
		// and only after domain setup has been flagged. A second unload notification sees 1 and
		// does nothing.
		if (domainInitialized != 0 && Interlocked.Exchange(ref uninitializeStarted, 1) == 0) {
			// The decrement must happen before the app-domain exit callbacks run. The caller that
			// brings moduleCount to zero is the only one that goes on to call mf.
			bool wasLastReference = Interlocked.Decrement(ref moduleCount) == 0;
			_app_exit_callback();
			if (wasLastReference) {
				mf();
			}
		}
	}
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static void Cleanup(b.LanguageSupport* languageSupport, Exception innerException) {
		try {
			// This mirrors DomainUnload: decrement first, run the app-domain exit callbacks, and
			// call mf only when this was the last reference.
			bool wasLastReference = Interlocked.Decrement(ref moduleCount) == 0;
			RunAppExitCallback();
			if (wasLastReference) {
				mf();
			}
		} catch (Exception ex) {
			// A failure during cleanup is reported together with the original load failure, so
			// neither exception is lost.
			ThrowNestedModuleLoadException(innerException, ex);
		}
	}
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static void Initialize(b.LanguageSupport* languageSupport) {
		// Records whether moduleCount was actually raised, so the failure path undoes only an increment
		// that really happened.
		bool hadBeenIncremented = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try {
			SetExceptionHeadline((HeadlineHandle*)languageSupport, "The C++ module failed to load.\n");
			// The increment sits in a finally block of a prepared constrained region, so it cannot
			// be torn apart from setting hadBeenIncremented by an asynchronous abort. The count
			// and the flag stay in step.
			RuntimeHelpers.PrepareConstrainedRegions();
			try {
			} finally {
				Interlocked.Increment(ref moduleCount);
				hadBeenIncremented = true;
			}
			// Any exception from here on reaches the handler below with hadBeenIncremented set, so
			// Cleanup reverses the count before the load failure is raised.
			mc(languageSupport);
		} catch (Exception ex) {
			if (hadBeenIncremented) {
				Cleanup(languageSupport, ex);
			}
			// The headline reported is whichever one the last stage set before failing, so each
			// stage must set its own headline before doing its work.
			ThrowModuleLoadException(GetExceptionHeadline((HeadlineHandle*)languageSupport), ex);
		}
	}
	internal static b.LanguageSupport* ConstructLanguageSupport(b.LanguageSupport* languageSupport) {
		ConstructHeadline((HeadlineHandle*)languageSupport);
		return languageSupport;
	}
	internal static void DestroyLanguageSupport(b.LanguageSupport* languageSupport) {
		DestroyHeadline((HeadlineHandle*)languageSupport);
	}
	[DebuggerStepThrough]
	internal static HeadlineHandle* ConstructHeadline(HeadlineHandle* headline) {
		// The handle starts with no target. SetExceptionHeadline later sets its Target, and
		// DestroyHeadline must free it or the handle stays allocated.
		IntPtr data = (IntPtr)GCHandle.Alloc(null);
		*(int*)headline = (int)data.ToPointer();
		return headline;
	}
	[DebuggerStepThrough]
	internal static void DestroyHeadline(HeadlineHandle* headline) {
		// The first 4 bytes of the headline hold the handle. They are zeroed after Free so a stale
		// handle is not reused.
		IntPtr ptr = new IntPtr(*(int*)headline);
		GCHandle gcHandle = (GCHandle)ptr;
		gcHandle.Free();
		*(int*)headline = 0;
	}
	/// <summary>Sets the exception headline.</summary>
	/// <param name="exceptionHeadline">The headline to set.</param>
	[DebuggerStepThrough]
	internal static HeadlineHandle* SetExceptionHeadline(HeadlineHandle* headline, string exceptionHeadline) {
		IntPtr ptr = new IntPtr(*(int*)headline);
		GCHandle gcHandle = (GCHandle)ptr;
		gcHandle.Target = exceptionHeadline;
		return headline;
	}
	/// <summary>Gets the exception headline.</summary>
	/// <returns>The current headline.</returns>
	internal static string GetExceptionHeadline(HeadlineHandle* headline) {
		IntPtr ptr = new IntPtr(*(int*)headline);
		GCHandle gcHandle = (GCHandle)ptr;
		// Returns null if no headline has been set since the handle was allocated.
		return (string)gcHandle.Target;
	}
	internal static void RegisterAppDomainExit() {
		// Registers mt on the app-domain exit list.
		_atexit_m_appdomain(&mt);
	}
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsAtExitReady() {
		// mq is called only when mr reports false, and the result is then checked again.
		if (!mr()) {
			mq();
		}
		return mr();
	}
	/// <summary>Initializes the global C atexit table for the current module. After this has run, the global atexit API will be functional.</summary>
	[DebuggerStepThrough]
	internal static int _initatexit_m() {
		// The result of IsAtExitReady is compared against true, so this branch is taken only when
		// the table is ready.
		bool isUnmanaged = true;
		int result = 0;
		if (IsAtExitReady() == isUnmanaged) {
			// 128 bytes hold 32 function-pointer slots of 4 bytes each (32 * 4 = 128), which
			// matches the size of 32 recorded in __exit_list_size_m.
			IntPtr exitListMemory = Marshal.AllocHGlobal(128);
			// The begin pointer is stored encoded. Setting the end equal to the begin marks the
			// list as empty.
			__onexitbegin_m = (delegate*<void>*)_encode_pointer(exitListMemory.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32u;
			result = 1;
		}
		// Returns 0 when the table could not be made ready, so callers can tell that setup failed.
		return result;
	}
	/// <summary>Initializes the global C atexit table for an App Domain. After this has run, the global atexit API will be functional.</summary>
	[DebuggerStepThrough]
	internal static int _initatexit_app_domain() {
		bool isUnmanaged = true;
		if (IsAtExitReady() == isUnmanaged) {
			// Same layout as _initatexit_m: 128 bytes give 32 slots of 4 bytes, with begin equal
			// to end for an empty list.
			IntPtr exitListMemory = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(exitListMemory.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		// Unlike _initatexit_m, this always reports 1, even when the table was not set up.
		return 1;
	}
	[DebuggerStepThrough]
	internal static ValueType GetAppDomainLookupValue(b.aq* lookup) {
		uint value = (uint)(*(int*)lookup);
		// A stored value of zero means no handle has been recorded, and null is returned instead
		// of a handle.
		if (value != 0u) {
			IntPtr ptr = new IntPtr(value);
			return GCHandle.FromIntPtr(ptr);
		}
		return null;
	}
	[DebuggerStepThrough]
	internal static ModuleHandle GetModuleHandle() {
		// The module of b.ThisModule is the one whose method tokens ResolveFunctionPointer
		// resolves.
		return typeof(b.ThisModule).Module.ModuleHandle;
	}
	[DebuggerStepThrough]
	internal static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
		ModuleHandle moduleHandle = GetModuleHandle();
		// The value passed in is used as a metadata token and resolved against this module. It is
		// not called as an address directly.
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
