/*
 * Record for exchanging configuration settings with native code, laid out sequentially with ANSI
 * strings in fixed-size slots. Private fields get no attribute exemption and still occupy their
 * slots, so deleting or reordering any field shifts every later offset.
 */
using System.Runtime.InteropServices;

/// <summary>
/// With no StructLayout attribute, the struct marshals sequentially with natural alignment and the
/// ANSI character set.
/// </summary>
public struct Config_Control_Block {

    /// <summary>
    /// As an ANSI char, Action is one byte, so Name fills bytes 1–255 and Concurrency lands at
    /// offset 256 with no padding.
    /// </summary>
    public char Action;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Name;

    public short Concurrency;

    public short Numbers_Common;

    public short Latency;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string Signif;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
    public string InSignif;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Annodrive;

    public short Title_Line;

    /// <summary>
    /// Although private and never read here, this field still reserves its 100 bytes between
    /// Title_Line and Date_Handling.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
    private string Title_String;

    public short Date_Handling;

    public short Dot_Handling;

    public short Filename_Indexing;

    public short Annotation_Indexing;

    /// <summary>
    /// Marshals as one ANSI byte; the rest of its 255-character native slot follows.
    /// </summary>
    public char Master_Doc;

    /// <summary>
    /// Padding for Master_Doc's native slot; without it every later field shifts 254 bytes earlier.
    /// </summary>
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 254)]
    private string Master_Doc_Rest;

    public short OCR_Precomp;

    public short Number_Handling;

    public short Doc_Profiles;

    public short Language_Code;

    public short Meta_Titles;

    public int Flush_Index_n_Docs;

    public int Flush_Index_n_Words;

    public short Backup_Generations;

    public short Default_File_Options;

    public short Max_Word_Length;

    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
    public string Load_EAM;

    public short NonUnicode_Codepage;

    public short Deferred_Deleted_Cache_Percent;

    public short Spelling_Tips_Avail;

    public short Cache_Metadata;

    public short Cache_Security;
}
