/*
 * A DataGridView column type, plus a header cell that draws a set of named images at the right
 * edge of the header after the normal header painting. Images are keyed by name, so adding an
 * image under an existing name replaces the earlier one, and removing an absent name does nothing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// A text column whose header can show images.
    /// </summary>
    public class TextAndImageColumn : DataGridViewTextBoxColumn
    {
    }

    /// <summary>
    /// A column header showing its text and, right of it, the images added by name (filter,
    /// formula, external data).
    /// </summary>
    public class TextAndMultiImageHeaderCell : DataGridViewColumnHeaderCell
    {
        private Dictionary<string, Image> m_images = new Dictionary<string, Image>();

        public void AddImage(string name, Image image)
        {
            m_images[name] = image;
        }

        public void RemoveImage(string name)
        {
            m_images.Remove(name);
        }

        public override object Clone()
        {
            TextAndMultiImageHeaderCell cell = (TextAndMultiImageHeaderCell)base.Clone();
            // The clone gets its own dictionary with the same entries, so later AddImage or
            // RemoveImage calls on either cell leave the other unchanged. The Image objects
            // themselves are shared.
            cell.m_images = new Dictionary<string, Image>(m_images);
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            // Images are placed right to left, 2 pixels apart and centred vertically, in the
            // dictionary's enumeration order. With Right 200 and two images 16 wide, x starts at
            // 198, the first image is drawn at 180 and the second at 162. Null entries take no
            // space.
            int x = cellBounds.Right - 2;
            foreach (Image image in m_images.Values)
            {
                if (image == null)
                    continue;
                x -= image.Width + 2;
                graphics.DrawImage(image, x, cellBounds.Top + (cellBounds.Height - image.Height) / 2);
            }
        }
    }
}
