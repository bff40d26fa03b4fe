/*
 * Native status record of fixed-width ANSI strings and two shorts; the 16-byte DLL_Version slot
 * fits at most 15 characters.
 */
using System.Runtime.InteropServices;

public struct Instance_Status_Block {

    /// char[16]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
    public string DLL_Version;

    /// short
    public short Reserved;

    /// short
    public short License_Type;

    /// char[40]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
    public string Licensee_ID1;

    /// char[40]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
    public string Licensee_ID2;

}
