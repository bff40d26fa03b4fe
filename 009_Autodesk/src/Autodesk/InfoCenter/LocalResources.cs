/*
 * Looks up strings and objects by name through one shared ResourceManager built from the
 * LocalResources type.
 */
using System.Resources;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The InfoCenter's own strings, icons and cursor (LocalResources.resx).
    /// </summary>
    internal static class LocalResources
    {
        private static readonly ResourceManager mResources = new ResourceManager(typeof(LocalResources));

        public static string GetString(string name)
        {
            // The lookup uses the current UI culture.
            return mResources.GetString(name);
        }

        public static object GetObject(string name)
        {
            return mResources.GetObject(name);
        }
    }
}
