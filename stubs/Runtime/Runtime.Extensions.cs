// Stand-in for the host CAD program's runtime API (Autodesk.AutoCAD.Runtime): command names with a local name,
// the product language, and the loader of extension modules named in the registry.
using System.Reflection;
using HostStandIn;

namespace Autodesk.AutoCAD.Runtime
{
    public sealed partial class CommandMethodAttribute
    {
        public CommandMethodAttribute(string groupName, string globalName, string localizedNameId, CommandFlags flags) : this(groupName, globalName, flags) { }
    }

    public static partial class SystemObjects
    {
        public static DynamicLinker DynamicLinker { get; } = new DynamicLinker();
    }

    public sealed partial class DynamicLinker
    {
        /// <summary>The product's language: the invariant culture in the stand-in.</summary>
        public int ProductLcid => System.Globalization.CultureInfo.InvariantCulture.LCID;
    }

    /// <summary>Loads a managed extension module: its extension applications are created and initialized, its commands registered.</summary>
    public static partial class ExtensionLoader
    {
        public static void Load(string fileName) => Host.Load(Assembly.LoadFrom(fileName));
    }
}
