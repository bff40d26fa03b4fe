// Stand-in for the host CAD program's result buffers (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DxfCode { }

    /// <summary>One value of a result buffer and its DXF type code.</summary>
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; }
        public short TypeCode { get; }
    }

    /// <summary>A list of typed values; the stand-in's are empty.</summary>
    public partial class ResultBuffer
    {
        public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator();
    }

    public partial class ResultBufferEnumerator
    {
        public bool MoveNext() => false;
        public TypedValue Current => throw new System.InvalidOperationException();
    }
}
