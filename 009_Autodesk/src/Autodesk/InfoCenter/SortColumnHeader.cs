/*
 * List view column header that carries its own sort state, starting at None, with an optional
 * title.
 */
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    internal class SortColumnHeader : ColumnHeader
    {
        public ColumnHeaderSortState mColumnHeaderSortState = ColumnHeaderSortState.None;

        public SortColumnHeader()
        {
            Text = "";
        }

        public SortColumnHeader(string strTitle)
        {
            Text = strTitle;
        }
    }
}
