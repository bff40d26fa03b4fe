// Stand-in for the host CAD program's editor (Autodesk.AutoCAD.EditorInput): the current viewport.
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed partial class Editor
    {
        /// <summary>In a paper layout its first viewport; none in model space.</summary>
        public ObjectId CurrentViewportObjectId
        {
            get
            {
                ObjectIdCollection viewports = document.Database.GetViewports(false);
                return viewports.Count > 0 ? viewports[0] : ObjectId.Null;
            }
        }
    }
}
