/*
 * Registers an EXPORTLAYOUT command that saves the current paper layout to a new drawing file. The
 * command reads the layout's paper space and, for each viewport, the model space objects Trimmer
 * does not report as entirely outside the viewport's view rectangle. It collects their ids in one
 * list and writes them with Wblock. InitializeApplication must run before the command exists, and
 * UninitializeApplication removes it under the same group and name.
 */
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;
using Core = Autodesk.AutoCAD.Internal.Utils;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.ExportLayout
{
    /// <summary>
    /// The module's start and end: the EXPORTLAYOUT command is added with the host while the
    /// part is loaded.
    /// </summary>
    internal static class Module1
    {
        /// <summary>
        /// Both registration and removal use this group and name, so they must stay equal for
        /// RemoveCommand to find the command.
        /// </summary>
        private const string GroupName = "ACAD_EXPORTLAYOUT";
        private const string CommandName = "EXPORTLAYOUT";

        internal static void InitializeApplication()
        {
            Core.AddCommand(GroupName, CommandName, CommandName, CommandFlags.Modal, ExportLayout);
        }

        internal static void UninitializeApplication()
        {
            Core.RemoveCommand(GroupName, CommandName);
        }

        /// <summary>
        /// Writes the current layout's content to a new drawing file: its paper space objects, and
        /// the model objects that each viewport shows, as Trimmer sorts them against the viewport's
        /// boundary. Objects on hidden layers are left out.
        /// </summary>
        private static void ExportLayout()
        {
            Document doc = AcAp.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;
            // The model tab has no viewports or paper space to export, so the command stops there.
            if (LayoutManager.Current.CurrentLayout == "Model")
            {
                ed.WriteMessage("\nEXPORTLAYOUT works on a paper layout.");
                return;
            }
            // AllowSpaces lets a path containing spaces be typed; a cancelled prompt or an empty
            // answer ends the command before anything is read.
            PromptResult file = ed.GetString(new PromptStringOptions("\nEnter file name") { AllowSpaces = true });
            if (file.Status != PromptStatus.OK || file.StringResult.Length == 0)
                return;

            ObjectIdCollection ids = new ObjectIdCollection();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            using (Trimmer trimmer = new Trimmer())
            {
                Layout layout = (Layout)tr.GetObject(LayoutManager.Current.GetLayoutId(LayoutManager.Current.CurrentLayout), OpenMode.ForRead);
                BlockTableRecord paper = (BlockTableRecord)tr.GetObject(layout.BlockTableRecordId, OpenMode.ForRead);
                BlockTableRecord model = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);
                // Viewports themselves are never added to the list; they only decide which model
                // objects go in.
                foreach (ObjectId id in paper)
                {
                    Entity paperEntity = (Entity)tr.GetObject(id, OpenMode.ForRead);
                    Viewport viewport = paperEntity as Viewport;
                    if (viewport == null)
                    {
                        // With no viewport, only the layer's own off and frozen flags count.
                        if (!Hidden(tr, paperEntity, null))
                            ids.Add(id);
                        continue;
                    }
                    Polyline boundary = ModelBoundary(viewport);
                    foreach (ObjectId modelId in model)
                    {
                        // Several viewports can show the same model object; this keeps it from
                        // being tested and listed twice.
                        if (ids.Contains(modelId))
                            continue;
                        Entity entity = (Entity)tr.GetObject(modelId, OpenMode.ForRead);
                        if (Hidden(tr, entity, viewport))
                            continue;
                        // Only an entity wholly outside is dropped, so one that crosses the
                        // boundary is exported whole.
                        trimmer.CheckContainment(entity, boundary);
                        if (!trimmer.EntityCompletelyOutside)
                            ids.Add(modelId);
                    }
                }
                // The read transaction is closed before Wblock copies the objects into the new
                // database.
                tr.Commit();
            }
            using (Database export = db.Wblock(ids, Point3d.Origin))
                export.SaveAs(file.StringResult, DwgVersion.Current);
            // The count covers paper and model objects together.
            ed.WriteMessage("\n{0} object(s) exported to {1}.", ids.Count, file.StringResult);
        }

        /// <summary>An entity on a layer that is off or frozen, or frozen in the viewport, is not shown.</summary>
        private static bool Hidden(Transaction tr, Entity entity, Viewport viewport)
        {
            LayerTableRecord layer = (LayerTableRecord)tr.GetObject(entity.LayerId, OpenMode.ForRead);
            // && binds tighter than ||, so the per-viewport freeze is tested only when a viewport
            // is passed.
            return layer.IsOff || layer.IsFrozen || viewport != null && viewport.IsLayerFrozenInViewport(entity.LayerId);
        }

        /// <summary>The area of model space that the viewport shows, as a closed rectangle.</summary>
        private static Polyline ModelBoundary(Viewport viewport)
        {
            double halfHeight = viewport.ViewHeight / 2;
            // The width keeps the viewport's paper aspect ratio: ViewHeight 100 on a 300 by 200
            // viewport gives halfHeight 50 and halfWidth 75; with ViewCenter (10,20), the corners
            // run from (-65,-30) to (85,70).
            double halfWidth = halfHeight * viewport.Width / viewport.Height;
            Point2d c = viewport.ViewCenter;
            Polyline boundary = new Polyline();
            boundary.AddVertexAt(0, new Point2d(c.X - halfWidth, c.Y - halfHeight), 0, 0, 0);
            boundary.AddVertexAt(1, new Point2d(c.X + halfWidth, c.Y - halfHeight), 0, 0, 0);
            boundary.AddVertexAt(2, new Point2d(c.X + halfWidth, c.Y + halfHeight), 0, 0, 0);
            boundary.AddVertexAt(3, new Point2d(c.X - halfWidth, c.Y + halfHeight), 0, 0, 0);
            boundary.Closed = true;
            return boundary;
        }
    }
}
