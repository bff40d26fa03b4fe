using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
  /// <summary>
  /// Grid bound to a typed list through its currency manager, with whole-row selection, columns the
  /// user can show, hide and size, and a context menu chosen just before it pops up.
  /// </summary>
  internal class BaseGrid : DataGridView
  {
    internal class ContextMenuPoppingEventArgs : EventArgs
    {
      private DataGridView.HitTestInfo hitTestInfo_;
      private System.Windows.Forms.ContextMenu menu_;

      public ContextMenuPoppingEventArgs(DataGridView.HitTestInfo hitTestInfo)
      {
        hitTestInfo_ = hitTestInfo;
      }

      public DataGridView.HitTestInfo HitTestInfo
      {
        get { return hitTestInfo_; }
      }

      /// <summary>The menu to show; null shows none.</summary>
      public System.Windows.Forms.ContextMenu Menu
      {
        get { return menu_; }
        set { menu_ = value; }
      }
    }

    internal delegate void ContextMenuPoppingHandler(object sender, ContextMenuPoppingEventArgs e);

    public event ContextMenuPoppingHandler ContextMenuPopping;

    private PropertyDescriptorCollection props_;
    private Point lastContextMenuPos_;
    private bool disableAdjustColumn_;

    internal BaseGrid()
    {
      AutoGenerateColumns = false;
      AllowUserToAddRows = false;
      AllowUserToDeleteRows = false;
      AllowUserToResizeRows = false;
      SelectionMode = DataGridViewSelectionMode.FullRowSelect;
      MultiSelect = true;
      EditMode = DataGridViewEditMode.EditProgrammatically;
    }

    /// <summary>
    /// Binds the grid to the list; its properties serve the columns by name. The columns sort by
    /// their headers, but the one that fills the width; the list sorts itself.
    /// </summary>
    internal void InitializeColumns(ITypedList dataSource)
    {
      foreach (DataGridViewColumn column in Columns)
        if (column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
          column.SortMode = DataGridViewColumnSortMode.Programmatic;
      props_ = dataSource.GetItemProperties(null);
      DataSource = dataSource;
    }

    internal CurrencyManager ListManager
    {
      get { return (CurrencyManager)BindingContext[DataSource]; }
    }

    internal PropertyDescriptorCollection Props
    {
      get { return props_; }
    }

    public int CurrentRowIndex
    {
      get { return CurrentCell == null ? -1 : CurrentCell.RowIndex; }
    }

    public int CurrentColumnIndex
    {
      get { return CurrentCell == null ? -1 : CurrentCell.ColumnIndex; }
    }

    public DataGridViewColumn CurrentColumn
    {
      get { return CurrentCell == null ? null : Columns[CurrentCell.ColumnIndex]; }
    }

    /// <summary>Moves the current cell but keeps the rows selected as they were.</summary>
    public void CurrentCellNoClear(int row, int col)
    {
      if (row < 0 || row >= RowCount || col < 0 || col >= ColumnCount)
        return;
      bool[] selected = new bool[RowCount];
      for (int i = 0; i < RowCount; i++)
        selected[i] = Rows[i].Selected;
      CurrentCell = this[col, row];
      for (int i = 0; i < RowCount; i++)
        Rows[i].Selected = selected[i];
    }

    public DataGridView.HitTestInfo HitTest(Point point)
    {
      return HitTest(point.X, point.Y);
    }

    public Rectangle GetCellBounds(DataGridViewCell cell, bool cutOverflow)
    {
      return GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, cutOverflow);
    }

    /// <summary>Where the last context menu was asked for, in client coordinates.</summary>
    public Point LastContextMenuPos
    {
      get { return lastContextMenuPos_; }
    }

    public new ScrollBar HorizontalScrollBar
    {
      get { return base.HorizontalScrollBar; }
    }

    /// <summary>
    /// Scrolls as the scroll bar would: the bar takes the new value, and Mono's grid follows its
    /// bars when it is resized (it has no other way to scroll to a column).
    /// </summary>
    public void InvokeScroll(ScrollBar bar, ScrollEventArgs e)
    {
      bar.Value = e.NewValue;
      OnResize(EventArgs.Empty);
    }

    /// <summary>While true, EnsureFullWidth leaves the columns alone.</summary>
    public bool DisableAdjustColumn
    {
      get { return disableAdjustColumn_; }
      set { disableAdjustColumn_ = value; }
    }

    /// <summary>Lays the columns out again so the fill column takes up the width left over.</summary>
    public void EnsureFullWidth()
    {
      if (!disableAdjustColumn_)
        PerformLayout();
    }

    public bool IsColumnVisible(string name)
    {
      DataGridViewColumn column = Columns[name];
      return column != null && column.Visible;
    }

    /// <summary>The name column, and a column the grid does not have, cannot be hidden.</summary>
    public bool ColumnCanBeHidden(string name)
    {
      return Columns[name] != null && name != "Name";
    }

    public void HideShowColumn(string name)
    {
      if (ColumnCanBeHidden(name))
        Columns[name].Visible = !Columns[name].Visible;
    }

    /// <summary>Back to the default widths, visibility and order of the columns.</summary>
    public void ResetColumnsSettings()
    {
      foreach (DataGridViewColumn column in Columns)
      {
        if (column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
          continue;
        string name = column.DataPropertyName;
        column.Width = Int32.Parse(LocalResources.GetString("LayerDefaultColumnWidth_" + name));
        column.Visible = Boolean.Parse(LocalResources.GetString("LayerDefaultColumnVisible_" + name));
        int index = Int32.Parse(LocalResources.GetString("LayerDefaultColumnIndex_" + name));
        column.DisplayIndex = index < ColumnCount ? index : ColumnCount - 2;
      }
      Columns["FillColumn"].DisplayIndex = ColumnCount - 1;
    }

    public void MaximizeColumnWidths()
    {
      foreach (DataGridViewColumn column in Columns)
        if (column.Visible && column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
          MaximizeColumnWidth(column);
    }

    /// <summary>Widens the column to its widest cell or its header.</summary>
    public void MaximizeColumnWidth(DataGridViewColumn column)
    {
      LayerGridBaseColumn layerColumn = column as LayerGridBaseColumn;
      if (layerColumn == null || column.AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
        return;
      using (Graphics g = CreateGraphics())
      {
        int width = TextRenderer.MeasureText(column.HeaderText, Font).Width + 8;
        for (int row = 0; row < RowCount; row++)
        {
          Rectangle bounds = GetCellDisplayRectangle(column.Index, row, false);
          width = Math.Max(width, layerColumn.MeasureItem(ListManager, row, g, bounds, Font).Width + 8);
        }
        column.Width = width;
      }
    }

    /// <summary>Lets the user tick the columns to show.</summary>
    public void CustomizeColumnsSettings()
    {
      using (Form form = new Form())
      {
        CheckedListBox list = new CheckedListBox();
        list.Dock = DockStyle.Fill;
        list.CheckOnClick = true;
        foreach (DataGridViewColumn column in Columns)
          if (ColumnCanBeHidden(column.Name) && column.AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
            list.Items.Add(column.HeaderText, column.Visible);
        Button ok = new Button();
        ok.Text = "OK";
        ok.DialogResult = DialogResult.OK;
        ok.Dock = DockStyle.Bottom;
        form.Text = "Customize Columns";
        form.Controls.Add(list);
        form.Controls.Add(ok);
        form.AcceptButton = ok;
        if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(FindForm(), form) != DialogResult.OK)
          return;
        foreach (DataGridViewColumn column in Columns)
        {
          int index = list.Items.IndexOf(column.HeaderText);
          if (index >= 0 && ColumnCanBeHidden(column.Name))
            column.Visible = list.GetItemChecked(index);
        }
      }
    }

    /// <summary>
    /// Mono's base cell paints its text with the cell's own style, which the cell only has once
    /// asked for; it is asked for here, before the cell paints.
    /// </summary>
    protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
    {
      if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
        GC.KeepAlive(this[e.ColumnIndex, e.RowIndex].Style);
      base.OnCellPainting(e);
    }

    /// <summary>
    /// A right button press asks which menu to show, before the grid shows it; Mono's grid does not
    /// see it, as it would begin an edit of the current cell that the press is on. It takes the
    /// keyboard, as a left press does (Mono gives it back to no control after a message box, and the
    /// menu's items may begin an edit). A press keeps the mouse captured until its release, as a
    /// press does anywhere else (Mono's grid lets go of it on its column headers), because the
    /// release is handled only while captured.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Right)
      {
        Focus();
        lastContextMenuPos_ = e.Location;
        ContextMenuPoppingEventArgs args = new ContextMenuPoppingEventArgs(HitTest(e.X, e.Y));
        if (ContextMenuPopping != null)
          ContextMenuPopping(this, args);
        ContextMenu = args.Menu;
      }
      else
        base.OnMouseDown(e);
      Capture = true;
    }

    /// <summary>The release shows the menu (LayerGrid.OnMouseUp), so the control does not show it again.</summary>
    protected override void WndProc(ref Message m)
    {
      const int WM_CONTEXTMENU = 0x007B;
      if (m.Msg != WM_CONTEXTMENU)
        base.WndProc(ref m);
    }
  }
}
