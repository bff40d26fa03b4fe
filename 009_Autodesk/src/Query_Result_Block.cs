/// <summary>
/// Under default packing, two padding bytes follow the short Filtered_Flag.
/// </summary>
public struct Query_Result_Block {

    /// int
    public int Total_Hits;

    /// int
    public int Diff_Words;

    /// int
    public int Num_Docs;

    /// short
    public short Filtered_Flag;

    /// int
    public int Subquery_Size;

    /// int
    public int Phrased_Hits;
}							
