/*
 * Marshalable record: a fixed 64-byte ANSI word slot, then two ints.
 */
using System.Runtime.InteropServices;

public struct SYN_Block {

    /// char[64]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
    private string Word;

    /// int
    private int Next_Syn;

    /// int
    private int Next_Ring;
}
