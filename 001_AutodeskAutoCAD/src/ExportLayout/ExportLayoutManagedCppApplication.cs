using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Grx = Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Core = Autodesk.AutoCAD.Internal.Utils;
using Autodesk.AutoCAD.ApplicationServices;
using Db = Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.ExportLayout
{
    // This class is instantiated by AutoCAD once and kept alive for the
    // duration of the session.
    public class ExportLayoutManagedCppApplication : IExtensionApplication
    {
        /// <summary>
        /// AutoCAD calls this once when the plug-in loads; all setup is delegated to Module1.
        /// </summary>
        public virtual void Initialize()
        {
            Module1.InitializeApplication();
        }

        /// <summary>
        /// AutoCAD calls this as the plug-in unloads, so teardown mirrors Initialize through
        /// Module1.
        /// </summary>
        public virtual void Terminate()
        {
            Module1.UninitializeApplication();
        }
    }
}
