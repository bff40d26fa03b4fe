// Part of the host stand-in: namespaces of the host's API that the parts name in using lines and whose types no part calls.
namespace Autodesk.AutoCAD.GraphicsInterface { internal static class NamespaceAnchor { } }
namespace Autodesk.AutoCAD.GraphicsSystem { internal static class NamespaceAnchor { } }
namespace Autodesk.AutoCAD.PlottingServices { internal static class NamespaceAnchor { } }
namespace Autodesk.AutoCAD.ApplicationServices.Core { internal static class NamespaceAnchor { } }
