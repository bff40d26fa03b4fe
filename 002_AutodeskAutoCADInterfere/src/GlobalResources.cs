/*
 * Lazily creates one shared ResourceManager tied to this type, then looks up resources by name
 * using the invariant culture.
 */
using System.Globalization;
using System.Resources;

namespace Autodesk.AutoCAD.Interfere
{
	internal class GlobalResources
	{
		private static ResourceManager mResourceManager;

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
