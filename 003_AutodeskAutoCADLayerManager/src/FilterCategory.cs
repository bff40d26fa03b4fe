using System;

namespace Autodesk.AutoCAD.LayerManager
{
    /// <summary>
    /// The built-in filters that MainForm.ShowHideBuiltInFilterProxy shows or hides.
    /// </summary>
    internal static class FilterCategory
    {
        public const int Used = 0;
        public const int ViewportOverrides = 1;
    }

    /// <summary>
    /// Tells whether a quick filter text filters anything.
    /// </summary>
    internal static class FilterComponent
    {
        /// <summary>
        /// False for empty or blank text and for "*" alone, which lets every layer through.
        /// </summary>
        public static bool IsSet(string text)
        {
            if (text == null)
                return false;
            string trimmed = text.Trim();
            return trimmed.Length > 0 && trimmed != "*";
        }
    }
}
