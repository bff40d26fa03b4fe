// Stand-in for the host CAD program's colours (Autodesk.AutoCAD.Colors): the screen colour, ordering and disposal,
// and the type converter that reads a colour from its text ("BYLAYER", an index, a colour name or "r,g,b").
using System;
using System.ComponentModel;
using System.Globalization;

namespace Autodesk.AutoCAD.Colors
{
    [TypeConverter(typeof(ColorTypeConverter))]
    public sealed partial class Color : IComparable, IDisposable
    {
        /// <summary>The names of the index colours 1 to 7.</summary>
        internal static readonly string[] Names = { "red", "yellow", "green", "cyan", "blue", "magenta", "white" };

        /// <summary>The colour on screen: the first nine index colours as the host shows them, other indexes grey.</summary>
        public System.Drawing.Color ColorValue
        {
            get
            {
                if (ColorMethod == ColorMethod.ByColor) return System.Drawing.Color.FromArgb(Red, Green, Blue);
                switch (ColorIndex)
                {
                    case 1: return System.Drawing.Color.Red;
                    case 2: return System.Drawing.Color.Yellow;
                    case 3: return System.Drawing.Color.Lime;
                    case 4: return System.Drawing.Color.Cyan;
                    case 5: return System.Drawing.Color.Blue;
                    case 6: return System.Drawing.Color.Magenta;
                    case 7: return System.Drawing.Color.White;
                    case 9: return System.Drawing.Color.Silver;
                    default: return System.Drawing.Color.Gray;
                }
            }
        }

        public int CompareTo(object obj) => string.CompareOrdinal(ToString(), obj?.ToString());

        public void Dispose() { }

        internal static Color FromText(string text)
        {
            int name = Array.IndexOf(Names, text.Trim().ToLowerInvariant());
            return name >= 0 ? FromColorIndex(ColorMethod.ByAci, (short)(name + 1)) : Parse(text.Trim());
        }
    }

    public sealed class ColorTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) =>
            value is string text ? Color.FromText(text) : base.ConvertFrom(context, culture, value);
    }
}
