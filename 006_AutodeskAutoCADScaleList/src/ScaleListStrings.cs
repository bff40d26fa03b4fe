namespace Autodesk.AutoCAD.ScaleList
{
	/// <summary>
	/// Anchor of the dialogs' shared strings (ScaleListStrings.resx): messages and unit labels.
	/// </summary>
	internal class ScaleListStrings
	{
	}
}
