/*
 * Two dialog-based editors for grid cells. Each ShowDialog converts the cell value into an input
 * for an AutoCAD dialog, shows the dialog, and on OK writes the chosen value back through the ref
 * parameter and returns true. Cancel leaves the value untouched and returns false. The linetype
 * editor converts between names and ObjectIds through a LinetypeCache.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
    internal class LinetypePropertyEditor : DialogPropertyEditor
    {
        private LinetypeCache cache_;

        public LinetypePropertyEditor(LinetypeCache cache)
        {
            cache_ = cache;
        }

        public override bool ShowDialog(IWin32Window owner, ref object valueBeingEdited)
        {
            // A default ObjectId is passed to the dialog for DBNull values and for names the cache
            // cannot map.
            ObjectId linetypeId = new ObjectId();

            if (valueBeingEdited != DBNull.Value)
            {
                object linetypeIdObj = cache_.MapNameToObjectId((string)valueBeingEdited);
                if (linetypeIdObj != null)
                {
                    linetypeId = (ObjectId)linetypeIdObj;
                }
            }

            LinetypeDialog dialog = new LinetypeDialog();
            dialog.Linetype = linetypeId;
            // ByBlock and ByLayer entries are excluded from the dialog.
            dialog.IncludeByBlockByLayer = false;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen id is converted back to a name, so the cell always receives a name.
                valueBeingEdited = cache_.MapObjectIdToName(dialog.Linetype);
                return true;
            }
            return false;
        }
    }

    internal class ColorPropertyEditor : DialogPropertyEditor
    {
        public override bool ShowDialog(IWin32Window owner, ref object valueBeingEdited)
        {
            // Values that are not AutoCAD Colors, such as DBNull, start the dialog at the ByLayer
            // color with index 0.
            Autodesk.AutoCAD.Colors.Color currentColor =
                valueBeingEdited as Autodesk.AutoCAD.Colors.Color;

            if (currentColor == null)
                currentColor =
                    Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByLayer, (short)0);

            Autodesk.AutoCAD.Windows.ColorDialog dialog = new Autodesk.AutoCAD.Windows.ColorDialog();
            dialog.IncludeByBlockByLayer = false;
            // The dialog shows the index color, color book and true color tabs, and hides
            // ByBlock/ByLayer choices.
            Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs tabs =
                Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs.ACITab
                    | Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs.ColorBookTab
                    | Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs.TrueColorTab;
            dialog.SetDialogTabs(tabs);
            dialog.Color = currentColor;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                valueBeingEdited = dialog.Color;
                return true;
            }
            return false;
        }
    }
}
