namespace Autodesk.InfoCenter
{
    /// <summary>
    /// What an InfoPalette shows.
    /// </summary>
    public enum PaletteType
    {
        Search,
        CommCenter,
        Favorite,
        Others,
    }
}
