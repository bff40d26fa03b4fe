/*
 * Contract for applying palette colors and reading the current InfoPaletteColors.
 */
namespace Autodesk.InfoCenter
{
    public interface ICColorManager
    {

        void SetICColors();

        InfoPaletteColors GetColors { get; }

    }
}
