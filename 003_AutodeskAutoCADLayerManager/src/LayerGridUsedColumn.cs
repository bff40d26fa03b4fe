/*
 * Column that draws, for filter rows, the image of the filter's tree node centred in the cell and
 * leaves other rows to its painter. It repaints all of its cells whenever the manager reports a
 * new current layer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.LayerManager
{
  class LayerGridUsedColumn : LayerGridBaseColumn
  {
    private ImageList icons_;
    private LayerViewManager mgr_;

    public LayerGridUsedColumn(LayerViewManager mgr, System.String dataPropertyName, System.String headerText, LayerPropertyPainter painter, ImageList icons) :
		base(dataPropertyName, headerText, painter, null)
    {
      this.icons_ = icons;
      this.mgr_ = mgr;
    	mgr_.CurrentLayerChanged += new LayerViewManager.CurrentItemChangedHandler(mgr_CurrentLayerChanged);
		}

		private void mgr_CurrentLayerChanged(object sender, LayerViewManager.CurrentItemChangedEventArgs e) {
			DataGridView.InvalidateColumn(this.Index);
		}

		public override void PaintForeground(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush foreBrush) {
			// Centres the image: a 24-pixel cell and a 16-pixel image give 4; a cell narrower than
			// the image draws nothing.
			int xOffset = (bounds.Width - icons_.ImageSize.Width) / 2;
			if (xOffset < 0)
				return;

			FilterRecord record = source.List[rowNum] as FilterRecord;
			if (record != null) {
				icons_.Draw(g, bounds.X + xOffset, bounds.Y, record.LayerFilterProxy.TreeNode.ImageIndex);
				return;
			}

			base.PaintForeground(g, bounds, source, rowNum, foreBrush);
		}

	}
}
