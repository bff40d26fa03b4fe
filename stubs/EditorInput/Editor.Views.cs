// Stand-in for the host CAD program's views and user interaction from a dialog (Autodesk.AutoCAD.EditorInput):
// graphics are not rebuilt, so the view is a state of the editor only.
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed partial class Editor
    {
        internal ViewTableRecord currentView;

        public void SetCurrentView(ViewTableRecord value) => currentView = value;

        public void UpdateScreen() { }

        /// <summary>
        /// Lets the user work in the drawing while the modal dialog is open, until the result is disposed; the
        /// stand-in has no drawing window to work in. A dialog that hid itself meanwhile is shown again.
        /// </summary>
        public EditorUserInteraction StartUserInteraction(Control modalForm) => new EditorUserInteraction(modalForm as Form);
    }

    public sealed partial class EditorUserInteraction : IDisposable
    {
        private readonly Form modalForm;

        internal EditorUserInteraction(Form modalForm) { this.modalForm = modalForm; }

        public void Dispose()
        {
            if (modalForm != null && !modalForm.Visible) HostStandIn.Host.ShowAgain.Add(modalForm);
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>A view: the centre and size of the area shown.</summary>
    public sealed partial class ViewTableRecord : SymbolTableRecord
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
    }
}
