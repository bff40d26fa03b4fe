/*
 * Frees the native value inside a 29-byte tip-map entry, found by fixed byte offsets: the map
 * value starts at byte 8, and the native value 16 bytes after that, at byte 24.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using System.Runtime.CompilerServices;
using ATL;

namespace std
{

[NativeCppClass]
[MiscellaneousBits(65)]
[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 29)]
internal struct TipMapEntry
{
	[SpecialName]
	public unsafe static void ReleaseValue(TipMapEntry* entry)
	{
		TIP_MAP_VALUE* value = (TIP_MAP_VALUE*)((byte*)entry + 8);
		Module1.releaseNativeValue((NativeValue*)((byte*)value + 16));
	}
}

}
