/*
 * Gives a 4-byte native value static assign and release entry points that pass their raw pointers
 * straight to the matching Module1 routines.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using System.Runtime.InteropServices;
using ATL;
using std;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    [DebugInfoInPDB]
    [NativeCppClass]
    [MiscellaneousBits(64)]
    internal struct NativeValue
    {
        [SpecialName]
        public unsafe static void Assign(NativeValue* target, NativeValue* source)
        {
            // Neither pointer is checked for null here; target and source reach Module1 unchanged.
            Module1.assignNativeValue(target, source);
        }

        [SpecialName]
        public unsafe static void Release(NativeValue* value)
        {
            Module1.releaseNativeValue(value);
        }
    }
}
