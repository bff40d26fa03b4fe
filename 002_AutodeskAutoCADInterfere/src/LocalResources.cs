/*
 * Lazily creates one shared ResourceManager and returns strings or objects from it by name.
 */
using System.Globalization;
using System.Resources;

namespace Autodesk.AutoCAD.Interfere 
{
	internal class LocalResources
	{
		private static ResourceManager mResourceManager;

        /// <summary>
        /// Uses the current UI culture, while GetObject passes the invariant culture.
        /// </summary>
        public static string GetString(string name)
		{
			if (mResourceManager == null)
			{
				mResourceManager = new ResourceManager(typeof(LocalResources));
			}
			return mResourceManager.GetString(name);
		}

		public static object GetObject(string name)
		{
			if (mResourceManager == null)
			{
				mResourceManager = new ResourceManager(typeof(GlobalResources));
			}
			return mResourceManager.GetObject(name, CultureInfo.InvariantCulture);
		}
	}
}
