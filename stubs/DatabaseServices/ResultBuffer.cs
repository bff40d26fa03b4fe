// Stand-in for the host CAD program's result buffers (Autodesk.AutoCAD.DatabaseServices): only the members the parts call.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum DxfCode
    {
        Start = 0,
    }

    /// <summary>One value of a result buffer and its DXF type code.</summary>
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
    }

    /// <summary>A list of typed values.</summary>
    public partial class ResultBuffer
    {
        private readonly List<TypedValue> values = new List<TypedValue>();

        public ResultBufferEnumerator GetEnumerator() => new ResultBufferEnumerator(values);
    }

    public partial class ResultBufferEnumerator
    {
        private readonly List<TypedValue> values;
        private int at = -1;

        internal ResultBufferEnumerator(List<TypedValue> values) { this.values = values; }

        public bool MoveNext() => ++at < values.Count;
        public TypedValue Current => values[at];
    }
}
