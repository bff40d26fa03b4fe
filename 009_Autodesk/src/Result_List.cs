using System.Runtime.InteropServices;

/// <summary>
/// Both bool fields marshal as 4-byte Win32 BOOL by default.
/// </summary>
public struct Result_List {

    /// int
    public int Size;

    /// short
    public short Words;

    /// bool
    public bool Suffix;

    /// short
    public short Group;

    /// short
    public short Phwrds;

    /// bool
    public bool Common;

    /// int
    public int Reserved1;

    /// int
    public int Num_Arts;

    /// char[58]
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 58)]
    public byte[] Reserved2;
}
