/*
 * Native error record: fixed 240-byte ANSI message plus numeric id.
 */
using System.Runtime.InteropServices;

public struct Error_Control_Block {
    [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 240)]
    public string Msg;
		
    public short MsgId;

}
