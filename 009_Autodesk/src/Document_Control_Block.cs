/*
 * Record for reading per-document results from native code, laid out sequentially with natural
 * alignment and mostly made of int fields and fixed-width ANSI strings.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Document_Title is a raw 150-byte array, not a string, so callers must decode it themselves. When
/// this struct goes to native code, that array must hold exactly 150 elements or marshaling fails.
/// The trailing 245-byte Reserved slot keeps the record at its full native size.
/// </summary>
public struct Document_Control_Block {
    /// int
    public int Document_Num;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string File_Path;

    /// char[150]
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 150)]
    public byte[] Document_Title;

    /// int
    public int Words_in_Document;

    /// int
    public int Num_Hits;

    /// int
    public int Phrased_Hits;

    /// int
    public int Relevance;

    /// int
    public int File_Format;

    /// int
    public int File_Time_Stamp;

    /// int
    public int Size_in_Bytes;

    /// int
    public int When_Indexed;

    /// int
    public int When_Confirmed;

    /// int
    public int Date_in_Document;

    /// int
    public int HTML_File_Format;

    /// int
    public int Chain_Member;

    /// int
    public int SubChain_Document_Num;

    /// int
    public int NonUnicode_Codepage;

    /// char[255]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Full_File_Name;

    /// char[100]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
    public string Category;

    /// int
    public int Metadata_Hits;

    /// int
    public int Metadata_Lines;

    /// char[245]
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 245)]
    public string Reserved;
}
