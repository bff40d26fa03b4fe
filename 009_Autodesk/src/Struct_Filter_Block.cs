/*
 * Filter record for native code: six 255-byte ANSI string slots, six embedded date records and a
 * file type.
 */
using System.Runtime.InteropServices;

public struct Filter_Block {

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Path_Contains;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Path_Omits;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Name_Like;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Name_Unlike;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Category_Like;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Category_Unlike;

    /// <summary>
    /// Filter_Block_Date is a struct, so each of these six fields is stored inline as three shorts,
    /// six bytes each.
    /// </summary>
    public Filter_Block_Date Date_Before;

    public Filter_Block_Date Date_After;

    public Filter_Block_Date DateInDoc_Before;

    public Filter_Block_Date DateInDoc_After;

    public Filter_Block_Date DateIndexed_Before;

    public Filter_Block_Date DateIndexed_After;

    /// <summary>
    /// The strings end at byte 1530 and the dates at 1566, so default alignment pads two bytes and
    /// FileType sits at 1568, for 1572 bytes in total.
    /// </summary>
    public int FileType;
}

/// <summary>
/// Three shorts with no padding, six bytes per instance.
/// </summary>
public struct Filter_Block_Date {

    /// short
    public short Year;

    /// short
    public short Month;

    /// short
    public short Date;
}
