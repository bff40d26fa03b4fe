/*
 * Provides a details-view list whose rows carry their own check flag, draw unavailable rows with a
 * tail icon, and sort when a column header is clicked. OnItemCheck rejects any check change that
 * does not match the row's IsChecked, so boxes only follow IsChecked, which clicks in the left 20
 * pixels and double-clicks toggle. A header click cycles that column's sort state, clears the
 * state of the other SortColumnHeader columns, installs a ListViewItemComparer and repaints. The
 * header painter reads that state to draw the sort triangle, while the row painters custom-draw
 * only rows marked unavailable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Owner-drawn list view that keeps column sort state and per-row availability in sync with its
    /// painting.
    /// </summary>
    class SortListView : ListView
    {
        private System.ComponentModel.IContainer mComponents;

        public SortListView()
        {
            Init();
        }

        private void Init()
        {
            mComponents = new System.ComponentModel.Container();

            this.FullRowSelect = true;
            this.View = View.Details;
            this.Sorting = SortOrder.None;
            this.HideSelection = false;
            // Owner drawing is what makes the OnDrawColumnHeader, OnDrawItem and OnDrawSubItem
            // overrides below take effect; leaving Sorting at None leaves ordering to the comparer
            // set in OnColumnClick.
            this.OwnerDraw = true;

            // The image list only sets the row height: 2 pixels wide, and at least 15 pixels tall
            // or the font's point size if larger, so a 9 pt font gives 15 and an 18 pt font gives
            // 18.
            ImageList imageList = new ImageList();
            imageList.ImageSize = new Size(2, (int)Math.Max(15f, this.Font.SizeInPoints));
            this.SmallImageList = imageList;
        }

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            base.OnItemChecked(e);
            // Tells a hosting SettingsPanel that its palette must be rebuilt after any accepted
            // check change.
            SettingsPanel panel = this.Parent as SettingsPanel;
            if (panel != null)
            {
                panel.IsNeedToUpdatePalette = true;
            }
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);

            // Any change Windows proposes is undone unless it equals the row's IsChecked, and rows
            // that are not SortListViewItem can never change; IsChecked is therefore the only way
            // to move a box.
            SortListViewItem item = this.Items[ice.Index] as SortListViewItem;
            if (item == null || item.IsChecked != (ice.NewValue == CheckState.Checked))
            {
                ice.NewValue = ice.CurrentValue;
            }
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            base.OnItemSelectionChanged(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            for (int i = 0; i < this.Items.Count; ++i)
            {
                SortListViewItem item = this.Items[i] as SortListViewItem;
                if (item != null)
                {
                    // Only a click inside a row and within 20 pixels of the control's left edge,
                    // where the box sits, flips that row's flag.
                    if (item.Bounds.Contains(e.Location) && e.X < 20)
                    {
                        item.IsChecked = !item.IsChecked;
                    }
                }
            }

            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            for (int i = 0; i < this.Items.Count; ++i)
            {
                SortListViewItem item = this.Items[i] as SortListViewItem;
                if (item != null)
                {
                    // A double-click anywhere on a row flips its flag.
                    if (item.Bounds.Contains(e.Location))
                    {
                        item.IsChecked = !item.IsChecked;
                    }
                }
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            base.OnDrawColumnHeader(e);
            SortColumnHeader header = e.Header as SortColumnHeader;
            // Headers that are not SortColumnHeader get the system look.
            if (header == null)
            {
                e.DrawDefault = true;
                return;
            }

            Graphics g = e.Graphics;
            Rectangle rcHeader = e.Bounds;
            Brush backBrush = new SolidBrush(Color.FromArgb(212, 208, 200));
            string strText = header.Text;

            e.DrawBackground();

            // A quarter of the header height, used as the gap between the text and the triangle; a
            // 20-pixel header gives 5.
            int iBrd = (rcHeader.Bottom - rcHeader.Top) / 4;
            if ((e.State & ListViewItemStates.Selected) != 0)
            {
                Point[] pts = new Point[3];
                pts[0] = new Point(rcHeader.Left, rcHeader.Bottom);
                pts[1] = new Point(rcHeader.Left, rcHeader.Top);
                pts[2] = new Point(rcHeader.Right, rcHeader.Top);

                Pen pen = new Pen(Color.DimGray, 2f);
                g.DrawLines(pen, pts);

                // Inset by 2 so the fill leaves the 2-pixel dark edge visible.
                rcHeader = new Rectangle(rcHeader.Left + 2, rcHeader.Top + 2, rcHeader.Width - 3, rcHeader.Height - 3);
                g.FillRectangle(backBrush, rcHeader);
            }

            Brush textBrush = new SolidBrush(Color.Black);

            SizeF szText = g.MeasureString(strText, Font);
            if (szText.Width > e.Bounds.Width)
            {
                // Estimates how many characters fit by scaling the length by the width ratio, then
                // drops 3 for the ellipsis: a 20-character title measuring 120 in a 60-pixel
                // column keeps 60*20/120-3 = 7 characters plus "...".
                int iSubEnd = (int)Math.Max(0f, e.Bounds.Width * strText.Length / szText.Width - 3);

                strText = strText.Substring(0, iSubEnd);
                // When nothing fits, the text becomes empty with no ellipsis.
                if (iSubEnd != 0)
                {
                    strText += "...";
                }
            }
            g.DrawString(strText, Font, textBrush, new PointF(rcHeader.Left, rcHeader.Top));

            // Draw triangle.
            if (szText.Width >= e.Bounds.Width || header.mColumnHeaderSortState == ColumnHeaderSortState.None)
            {
                // szText still holds the untruncated width, so a title that did not fit gets no
                // triangle, and neither does an unsorted column.
                return;
            }

            szText = g.MeasureString(strText, Font);
            // A square as tall as the header, placed right after the text plus the iBrd gap.
            Rectangle rcSort = new Rectangle((int)szText.Width + rcHeader.Left + iBrd, rcHeader.Top, rcHeader.Height, rcHeader.Height);
            Point[] ptTriangle = new Point[3];
            if (header.mColumnHeaderSortState == ColumnHeaderSortState.Ascend)
            {
                // Ascending points up: apex a third of the way down, base at two thirds, inset a
                // fifth of the width on each side; a 20-pixel square gives apex at top+6 and base
                // at top+13 from left+4 to right-4.
                ptTriangle[0] = new Point((rcSort.Left + rcSort.Right) / 2, rcSort.Top + rcHeader.Height / 3);
                ptTriangle[1] = new Point(rcSort.Left + rcSort.Width / 5, rcSort.Top + 2 * rcSort.Height / 3);
                ptTriangle[2] = new Point(rcSort.Right - rcSort.Width / 5, ptTriangle[1].Y);
            }
            else if (header.mColumnHeaderSortState == ColumnHeaderSortState.Descend)
            {
                // Descending mirrors the ascending shape, with the apex a third of the height
                // above the bottom.
                ptTriangle[0] = new Point((rcSort.Left + rcSort.Right) / 2, rcSort.Bottom - rcHeader.Height / 3);
                ptTriangle[1] = new Point(rcSort.Right - rcSort.Width / 5, rcSort.Bottom - 2 * rcSort.Height / 3);
                ptTriangle[2] = new Point(rcSort.Left + rcSort.Width / 5, ptTriangle[1].Y);
            }

            Brush sortBrush = new SolidBrush(Color.FromArgb(123, 123, 123));
            g.FillPolygon(sortBrush, ptTriangle);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            base.OnDrawItem(e);
            SortListViewItem item = this.Items[e.ItemIndex] as SortListViewItem;
            // Only unavailable rows are custom-drawn; all others use default drawing.
            if (item == null || item.IsAvailable)
            {
                e.DrawDefault = true;
                return;
            }

            // Draw background of items.
            Rectangle rcItem = new Rectangle(e.Bounds.Left + 8, e.Bounds.Top, e.Bounds.Width - 8, e.Bounds.Height);

            Graphics g = e.Graphics;
            Brush backBrush = null;
            // Selected rows use the highlight color only while the control has focus, and a paler
            // color otherwise, leaving the first 8 pixels unpainted.
            if (item.Selected)
            {
                if (this.Focused)
                    backBrush = new SolidBrush(System.Drawing.SystemColors.Highlight);
                else
                    backBrush = new SolidBrush(System.Drawing.SystemColors.InactiveBorder);
            }
            else
            {
                backBrush = new SolidBrush(Color.White);
            }

            g.FillRectangle(backBrush, rcItem);

            if ((e.State & ListViewItemStates.Focused) != 0)
            {
                Pen pen = new Pen(Color.Black, 1f);
                pen.DashStyle = DashStyle.Dot;

                // Shrunk by one pixel so the dotted focus frame stays inside the filled area.
                g.DrawRectangle(pen, new Rectangle(rcItem.Left, rcItem.Top, rcItem.Width - 1, rcItem.Height - 1));
            }
        }
        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            base.OnDrawSubItem(e);
            SortListViewItem item = this.Items[e.ItemIndex] as SortListViewItem;
            if (item == null || item.IsAvailable)
            {
                e.DrawDefault = true;
                return;
            }

            // Only redraw text if this item is unavailable.

            Graphics g = e.Graphics;
            Brush textBrush = new SolidBrush(Color.Black);
            // White text matches the highlight background that OnDrawItem paints for a focused
            // selection.
            if (item.Selected && this.Focused)
            {
                textBrush = new SolidBrush(Color.White);
            }

            if (e.SubItem == null)
                return;

            string strText = e.SubItem.Text;
            SizeF szText = g.MeasureString(strText, Font);
            if (szText.Width > e.Bounds.Width)
            {
                // Same width-ratio truncation as the header titles.
                int iSubEnd = (int)Math.Max(0f, e.Bounds.Width * strText.Length / szText.Width - 3);

                strText = strText.Substring(0, iSubEnd);
                if (iSubEnd != 0)
                {
                    strText += "...";
                }
            }
            // The 8-pixel indent lines the text up with the background inset in OnDrawItem.
            g.DrawString(strText, Font, textBrush, e.Bounds.Left + 8, e.Bounds.Top);

            // Draw tail icons.
            if (!item.IsAvailable && e.ColumnIndex == item.IconColumnIdx)
            {
                // The icon is a square as tall as the cell, flush with its right edge, drawn only
                // in the column chosen by SetAvailable.
                Rectangle rcToPaint = new Rectangle(e.Bounds.Right - e.Bounds.Height,
                    e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
                g.DrawIcon(item.TailIcon, rcToPaint);
            }
        }
        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            base.OnColumnClick(e);

            // Stays false only for the Ascend-to-Descend step, so the comparer sorts descending in
            // that case.
            bool bAscend = false;
            SortColumnHeader header = Columns[e.Column] as SortColumnHeader;

            if (header == null)
                return;

            // Cycles None to Ascend, Ascend to Descend, and Descend back to Ascend.
            switch (header.mColumnHeaderSortState)
            {
                case ColumnHeaderSortState.Ascend:
                    header.mColumnHeaderSortState = ColumnHeaderSortState.Descend;
                    break;
                case ColumnHeaderSortState.Descend:
                    header.mColumnHeaderSortState = ColumnHeaderSortState.Ascend;
                    bAscend = true;
                    break;
                case ColumnHeaderSortState.None:
                    header.mColumnHeaderSortState = ColumnHeaderSortState.Ascend;
                    bAscend = true;
                    break;
            }
            this.ListViewItemSorter = new ListViewItemComparer(e.Column, bAscend);

            // Clearing every other column leaves at most one header showing a triangle.
            for (int i = 0; i < Columns.Count; ++i)
            {
                if (i != e.Column)
                {
                    header = Columns[i] as SortColumnHeader;
                    if (header != null)
                    {
                        header.mColumnHeaderSortState = ColumnHeaderSortState.None;
                    }
                }
            }

            // Repaints the headers so the triangles follow the new states.
            this.Invalidate(true);
        }

        public void RefreshCheckBox()
        {
            foreach (ListViewItem item in this.Items)
            {
                // Each flip passes through OnItemCheck, which accepts only a value equal to
                // IsChecked. A box that differs from IsChecked moves to it on the first flip and
                // keeps it on the second, while a matching box rejects both flips and stays as it
                // is.
                item.Checked = !item.Checked;
                item.Checked = !item.Checked;
            }
        }
    }

    /// <summary>
    /// List row carrying an availability flag, a check flag mirrored into Checked, and the icon and
    /// column used to mark it unavailable.
    /// </summary>
    class SortListViewItem : ListViewItem
    {
        public Icon TailIcon { get { return mTailIcon; } set { this.mTailIcon = value; } }
        public bool IsAvailable { get { return mAvailable; } set { mAvailable = value; } }
        /// <summary>
        /// The field is set before Checked so that OnItemCheck already sees the new value and
        /// accepts the change.
        /// </summary>
        public bool IsChecked { get { return mChecked; } set { mChecked = value; this.Checked = mChecked; } }
        public int IconColumnIdx { get { return mIconColumnIdx; } set { mIconColumnIdx = value; } }

        private bool mAvailable = true;
        /// <summary>
        /// Starts true while the base Checked is not set here, so the box can differ from IsChecked
        /// until IsChecked is assigned or RefreshCheckBox runs.
        /// </summary>
        private bool mChecked = true;
        /// <summary>
        /// -1 matches no column index, so no tail icon is drawn.
        /// </summary>
        private int mIconColumnIdx = -1;
        private Icon mTailIcon;
        public int mRowIdx = -1;

        public SortListViewItem(string[] items, int imageIdx)
            : base(items, imageIdx)
        {
            mTailIcon = (Icon)LocalResources.GetObject("ICON_UNAVAIL");
        }

        /// <summary>
        /// Marking a row unavailable records which column shows its tail icon; marking it available
        /// resets that column to -1.
        /// </summary>
        public void SetAvailable(bool bAvailable, int iconColumnIdx)
        {
            mAvailable = bAvailable;
            if (bAvailable)
            {
                mIconColumnIdx = -1;
            }
            else
            {
                mIconColumnIdx = iconColumnIdx;
            }
        }
    }
}
