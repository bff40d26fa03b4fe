/*
 * Declares the constants and native entry points of the ISYS engine library for use from managed
 * code. Every extern method is bound through DllImport to the module named by ISYSModuleName with
 * ANSI string marshaling, so string arguments are converted to the system ANSI code page on the
 * way in. The constants are grouped into option words, progress codes, flags, sort codes and
 * return values. Several groups share the exact type of a parameter below, such as the short sort
 * codes and Sort_Documents. All calls but Set_Engine_Call_Tracing report errors through an
 * Error_Control_Block passed by reference. Outputs come back through ref parameters, return
 * values, or StringBuilder and byte-array buffers that the caller must size before the call.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

/// <summary>
/// Holds only const fields and static extern methods, so no instance state exists and every member
/// is reached through the class name.
/// </summary>
internal class ISYS
{
    //-----------------------------------------------------------------------------
    //   These are copied from ISYSINDX.H, which define the 
    //   root level of the ISYS API.
    //-----------------------------------------------------------------------------

    //*** ISYS DLL name
    public const string ISYSModuleName = "ISYS864.DLL";

    //*** Initialisation options
    //     normally 1 = "CREATE" or 2 = "NOUPDATE" or 3 = "REBUILD"

    public const string ISYS_IDB_Create =                              "CREATE";
    /// <summary>
    /// The remaining option words are private, so ISYS_IDB_Create is the only one of this first
    /// group that code outside the class can use.
    /// </summary>
    private const string ISYS_IDB_Regardless =                         "REGARDLESS";
    private const string ISYS_IDB_NoUpdate =                           "NOUPDATE";
    private const string ISYS_IDB_Update =                             "UPDATE";
    private const string ISYS_IDB_Presort =                            "PRESORT";
    private const string ISYS_IDB_Rebuild =                            "REBUILD";
    private const string ISYS_IDB_Reindex =                            "REINDEX";

    //     INFORMATION
    private const string ISYS_IDB_Preview =                            "PREVIEW";
    /// <summary>
    /// Information words, all private to this class; as const strings, their values are compiled
    /// directly into any code that refers to them.
    /// </summary>
    private const string ISYS_IDB_Detail =                             "DETAIL";
    private const string ISYS_IDB_Statistics =                         "STATISTICS";
    private const string ISYS_IDB_Freq =                               "FREQ";
    private const string ISYS_IDB_List =                               "LIST"; 
    private const string ISYS_IDB_Alpha =                              "ALPHA";
    private const string ISYS_IDB_Reverse =                            "REVERSE";
    private const string ISYS_IDB_Common =                             "COMMON";
    private const string ISYS_IDB_Memory =                             "MEMORY";
    private const string ISYS_IDB_Version =                            "VERSION";
    private const string ISYS_IDB_Users =                              "USERS";
    private const string ISYS_IDB_Support =                            "SUPPORT";
    private const string ISYS_IDB_Check =                              "CHECK";
    private const string ISYS_IDB_Dump =                               "DUMP";
    private const string ISYS_IDB_Close =                              "CLOSE";
    private const string ISYS_IDB_Block =                              "BLOCK";
    private const string ISYS_IDB_Error =                              "ERROR";
    private const string ISYS_IDB_Headers =                            "HEADERS";
    private const string ISYS_IDB_Status =                             "STATUS";
    private const string ISYS_IDB_Stats =                              "STATS";
    private const string ISYS_IDB_Formats =                            "FORMATS";
    private const string ISYS_IDB_Options =                            "OPTIONS";
    private const string ISYS_IDB_Tagstats =                           "TAGSTATS";
    private const string ISYS_IDB_Optimize =                           "OPTIMIZE";
    //     ADDENDA
    public  const string ISYS_IDB_Add =                                "ADD";
    /// <summary>
    /// ISYS_IDB_Add and ISYS_IDB_ProcessCachedDeletes are public in this group, while TOP,
    /// RECATEGORIZE and REFRESHSECURITY stay private.
    /// </summary>
    private const string ISYS_IDB_Top =                                "TOP";
    private const string ISYS_IDB_Recategorize =                       "RECATEGORIZE";
    public const string ISYS_IDB_ProcessCachedDeletes =                "PROCESSCACHEDDELETES";
    private const string ISYS_IDB_RefreshSecurityCache =               "REFRESHSECURITY";

    //*** Progress messages
    private const char ISYS_MSG_Stream =                               'M';
    /// <summary>
    /// Progress message codes are single characters, and each one in this group is distinct: 'A' to
    /// 'H', plus 'M', 'S' and 'R'.
    /// </summary>
    private const char ISYS_MSG_Titles =                               'S';
    private const char ISYS_MSG_Rewrite =                              'R';
    private const char ISYS_MSG_Beginscan =                            'A';
    private const char ISYS_MSG_Scanprogress =                         'B';
    private const char ISYS_MSG_Deindexing =                           'C';
    private const char ISYS_MSG_Deleting =                             'D';
    private const char ISYS_MSG_Reading =                              'E';
    private const char ISYS_MSG_Readprogress1 =                        'F';
    private const char ISYS_MSG_Updating =                             'G';
    private const char ISYS_MSG_Readprogress2 =                        'H';

    /// <summary>
    /// The numbered progress kinds run from 1 to 6 without gaps.
    /// </summary>
    private const int ISYS_MSG_Progress_Dirs =                         1;
    private const int ISYS_MSG_Progress_Files =                        2;
    private const int ISYS_MSG_Progress_Rulefiles =                    3;
    private const int ISYS_MSG_Progress_Index =                        4;
    private const int ISYS_MSG_Progress_Deindex =                      5;
    private const int ISYS_MSG_Progress_Reindex =                      6;

    //*** Open modes
    public const int ISYS_OpenReadOnly =                               0;
    /// <summary>
    /// Open modes are int constants while Open_Database takes a short. Because they are constant
    /// expressions within range, they convert to short implicitly, as in Open_Database(path,
    /// ISYS_OpenReadWrite, ref err).
    /// </summary>
    public const int ISYS_OpenReadWrite =                              1;

    //*** Flags for Perform_Find   
    public const int ISYS_Query_None =                                 0;
    /// <summary>
    /// The public query flags are distinct single bits (0x1, 0x2, 0x8, 0x10), so they can be
    /// combined with | and passed as the short flags of Perform_Find. Synonym | Conflate, for
    /// example, is the constant 0x3 and still converts to short implicitly.
    /// </summary>
    public const int ISYS_Query_Synonym =                              0x1;
    public const int ISYS_Query_Conflate =                             0x2;
    public const int ISYS_Query_Thesausus =                            0x8;
    public const int ISYS_Query_Internet_Syntax =                      0x10;

    /// <summary>
    /// Unlike the query flags above, these two values are private to this class.
    /// </summary>
    private const int ISYS_SCTFind_And =                               0x4;
    private const int ISYS_SCTFind_ButNot =                            0;

    //*** Metareader Scope codes
    private const int ISYS_MetaScope_All =                             0;
    private const int ISYS_MetaScope_Meta_Only =                       1;
    private const int ISYS_MetaScope_Body_Only =                       2;

    //*** Sort types
    private const short ISYS_Sort_Default =                            1;
    /// <summary>
    /// Sort codes 1 to 16 are shorts, the type that Sort_Documents takes; only ISYS_Sort_Relevance
    /// is public.
    /// </summary>
    private const short ISYS_Sort_NumHits =                            2;
    private const short ISYS_Sort_DocSize =                            3;
    private const short ISYS_Sort_FilePath =                           4;
    private const short ISYS_Sort_FileType =                           5;
    private const short ISYS_Sort_FileName =                           6;
    private const short ISYS_Sort_DateTime =                           7;
    public  const short ISYS_Sort_Relevance =                          8;
    private const short ISYS_Sort_DocDate =                            9;
    private const short ISYS_Sort_Bytes =                              10;
    private const short ISYS_Sort_Indexed =                            11;
    private const short ISYS_Sort_Title =                              12;
    private const short ISYS_Sort_UnPhrasedHits =                      13;
    private const short ISYS_Sort_Format =                             14;
    private const short ISYS_Sort_Metadata =                           15;
    private const short ISYS_Sort_Precedence =                         16;

    //*** Global sort modifiers

    private const short ISYS_Sort_Reverse =                            -1;
    /// <summary>
    /// Modifier values 32, 64, 128 and 192 are all above the base codes' range of 1 to 16, and 192
    /// is the bitwise OR of 64 and 128.
    /// </summary>
    private const short ISYS_Sort_Within_Index =                       32;
    private const short ISYS_Sort_Within_Category_Name =               64;
    private const short ISYS_Sort_Within_Category_Freq =               128;
    private const short ISYS_Sort_Within_Category_Relevance =          192;

    //*** Open Document returns
    private const int ISYS_Open_OK =                                   0;
    /// <summary>
    /// These codes are int while Open_Document returns a short, so a comparison between the two
    /// widens the short without loss.
    /// </summary>
    private const int ISYS_Open_Failed =                               -1;
    private const int ISYS_Open_Changed =                              -2;
    private const int ISYS_Open_NoRights =                             -3;
    private const int ISYS_Open_NoReader =                             -4;

    // Specific to the Indexer, and not really part of the API
    // 
    private const int ISYS_Open_Password =                             -5;

    //*** Character-special definitions, for addenda
    private const int ISYS_Char_SoftSpace =                            1;
    /// <summary>
    /// Character-special values run from 1 to 7 and then jump to 16 for ISYS_Char_Paragraph.
    /// </summary>
    private const int ISYS_Char_Normal =                               2;
    private const int ISYS_Char_Bold =                                 3;
    private const int ISYS_Char_Italic =                               4;
    private const int ISYS_Char_Underline =                            5;
    private const int ISYS_Char_Hit =                                  6;
    private const int ISYS_Char_NoIndexing =                           7;
    private const int ISYS_Char_Paragraph =                            16;

    //*** FileName fiter parameters.
    public const int ISYS_Filter_Next =                                0xf0;
    /// <summary>
    /// Filter selectors are public ints, the same type as the wAccess parameter of FileName_Filter.
    /// </summary>
    public const int ISYS_Filter_This =                                0xff;

    public const int ISYS_Filter_DontCareDate =                        0;
    public const string ISYS_Filter_DontCareName =                     "";

    //*** Dictionary types
    private const int ISYS_Wsearch_Stem =                              0;
    private const int ISYS_Wsearch_Sound =                             1;

    //*** Storage methods for addenda 
    private const char ISYS_Load =                                     'L';
    /// <summary>
    /// Storage methods are chars; 'S' is also the value of ISYS_MSG_Titles, so a bare character
    /// does not tell the two groups apart.
    /// </summary>
    private const char ISYS_Save =                                     'S';

    //*** Annotation requests
    private const int ISYS_Anno_Display =                              1;
    /// <summary>
    /// Annotation request values are 0, 1 and 2, with delete at 0.
    /// </summary>
    private const int ISYS_Anno_Edit =                                 2;
    private const int ISYS_Anno_Delete =                               0;

    //*** Operator node strings
    private const string ISYS_Oper_And =                               "AND";
    /// <summary>
    /// Operator node strings are upper-case words, while the two follow markers below are dot
    /// sequences instead.
    /// </summary>
    private const string ISYS_Oper_Or =                                "OR";
    private const string ISYS_Oper_Not =                               "NOT";
    private const string ISYS_Oper_Xor =                               "XOR";
    private const string ISYS_Oper_Except =                            "EXCEPT";
    private const string ISYS_Oper_ButNot =                            "BUTNOT";
    private const string ISYS_Oper_Label =                             "LABEL";
    private const string ISYS_Oper_In =                                "IN";
    private const string ISYS_Oper_ESPIn =                             "ESPIN";

    // Not really operators, but have similar effect
    private const string ISYS_Oper_Nearfollow =                        "..";
    private const string ISYS_Oper_Farfollow =                         "...";

    //*** Configuration read/write requests
    private const int ISYS_CFG_Write =                                 1;
    /// <summary>
    /// Write and read are +1 and -1, so the sign alone tells them apart.
    /// </summary>
    private const int ISYS_CFG_Read =                                  -1;

    //** Rule deletion requests
    private const int ISYS_Rule_Delete =                               0;
    /// <summary>
    /// ISYS_Rule_Delete and ISYS_Rule_ThisArea share the value 0, so a received value cannot be
    /// told apart between the two.
    /// </summary>
    private const int ISYS_Rule_ThisArea =                             0;
    private const int ISYS_Rule_NextArea =                             -1;

    //** When Engine Call Tracing may be enabled or disabled.
    public const int ISYS_Call_Tracing_Off =                           0;
    /// <summary>
    /// Tracing levels 0 to 2 are ints while Set_Engine_Call_Tracing takes IntPtr, so they have to
    /// be wrapped, as in new IntPtr(ISYS_Call_Tracing_On).
    /// </summary>
    public const int ISYS_Call_Tracing_IDE_Only =                      1;
    public const int ISYS_Call_Tracing_On =                            2;

    //** Where to log Engine Call Tracing (ECT) info.
    public const int ISYS_Call_Tracing_To_Screen =                     0;
    /// <summary>
    /// These destinations, also 0 to 2, need the same IntPtr wrapping when passed to a
    /// pointer-sized parameter such as Where.
    /// </summary>
    public const int ISYS_Call_Tracing_To_Callback =                   1;
    public const int ISYS_Call_Tracing_To_Disk =                       2;

    ////** Authenticate specific code. The app shouldn't need these figures anyway
    private const int ISYS_Auth_Unknown =                              -1;
    private const int ISYS_Auth_OK =                                   0; 
    private const int ISYS_Auth_NotFound =                             1; 
    private const int ISYS_Auth_NoRights =                             2;


    //***************************
    //
    //*** PUBLIC FUNCTIONS
    //
    //*** Startup functions

    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Init_Instance(IntPtr hwnd, string AppDir, ref Instance_Status_Block isb, 
        ref short instance_handle, ref Error_Control_Block err);


    /// <summary>
    /// The encoding is passed by value, and the error block by reference so that the library can
    /// write into the caller's variable.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Set_API_Charset(int encoding, ref Error_Control_Block err);


    /// <summary>
    /// Path is marshaled as an ANSI string, so characters that the current code page cannot
    /// represent are altered during conversion before the library sees them.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Open_Database(string Path, short flags, ref Error_Control_Block err);

    /// <summary>
    /// Takes no path or handle, only the error block, so the database it closes is chosen by state
    /// held inside the library rather than by an argument.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Close_Database(ref Error_Control_Block err);


    /// <summary>
    /// The StringBuilder is passed as the buffer itself. Give it enough capacity before the call,
    /// because the native side writes into it.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Get_Database_Name(string dir, StringBuilder Result, ref Error_Control_Block ECB); 


    //*** Query functions 
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Perform_Find(byte[] Query, short flags, IntPtr hwnd, ref Query_Result_Block qrb, ref Error_Control_Block ecb);


    // Use this function instead if you are not using any operators or ranges
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Perform_English_Find(string Query, IntPtr hwnd, ref Query_Result_Block qrb, ref Error_Control_Block ecb);

    /// <summary>
    /// Sequence takes one of the short ISYS_Sort_* codes directly, whereas Sort_Documents_Ex below
    /// takes pointer-sized values instead.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Sort_Documents(short Sequence, ref Error_Control_Block ecb);

    //*** Document reading & closing

    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Get_Document_Record(int DocNo, ref Document_Control_Block dcb, ref Error_Control_Block ecb);

    /// <summary>
    /// Phys_File_Name is a StringBuilder that the library fills, so it needs capacity before the
    /// call. num_lines and doctype come back through the ref parameters, separately from the short
    /// return value.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern short Open_Document(int DocNo, short even_if_changed, ref int num_lines, 
        ref short doctype, StringBuilder Phys_File_Name, ref Error_Control_Block ecb);

    /// <summary>
    /// Returns an int; hDoc is an int passed by value, the same type that Get_Document_Line and
    /// Close_Document take.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern int Get_Line_With_Hit_After(int hDoc, int LineNum, ref Error_Control_Block ecb);

    /// <summary>
    /// LineText is a managed byte array that the library writes into, so the caller allocates it
    /// large enough beforehand and decodes the bytes itself, since no ANSI string conversion is
    /// applied.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Get_Document_Line(int hDoc, int LineNum, byte[] LineText, ref Error_Control_Block ecb);

    /// <summary>
    /// Takes the same int document handle as the two calls above.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Close_Document(int hDoc, ref Error_Control_Block ecb);

    //*** Closing functions

    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Close_Instance(ref Error_Control_Block ecb);


    //*** Note this call only works on Read-Write instances, and forever changes the database.
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Set_Maximum_Found_Documents(int val, ref Error_Control_Block ecb);


    //*** Additional functions          
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Get_Base_Dir_For_Document_Record(int L, StringBuilder db, ref Error_Control_Block ecb);


    // Returns the full file name, not upper cased.
    // This is used for the get document info.
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Convert_Sfn_To_Lfn(StringBuilder sfn, ref Error_Control_Block ecb);

    /// <summary>
    /// ans is an output buffer like the other StringBuilder arguments here, so it needs enough
    /// capacity before the call.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void FormatOrdinalToName(int n, StringBuilder ans, ref Error_Control_Block ecb);

    /// <summary>
    /// Both arguments are pointer-sized, so integer values must be wrapped in IntPtr, unlike the
    /// short Sequence of Sort_Documents.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Sort_Documents_Ex(IntPtr Sequence, IntPtr hh, ref Error_Control_Block ecb);


    /// <summary>
    /// The only declaration here without an error block; LogFileOrCallbackFn is a StringBuilder,
    /// marshaled as an ANSI character buffer.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Set_Engine_Call_Tracing(IntPtr When, IntPtr Where, 
        StringBuilder LogFileOrCallbackFn); 

    /// <summary>
    /// The count is pointer-sized, so an integer is passed as new IntPtr(n); Set_Rlist_Curfew below
    /// takes its number the same way.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Set_Num_Indexing_Processes(IntPtr n, ref Error_Control_Block ecb);

    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Set_Rlist_Curfew(IntPtr curfewNumber, ref Error_Control_Block ecb);

    /// <summary>
    /// Takes the short handle type that Init_Instance fills through its ref instance_handle
    /// parameter.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Switch_Instance(short handle, ref Error_Control_Block ecb);

    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Interrupt_Processing(ref Error_Control_Block ecb);

    // IDB_Function for Create and Delete functions
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void IDB_Function(string command, ref Error_Control_Block ecb);

    // Secure filter API.
    [DllImport(ISYSModuleName, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
    public static extern void FileName_Filter(int wAccess, ref Filter_Block FilterBlock, ref Query_Result_Block Results, ref Error_Control_Block ecb);

    // This function provides the Suggestions for the Suggestion Control
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Get_Query_Spelling_Suggestion(string query, int EntryNumber, ref System.IntPtr StartWordOffset,
       ref System.IntPtr WordLength, [MarshalAs(UnmanagedType.LPStr)] StringBuilder Suggestions, ref Error_Control_Block ecb);

    //This function control the boost for the metadata score for a hit in the relevance sorting algorithm.
    // Add this amount scaled to the override value (the metadata importance).  
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Set_Metadata_Relevance_Boost(int Amount, ref Error_Control_Block ecb);

    // Functions for the online reindex.  We are using these.
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Start_Concording_Run(ref Error_Control_Block ecb);
    /// <summary>
    /// Pairs with Start_Concording_Run above, and like it takes only the error block.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Close_Concording_Run(ref Error_Control_Block ecb);

    // Can be dangerous to use this, but also makes it much faster if
    // you know that all the files in a directory are the same format
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Concord_From_File(string filename, int timeStamp, int filesize, int formatCode, ref Error_Control_Block err);

    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern int Lookup_Document_By_Name(string filename, ref Error_Control_Block err);

    /// <summary>
    /// Returns an int, the same type as the formatCode parameter of Concord_From_File.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern int Auto_Determine_File_Format(string filename, ref Error_Control_Block err);

    /// <summary>
    /// The bool return uses default marshaling as a 4-byte Win32 BOOL, so any non-zero native value
    /// becomes true.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern bool DeConcord_From_File(string filename, ref Error_Control_Block err);
    
    /// <summary>
    /// Like Close_Concording_Run, it takes only the error block and returns nothing, so errors
    /// surface only through that block.
    /// </summary>
    [DllImport(ISYSModuleName, CharSet = CharSet.Ansi)]
    public static extern void Complete_DeConcording(ref Error_Control_Block err);
}
