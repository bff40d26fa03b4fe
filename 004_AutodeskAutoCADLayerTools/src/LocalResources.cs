using System.Resources;

namespace Autodesk.AutoCAD.LayerTools 
{
	internal class LocalResources
	{
		private static ResourceManager mResourceManager;

        /// <summary>
        /// Strings are looked up in the current UI culture.
        /// </summary>
        public static string GetString(string name)
		{
			if (mResourceManager == null)
			{
				mResourceManager = new ResourceManager(typeof(LocalResources));
			}
			return mResourceManager.GetString(name);
		}
	}
}
