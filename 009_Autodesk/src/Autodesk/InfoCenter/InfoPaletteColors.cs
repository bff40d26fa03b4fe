using System.Drawing;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The gradient of an element that has its panel open.
    /// </summary>
    public class InfoPaletteColors
    {
        public Color TopColor;
        public Color BottomColor;
    }

    /// <summary>
    /// Takes the palette colors from the system's caption colors.
    /// </summary>
    internal class ICcolorManagerImplementation : ICColorManager
    {
        private InfoPaletteColors mColors = new InfoPaletteColors();

        public void SetICColors()
        {
            mColors.TopColor = SystemColors.GradientActiveCaption;
            mColors.BottomColor = SystemColors.ActiveCaption;
        }

        public InfoPaletteColors GetColors
        {
            get { return mColors; }
        }
    }

    internal static class WindowsMsgFlag
    {
        /// <summary>
        /// Menu fonts taller than this count as large fonts, which widen the palette.
        /// </summary>
        public static int BigMenuFontHeight = 18;
    }
}
