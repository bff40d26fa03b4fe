/*
 * Declares four sealed classes in a nested Wrappers namespace, each without members, so they keep
 * no state and add no behavior.
 */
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
    namespace Wrappers
    {
        /// <summary>
        /// Can be instantiated through its implicit constructor but not subclassed.
        /// </summary>
        public sealed class FieldHelper
        {
        }

        public sealed class TableStyleHelper
        {
        }

        public sealed class AnnotationContextHelper
        {
        }

        public sealed class AcInternalSvc
        {
        }
    }
}
