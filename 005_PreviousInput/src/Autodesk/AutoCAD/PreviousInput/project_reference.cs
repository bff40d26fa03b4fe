/*
 * Declares the delegate types for angle, distance and selection events, and two flag enums whose
 * members are meant to be combined bitwise to describe input-control options and kinds of input
 * request.
 */
namespace Autodesk.AutoCAD.PreviousInput
{
	public delegate void GetAngleEventHandler (object sender, GetInputEventArgs e);

	public delegate void GetDistanceEventHandler (object sender, GetInputEventArgs e);

	[global::System.Flags]
	public enum InputControlFlags : int
	{
		/// <summary>
		/// This is the sign bit, int.MinValue, so any combination including it is a negative int.
		/// </summary>
		udXCTL = -2147483648,
		udBKSL = 1073741824,
		udLABELOK = 536870912,
		udPOINTOK = 268435456,
		udIGNOREETX = 134217728,
		udFIRSTBLANK = 67108864,
		udANYBLANK = 33554432,
		udPOINTUP = 16777216,
		udRESCAN = 8388608,
		ud2DDIST = 4194304,
		udNOSMODE = 2097152,
		udMSGNUM = 1048576,
		udDISPLPT = 524288,
		udFLATCUR = 262144,
		udNOOSNAP = 131072,
		udNOPFILT = 65536,
		udNORANGEMSG = 32768,
		udGETZ = 16384,
		udENTITY = 8192,
		udNONEG = 4096,
		udNOZERO = 2048,
		udOTHER = 1024,
		udNOLIM = 512,
		udNOLAST = 256,
		udMSG = 128,
		udCURSOR = 64,
		udSILENTETX = 32,
		udDRAG = 16,
		udKWORD = 8,
		udNULLOK = 4,
		udWNOSORT = 2,
		/// <summary>
		/// Shares the value 2 with udWNOSORT, so a bit test for either flag also matches the other.
		/// </summary>
		udORTHO = 2,
		udBASE = 1,
		udNONE = 0,
	}

	[global::System.Flags]
	public enum InputModes : int
	{
		kword = 128,
		Orientation = 8,
		/// <summary>
		/// A combined mask, not a single bit, so compare with HasFlag or a bitwise AND.
		/// </summary>
		AllGetInput = 16284671,
		Corner = 16,
		Distance = 4,
		Angle = 2,
		Point = 1,
		None = 0,
		Color = 512,
		ScaleFactor = 32,
		String = 64,
		Integer = 256,
		Real = 2048,
		EntSel = 4096,
		Nentsel = 8192,
		RawAngle = 8388608,
		SSGet = 16384,
		Drag = 32768,
		DynDimGetPoint = 1048576,
		ScaleFactor2 = 524288,
		Vector = 262144,
		Cmd = 65536,
		UnknownCmd = 131072,
	}

	public delegate void SelectEventHandler (object sender, global::System.EventArgs e);
}
