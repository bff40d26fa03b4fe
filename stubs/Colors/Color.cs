// Stand-in for the host CAD program's colours (Autodesk.AutoCAD.Colors): only the members the parts call.
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>
    /// This stub has only four methods; AutoCAD's ColorMethod also has ByPen, Foreground, LayerOff,
    /// LayerFrozen and None.
    /// </summary>
    public enum ColorMethod
    {
        ByBlock = 0xC0,
        ByLayer = 0xC1,
        ByColor = 0xC2,
        ByAci = 0xC3,
    }

    /// <summary>A colour: by layer, by block, an index colour (1-255) or a true colour.</summary>
    public sealed partial class Color
    {
        private Color(ColorMethod method, short index, byte red, byte green, byte blue)
        {
            ColorMethod = method;
            ColorIndex = index;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public ColorMethod ColorMethod { get; }
        public short ColorIndex { get; }
        public byte Red { get; }
        public byte Green { get; }
        public byte Blue { get; }
        public bool IsByLayer => ColorMethod == ColorMethod.ByLayer;
        public bool IsByBlock => ColorMethod == ColorMethod.ByBlock;
        public bool IsByAci => ColorMethod == ColorMethod.ByAci;

        public static Color FromColorIndex(ColorMethod method, short index)
        {
            if (method == ColorMethod.ByLayer) index = 256;
            else if (method == ColorMethod.ByBlock) index = 0;
            return new Color(method, index, 0, 0, 0);
        }

        public static Color FromRgb(byte red, byte green, byte blue) => new Color(ColorMethod.ByColor, -1, red, green, blue);

        public override bool Equals(object obj) => obj is Color other && other.ToString() == ToString();
        public override int GetHashCode() => ToString().GetHashCode();

        /// <summary>"BYLAYER", "BYBLOCK", the index, or "r,g,b"; Parse reads it back.</summary>
        public override string ToString()
        {
            switch (ColorMethod)
            {
                case ColorMethod.ByLayer: return "BYLAYER";
                case ColorMethod.ByBlock: return "BYBLOCK";
                case ColorMethod.ByColor: return Red + "," + Green + "," + Blue;
                default: return ColorIndex.ToString(CultureInfo.InvariantCulture);
            }
        }

        internal static Color Parse(string text)
        {
            if (string.Equals(text, "BYLAYER", StringComparison.OrdinalIgnoreCase)) return FromColorIndex(ColorMethod.ByLayer, 256);
            if (string.Equals(text, "BYBLOCK", StringComparison.OrdinalIgnoreCase)) return FromColorIndex(ColorMethod.ByBlock, 0);
            string[] rgb = text.Split(',');
            if (rgb.Length == 3) return FromRgb(byte.Parse(rgb[0]), byte.Parse(rgb[1]), byte.Parse(rgb[2]));
            return FromColorIndex(ColorMethod.ByAci, short.Parse(text, CultureInfo.InvariantCulture));
        }
    }
}
