/*
 * Fixed-size record for passing chapter data to and from native code, with fields marshaled in
 * declared order and strings held in fixed ANSI byte slots.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Pack=1 removes alignment padding: FilePath fills bytes 0–255 and Title fills 256–406, so
/// Time_Stamp starts at offset 407 and Word_Count at 412.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi)]
public struct Chapter_Entry_Block {

    /// <summary>
    /// A ByValTStr slot keeps room for a terminating null, so at most 255 characters survive here.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
    public string FilePath;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 151)]
    public string Title;

    public int Time_Stamp;

    public byte FileType;

    public int Word_Count;

    public int Indexed_Words;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
    public string Option_String;

    public int reserved1;

    public int reserved2;

    public short reserved3;

    public byte reserved4;

    public int reserved5;

    public int line_count;

    public int File_Size;

    public int Indexed_Stamp;

    public int Text_Date;

    public int Confirm_Date;

    public int Non_Unicode_Codepage;

    public int Category_Seq;

    public int Metadata_Block;

    public short Metadata_Lines;

    public int ACL_Block;

    public bool para_limited_Exceeded;

    public int Metadata_Stamp;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 27)]
    public string Reserved6;
}
