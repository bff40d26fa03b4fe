/*
 * Two static wrappers over ResourceManager instances bound to resources embedded in this assembly:
 * LocalResources returns strings by name, and GlobalResources exposes bitmaps as properties. Each
 * manager is created once, when its class is first used. Every call or property get then looks its
 * resource up again by name.
 */
using System.Drawing;
using System.Resources;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The wizard's strings, from LocalResources.resx.
    /// </summary>
    public static class LocalResources
    {
        private static readonly ResourceManager resources = new ResourceManager("Autodesk.AutoCAD.DataExtractionWizard.LocalResources", typeof(LocalResources).Assembly);

        public static string GetString(string name)
        {
            // ResourceManager.GetString returns null when no string of that name exists, so
            // callers receive null rather than an exception for an unknown name.
            return resources.GetString(name);
        }
    }

    /// <summary>
    /// The wizard's images, from GlobalResources.resx.
    /// </summary>
    public static class GlobalResources
    {
        private static readonly ResourceManager resources = new ResourceManager("Autodesk.AutoCAD.DataExtractionWizard.GlobalResources", typeof(GlobalResources).Assembly);

        /// <summary>
        /// Each getter casts the object it finds. A missing name yields null, and a resource of
        /// another type throws InvalidCastException.
        /// </summary>
        public static Bitmap DE_copyclip { get { return (Bitmap)resources.GetObject("DE_copyclip"); } }
        public static Bitmap DE_filter_column { get { return (Bitmap)resources.GetObject("DE_filter_column"); } }
        public static Bitmap DE_formula_column { get { return (Bitmap)resources.GetObject("DE_formula_column"); } }
        public static Bitmap DE_link_external_data { get { return (Bitmap)resources.GetObject("DE_link_external_data"); } }
        public static Bitmap DE_preview { get { return (Bitmap)resources.GetObject("DE_preview"); } }
        public static Bitmap DE_remove_filter { get { return (Bitmap)resources.GetObject("DE_remove_filter"); } }
        public static Bitmap DE_sort_ascending { get { return (Bitmap)resources.GetObject("DE_sort_ascending"); } }
        public static Bitmap DE_sort_descending { get { return (Bitmap)resources.GetObject("DE_sort_descending"); } }
    }
}
