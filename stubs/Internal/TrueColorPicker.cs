// Stand-in for the host CAD program's colour picker control (Autodesk.AutoCAD.Internal): a plain drop-down list of the index colours.
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Internal
{
    public partial class TrueColorPicker : ComboBox
    {
        public TrueColorPicker()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            for (short i = 1; i <= 255; i++) Items.Add(i <= Color.Names.Length ? i + " " + Color.Names[i - 1] : i.ToString());
        }

        /// <summary>Selects the colour's entry; a colour that is not an index colour selects none.</summary>
        public void SetCurrentByColor(Color color) => SelectedIndex = color != null && color.IsByAci ? color.ColorIndex - 1 : -1;

        /// <summary>The selected index colour, or null when none is selected.</summary>
        public Color GetCurrentItemColor() => SelectedIndex < 0 ? null : Color.FromColorIndex(ColorMethod.ByAci, (short)(SelectedIndex + 1));
    }
}
