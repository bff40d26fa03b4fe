using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.AutoCAD.LayerManager
{
  /// <summary>
  /// Draws every layer grid cell itself: background, optional focus frame, then hands the
  /// foreground to the owning column's painter.
  /// </summary>
  class LayerGridBaseCell : DataGridViewCell
  {
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) 
    {
      base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
      LayerGrid dataGridView = this.DataGridView as LayerGrid;
      LayerGridBaseColumn col = dataGridView.Columns[this.ColumnIndex] as LayerGridBaseColumn;

      // figure out if this cell represents an overridden value
      bool bIsOverride = false;
		  // Only rows at or after the first viewport layer, in a layout (TileMode false), can show
		  // overrides; a negative start means none.
		  int iViewportLayersStart = LayerViewManager.Current.CurrentView.IndexOfFirstLayer;
      if (!LayerViewManager.Current.CurrentDatabase.TileMode && iViewportLayersStart >= 0 && rowIndex >= iViewportLayersStart) {
        // Row index maps straight into the list manager, so grid rows and list items must stay in
        // the same order.
        LayerRecord record = dataGridView.ListManager.List[rowIndex] as LayerRecord;
        switch (col.DataPropertyName) {
          case "Name":
            bIsOverride = record.IsOverride;
            break;
          case "Color":
          case "ViewportColor":
            bIsOverride = record.ViewportColorIsOverride;
            break;
          case "LinetypeName":
          case "ViewportLinetypeName":
            bIsOverride = record.ViewportLinetypeNameIsOverride;
            break;
          case "LineWeight":
          case "ViewportLineWeight":
            bIsOverride = record.ViewportLineWeightIsOverride;
            break;
          case "PlotStyleName":
          case "ViewportPlotStyleName":
            bIsOverride = record.ViewportPlotStyleNameIsOverride;
            break;
          default:
            break;
        }
      }

      Color bgColor;
      if (this.Selected) bgColor = cellStyle.SelectionBackColor;
      else if (bIsOverride) bgColor = LayerSettingDialog.OverrideBg.ColorValue;
      else bgColor = cellStyle.BackColor;

      Color fgColor = this.Selected ? cellStyle.SelectionForeColor : cellStyle.ForeColor;

      // Keeps text readable on the override background; selection colours are left alone.
      if (bIsOverride && !this.Selected) {

        // if the foreground color matches the background color of the
        // override cells, then adjust it

        int iFgPerceivedBrightness = PerceivedBrightness(fgColor);
        int iBgPerceivedBrightness = PerceivedBrightness(LayerSettingDialog.OverrideBg.ColorValue);
        int iDif = Math.Abs(iFgPerceivedBrightness - iBgPerceivedBrightness);
        // Brightness values run 0 to 255. If text and override background differ by under 100, the
        // normal cell background is used as text colour, but only when it differs from the
        // override background by more than 125.
        if (iDif < 100) {
          int iCellPerceivedBrightness = PerceivedBrightness(cellStyle.BackColor);
          if (Math.Abs(iCellPerceivedBrightness - iBgPerceivedBrightness) > 125) {
            fgColor = cellStyle.BackColor;
          }
        }
      }

      using (SolidBrush backbrush = new SolidBrush(bgColor))
      using (SolidBrush forebrush = new SolidBrush(fgColor)) {
        //draws the color surrounding the text box like VS 2005 & EXCEL, by leaving a color 
        // strip of width 1
        graphics.FillRectangle(backbrush, cellBounds);

        // Shrinking by one pixel leaves a one pixel strip of background around the content.
        cellBounds.Inflate(-1, -1);

        //if the cell is the current cell draw the focus rect around the selected cell
        //with forecolor as brush
        if (this == this.DataGridView.CurrentCell && !col.ReadOnly) {
          // Fill with the foreground colour, shrink by one and refill with background, so a one
          // pixel frame remains only on the current editable cell.
          graphics.FillRectangle(forebrush, cellBounds); //draw forecolor brush in cellbounds, gives a line around the cell.
          cellBounds.Inflate(-1, -1); //reset the cell bounds, 1 rect is forecolor, and other is background color.
          graphics.FillRectangle(backbrush, cellBounds);
        }

        col.PaintForeground(graphics, cellBounds, dataGridView.ListManager, rowIndex, forebrush);
      }
    }

    /// <summary>
    /// Weighted luminance 0 to 255; for example pure red (255,0,0) gives 255*299/1000 = 76.
    /// </summary>
    private int PerceivedBrightness(Color c) {
      return (c.R * 299 + c.G * 587 + c.B * 114) / 1000;
    }
  }
}
