/*
 * Sorts list view items by the text of one column, ascending or descending.
 */
using System.Collections;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Orders list view items by the text of one column.
    /// </summary>
    internal class ListViewItemComparer : IComparer
    {
        private int mColumn;
        private bool mAscend;

        public ListViewItemComparer(int column, bool ascend)
        {
            mColumn = column;
            mAscend = ascend;
        }

        public int Compare(object x, object y)
        {
            int result = string.Compare(Text(x), Text(y));
            // Negating the result reverses the order; equal texts stay at 0.
            return mAscend ? result : -result;
        }

        private string Text(object item)
        {
            ListViewItem lvi = (ListViewItem)item;
            // An item with fewer subitems than the column sorts as an empty string, which comes
            // before any text.
            return mColumn < lvi.SubItems.Count ? lvi.SubItems[mColumn].Text : "";
        }
    }
}
