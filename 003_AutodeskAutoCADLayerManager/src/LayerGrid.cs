namespace Autodesk.AutoCAD.LayerManager
{
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  /// <summary>
  /// Grid of layer and filter rows bound through ListManager. Columns 0 and 1 are always Status and
  /// Name, and the mouse, double-click and drag code depends on that order through its "col &lt; 2"
  /// checks.
  /// </summary>
  internal class LayerGrid : BaseGrid
  {
    private Timer             charTimer_ = new Timer();
    private string            findString_ = "";
    private bool              preview_;
    private LayerViewManager  mgr_;
    /// <summary>
    /// Names of the rows selected before a sort. Null means nothing is saved, and SaveSelection
    /// will not overwrite a save that is still pending.
    /// </summary>
    private StringCollection  selectedItems_;
    private string            currentItem_;
    private Rectangle         dragBox_;
    private Point             selectBox0_;
    private Rectangle         selectRect_;
    private bool              mouseDownOnColumnHeader_;
    private string            prevCurrentItem_;
    private bool              menuShown_;
    /// <summary>
    /// -1 means no row index was remembered before the last view reset.
    /// </summary>
    private int               prevCurrentItemIndex_ = -1;

    internal LayerGrid()
    {
    }

    internal void InitializeColumns(LayerViewManager mgr, ITypedList dataSource, ImageList imageList, bool preview)
    {
      preview_ = preview;
      mgr_ = mgr;
      
      // Status must stay the first column and Name the second; see the "col < 2" checks below.
      Columns.Add(new LayerGridUsedColumn(mgr_, "IsUsed", LocalResources.GetString("Status"),
        new StatusIconPropertyPainter(imageList, 15, 25, 23, 24, 26, 40, 41, 42), imageList));
      
      Columns.Add(new LayerGridNameColumn(mgr_, "Name", LocalResources.GetString("Name"),
        new TextPropertyPainter(false)));
      
      Columns.Add(new LayerGridBaseColumn("IsOn", LocalResources.GetString("On"),
        new IconPropertyPainter(imageList, 9, 2, 18), new TriStatePropertyEditor()));
      
      Columns.Add(new LayerGridBaseColumn("IsFrozen", LocalResources.GetString("FreezeInAllVP"),
        new IconPropertyPainter(imageList, 0, 6, 22), new TriStatePropertyEditor()));
      
      Columns.Add(new LayerGridBaseColumn("IsLocked", LocalResources.GetString("Lock"),
        new IconPropertyPainter(imageList, 5, 8, 19), new TriStatePropertyEditor()));

      Columns.Add(new LayerGridBaseColumn("Color", LocalResources.GetString("Color"),
        new ColorPropertyPainter(imageList, 39), new ColorPropertyEditor()));

      Columns.Add(new LayerGridBaseColumn("LinetypeName", LocalResources.GetString("Linetype"),
        new TextPropertyPainter(false), new LinetypePropertyEditor(mgr_.LinetypeCache)));

      Columns.Add(new LayerGridBaseColumn("LineWeight", LocalResources.GetString("Lineweight"),
        new LineWeightPropertyPainter(), new LineWeightPropertyEditor()));

      Columns.Add(new LayerGridBaseColumn("PlotStyleName", LocalResources.GetString("PlotStyle"),
        new TextPropertyPainter(mgr_.CurrentDatabase.PlotStyleMode), new PlotStylePropertyEditor()));

      Columns.Add(new LayerGridBaseColumn("IsPlottable", LocalResources.GetString("Plot"),
        new PlottablePropertyPainter(imageList, 35, 36, 37, 38), new TriStatePropertyEditor()));

      Columns.Add(new LayerGridBaseColumn("ViewportVisibilityDefault", LocalResources.GetString("NewVPFreeze"),
        new IconPropertyPainter(imageList, 12, 13, 21), new TriStatePropertyEditor()));

      // Viewport override columns exist only outside model space. GenViewportToolTipText finds
      // them by putting "Viewport" in front of the base property name, so each pair of names must
      // match, e.g. "Color" and "ViewportColor".
      if (!mgr.CurrentDatabase.TileMode)
      {
        Columns.Add(new LayerGridBaseColumn("ViewportVisibilityCurrent", LocalResources.GetString("CurrentVPFreeze"),
          new IconPropertyPainter(imageList, 12, 13, 21), new TriStatePropertyEditor()));

        Columns.Add(new LayerGridBaseColumn("ViewportColor", LocalResources.GetString("VPColor"),
          new ColorPropertyPainter(imageList, 39), new ColorPropertyEditor()));

        Columns.Add(new LayerGridBaseColumn("ViewportLinetypeName", LocalResources.GetString("VPLinetype"),
          new TextPropertyPainter(false), new LinetypePropertyEditor(mgr_.LinetypeCache)));

        Columns.Add(new LayerGridBaseColumn("ViewportLineWeight", LocalResources.GetString("VPLineweight"),
          new LineWeightPropertyPainter(), new LineWeightPropertyEditor()));

        Columns.Add(new LayerGridBaseColumn("ViewportPlotStyleName", LocalResources.GetString("VPPlotStyle"),
          new TextPropertyPainter(mgr_.CurrentDatabase.PlotStyleMode), new PlotStylePropertyEditor()));
      }

      // Preview grids get no Description column.
      if (!preview)
        Columns.Add(new LayerGridTextColumn("Description", LocalResources.GetString("Description"),
          new TextPropertyPainter(false)));

      // This must stay the last column. OnMouseUp moves it back to the end after any header drag.
      LayerGridBaseColumn column = new LayerGridBaseColumn("FillColumn", "",
        new FillColumnPropertyPainter(), new ReadOnlyPropertyEditor());

      column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
      column.Resizable = DataGridViewTriState.False;
      column.SortMode = DataGridViewColumnSortMode.NotSortable;  
      column.ReadOnly = true;
      column.MinimumWidth = 2;
      Columns.Add(column);

      InitializeColumns(dataSource);

      // Hook up some events.
      this.AllowUserToOrderColumns = true;
      this.RowTemplate.Height = 16;
      this.CellToolTipTextNeeded += new DataGridViewCellToolTipTextNeededEventHandler(this_CellToolTipTextNeeded);

      // The view's sort and reset events save and restore the selection and current row by name,
      // because row indexes change.
      LayerView layerView = this.ListManager.List as LayerView;
      if(layerView != null)
      {
        layerView.BeforeSort += new EventHandler(layerView_BeforeSort);
        layerView.AfterSort += new EventHandler(layerView_AfterSort);
        layerView.BeforeResetView += new EventHandler(layerView_BeforeResetView);
        layerView.AfterResetView += new EventHandler(layerView_AfterResetView);

        // Name ascending is applied only when no sort property is stored, so a stored sort is not
        // replaced.
        if(Commands.Current.SortProperty == null)
          layerView.ApplySort(this.Props["Name"], ListSortDirection.Ascending);
      }
    }

    #region Layer-related public methods
    //
    // Entire Layer grid functionality.
    //

    /// <summary>
    /// This is used to ensure that a single layer stays in the grid's Current row, and any other
    /// selected ones are moved elsewhere first. Needed when the result of operations like Ctrl+A is 
    /// a selection that includes the current layer, while we need to move it out of the way.
    /// </summary>
    public void MoveSelectionAwayFromCurrent()
    {
      // Moves the current cell to the first selected row other than the current one. When there is
      // no such row, nothing changes.
      foreach(DataGridViewRow row in SelectedRows)
      {
        if(row.Index != CurrentRowIndex)
        {
          CurrentCellNoClear(row.Index, CurrentColumnIndex);
          break;
        }
      }
    }

    /// <summary>
    /// Invert selections for various selection commands;
    /// </summary>
    public void InvertSelection()
    {
      foreach(DataGridViewRow row in this.Rows)
      {
        row.Selected = !row.Selected;
      }

      // Handle the case where the current row was deselected as a 
      // result of the (de)selection operations. We want a single-selection-per-layer invariant.
      MoveSelectionAwayFromCurrent();
    }

    /// <summary>
    /// Save the current selection, to be restored later.
    /// </summary>
    public void SaveSelection()
    {
      // It's certainly possible to save more than one selection,
      // but we don't need that here, so this is simple.

      if(selectedItems_ != null)
        return;

      // A second call before RestoreSelection returns early above, so the first saved selection
      // wins.
      selectedItems_ = new StringCollection();

      for(int i = 0; i < SelectedRows.Count; i++)
      {
        DataGridViewRow row = SelectedRows[i];
        string name = (string) ((AbstractRecord) ListManager.List[row.Index]).Name;

        selectedItems_.Add(name);

        // currentItem_ is set only when the current row is part of the selection; otherwise
        // RestoreSelection does not move the current cell.
        if (row.Index == CurrentRowIndex)
        {
          currentItem_ = name;
        }
      }

      // Now clear the saved selection to avoid some odd issues caused
      // by re-sorting the grid with a selection.

      ClearSelection();
    }

    /// <summary>
    /// Restore a previously saved grid selection.
    /// </summary>
    public void RestoreSelection()
    {
      if(selectedItems_ == null)
        return;

      ClearSelection();

      int i = 0;
      while(i < Rows.Count)
      {
        // Stopping once every saved name is matched never skips the current row. Its name is one
        // of the saved names and is handled in the same pass that removes it.
        if(selectedItems_.Count == 0)
          break;
        
        DataGridViewRow row = Rows[i];
        string name = (string) ((AbstractRecord) ListManager.List[row.Index]).Name;

        // Matching is by name and case-sensitive. Each saved name selects only the first row that
        // carries it.
        if(selectedItems_.Contains(name))
        {
          row.Selected = true;
          selectedItems_.Remove(name);
        }

        if (currentItem_ != null && String.Compare(currentItem_, name) == 0)
        {
          this.CurrentCellNoClear(row.Index, CurrentColumnIndex);
          currentItem_ = null;
        }
        i++;
      }

      // Clearing both fields lets SaveSelection save again at the next sort.
      selectedItems_ = null;
      currentItem_ = null;
    }

    /// <summary>
    /// Set current layer.
    /// </summary>
    internal void SetCurrentLayer()
    {
      if(SelectedRows.Count > 1)
      {
        LayerViewManager.ShowMessage(LocalResources.GetString("IDS_NOM_LAYER_CURRENT_MULTIPLE"));
        return;
      }

      // Filter rows are not LayerRecords, so this is null for them and nothing happens.
      LayerRecord newCurrent = mgr_.CurrentView[CurrentRowIndex] as LayerRecord;
      if (newCurrent != null && mgr_.CurrentLayer != newCurrent)
      {
        Autodesk.AutoCAD.DatabaseServices.LayerTableRecord t = newCurrent.RealLayer;
        
        // No frozen, xref'ed or erased layers.
        if(t.IsFrozen || t.IsErased || t.IsDependent)
        {
          LayerViewManager.ShowMessage(LocalResources.GetString("IDS_NOM_LAYER_CURRENT_INVALID"));
          return;
        }

        // But turned off is ok, as long as we turn them on.
        if(t.IsOff)
        {
          // If the user answers No, the layer is still made current and stays off. Only frozen,
          // erased and dependent layers are refused.
          if(DialogResult.Yes == LayerViewManager.ShowMessage(LocalResources.GetString("InfoCurrentLayerTurnedOff"),
                                                              MessageBoxButtons.YesNo))
          {
            newCurrent.IsOn = true;
          }
        }

        mgr_.CurrentLayer = newCurrent;
      }
    }
    #endregion Layer-related public methods

    #region Mouse Handlers
    //
    // Step #1.
    // Grid/row level changes.
    //
    protected override void OnMouseDown(MouseEventArgs e)
    {
      //If in edit mode, ignore clicks
      if(this.IsCurrentCellInEditMode)
        return;

      ///
      /// Hit test
      ///

      DataGridView.HitTestInfo info = HitTest(e.X, e.Y);

      // Anchor for rectangle selection. Point.Empty also means "no anchor", so OnMouseMove ignores
      // a press on a header or with another button.
      if(info.Type != System.Windows.Forms.DataGridViewHitTestType.ColumnHeader && e.Button == System.Windows.Forms.MouseButtons.Left)
        selectBox0_ = new Point(e.X, e.Y);

      mouseDownOnColumnHeader_ = false;

      if(e.Button == MouseButtons.Left && info.Type == DataGridViewHitTestType.ColumnHeader)
      {
        mouseDownOnColumnHeader_ = true;

        // Dragging the Fill column header would move it off the end. Reordering is switched off
        // for this press and switched back on in OnMouseUp.
        if (Columns[info.ColumnIndex].AutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
          AllowUserToOrderColumns = false;
      }

      int col = info.ColumnIndex;
      int row = info.RowIndex;

      if(info.Type == System.Windows.Forms.DataGridViewHitTestType.Cell)
      {
        if(e.Button == System.Windows.Forms.MouseButtons.Left)
        {
          ///
          /// Drag rows.  This should really be a normal feature.
          ///

          //
          // Dragging starts from the status and name columns only. The drag box is centered on the mouse position.
          //
          if(col < 2)
          {
            // A drag starts only after the pointer leaves this box, so a small movement during a
            // click does not start one.
            Size dragSize = SystemInformation.DragSize;
            dragBox_ = new Rectangle(
              new Point(e.X - (dragSize.Width / 2),
              e.Y - (dragSize.Height / 2)), dragSize);
          }

          ///
          /// Shift selects the range of rows from the current row to the clicked row.
          /// Control selects give you non-contiguous row selections.
          ///

          bool isShiftDown = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
          bool isControlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;
          if(isShiftDown)
          {
            ClearSelection(); // Clear rather than SelectAll(), which has a problem with the current row being invalidated.
            // The range runs from the current row to the clicked row in either direction, and the
            // current row does not move. Returning here skips base.OnMouseDown entirely.
            int anchor = this.CurrentRowIndex >= 0 ? this.CurrentRowIndex : row;
            int start = Math.Min(row, anchor);
            int end = Math.Max(row, anchor);
            for(int rowIndex = start; rowIndex <= end; rowIndex++)
            {
              this.Rows[rowIndex].Selected = true;
            }

            return;
          }
          else if(isControlDown)
          {
            // Ctrl toggles only the clicked row and leaves the rest of the selection as it is.
            this.Rows[row].Selected = !this.Rows[row].Selected;
            
            // Handle the case where the current row was deselected as a 
            // result of the (de)selection operations. We want a single-selection-per-layer invariant.
            if(row == CurrentRowIndex && !Rows[row].Selected)
              this.MoveSelectionAwayFromCurrent();

            // Permanently ensure that we always have one selected row.
            if(SelectedRows.Count == 0)
              CurrentRow.Selected = true;

            return;
          }

          // True means the column consumed the press, and the default handling is skipped.
          LayerGridBaseColumn column = (Columns[col] as LayerGridBaseColumn); 
          if(column.OnMouseDown(e, ListManager, row))
            return;

          if(Rows[row].Selected)
          {
            // If multiple are selected, then all would be deselected in our base. This is a problem since
            // our focus is always on entire rows, so this handler will intercept this case and leave multiple
            // rows selected.
            return;
          }
        }
        else if(e.Button == MouseButtons.Right)
        {
          // Right-clicking an unselected row makes it the only selection. Right-clicking a
          // selected row keeps the selection, so the context menu acts on every selected row.
          if (!Rows[row].Selected)
            CurrentCell = this[col, row];
          else
            CurrentCellNoClear(row, col);
        }
      }
      else if(info.Type == DataGridViewHitTestType.None)
      {
        // A click on an empty area leaves only the current row selected, so at least one row stays
        // selected.
        ClearSelection();

        if (this.CurrentRow != null)
          this.CurrentRow.Selected = true;
      }

      base.OnMouseDown(e);
    }


    protected override void OnMouseUp(MouseEventArgs e)
    {
      //If in edit mode, ignore clicks
      if(this.IsCurrentCellInEditMode)
        return;

      // Only a release that follows a press on this grid, while it holds mouse capture, is
      // handled.
      if(!this.Capture)
        return;

      selectBox0_ = Point.Empty;
      dragBox_ = Rectangle.Empty;

      // This is read before the reset below. The reset also invalidates the area the rectangle
      // covered, which erases it.
      bool rectangleWasEmpty = selectRect_.IsEmpty;
      SelectRectangle = Rectangle.Empty;

      //
      // Bring up the popup menu after a right-click.
      //
      if( (e.Button == MouseButtons.Right) && (this.ContextMenu != null))
      {
        menuShown_ = true;
        this.ContextMenu.Show(this, new Point(e.X, e.Y));
        menuShown_ = false;
      }

      ///
      /// Hit test
      ///
      DataGridView.HitTestInfo info = HitTest(e.X, e.Y);
      if(e.Button == MouseButtons.Left)
      {
        if(rectangleWasEmpty)
        {
          if(!mouseDownOnColumnHeader_)
          {
            //
            // Handle plain mouse clicks on a cell.
            //
            bool isControlDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            bool isShiftDown = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

            if(info.Type == System.Windows.Forms.DataGridViewHitTestType.Cell && !isControlDown && !isShiftDown)
            {
              int col = info.ColumnIndex;
              int row = info.RowIndex;

              // A click on the status or name column with multiple rows selected just moves
              // the current cell there, which collapses the selection.
              if(col < 2 &&  SelectedRows.Count > 1)
              {
                CurrentCell = this[col, row];
                return;
              }

              // Set current cell in code to avoid committing multi-select changes
              CurrentCellNoClear(row, col);

              // Plain clicks on non-text cells change the value directly through EditValue and
              // skip the cell editor.
              LayerGridBaseColumn column = (Columns[col] as LayerGridBaseColumn);
              // Give the column a chance to handle the mouse up first.
              if(column.OnMouseUp(e, ListManager, row))
                return;
              // Text columns are edited in place, not through EditValue.
              if(! (column is LayerGridTextColumn) )
                EditValue(column, row);
            }
          }
        }
      }

      // The base runs first, then the Fill column is put back at the end.
      base.OnMouseUp(e);

      //If during sorting, reinit sort and grid ui
      if(mouseDownOnColumnHeader_)
      {
        //Keep 'Fill' column at the end
        DataGridViewColumn column = Columns["FillColumn"];
        // Header drags can move this column, so DisplayIndex is forced back to the last position.
        if(column.DisplayIndex != ColumnCount-1)
          column.DisplayIndex = ColumnCount-1;
      
        // Restores the reordering that OnMouseDown switched off for a press on the Fill column
        // header.
        if(!AllowUserToOrderColumns)
          this.AllowUserToOrderColumns = true;
      }
      
      mouseDownOnColumnHeader_ = false;      
    }


    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove (e);
      
      if(e.Button == MouseButtons.Left)
      {
        ///
        /// Drag-n-drop
        ///
        if(dragBox_ != Rectangle.Empty && !dragBox_.Contains(e.X, e.Y))
        {
          // The drag carries the bound list items rather than grid rows, in SelectedRows order.
          ArrayList selectedRows = new ArrayList();

          foreach(DataGridViewRow row in SelectedRows)
          {
            object currentRow = ListManager.List[row.Index];
            selectedRows.Add(currentRow);
          }

          if(selectedRows.Count > 0)
          {
            // Start the drag operation.
            this.DoDragDrop(selectedRows, DragDropEffects.Move);
            // DoDragDrop returns only when the drag ends. Clearing the box stops a second drag
            // from starting during the same press.
            dragBox_ = Rectangle.Empty;
            return;
          }
        }

        ///
        /// Support select rects a la select cells in Excel.
        ///
        else
        {
          // There is no anchor when the press was not a left press off the column header.
          if(selectBox0_ == Point.Empty)
            return;

          int Xmin = selectBox0_.X > e.X ? e.X : selectBox0_.X;
          int Xmax = selectBox0_.X > e.X ? selectBox0_.X : e.X;
          int Ymin = selectBox0_.Y > e.Y ? e.Y : selectBox0_.Y;
          int Ymax = selectBox0_.Y > e.Y ? selectBox0_.Y : e.Y;

          System.Drawing.Rectangle rect = Rectangle.FromLTRB(Xmin, Ymin, Xmax, Ymax);

          // Eat the small stuff.
          if(rect.Width <= 5 && rect.Height <= 5)
            return;

          // Setting the property repaints the old and new outlines, and only when the rectangle
          // changed.
          if(rect != selectRect_)
            SelectRectangle = rect;

          // Get the topmost row selected.
          DataGridView.HitTestInfo info = HitTest(rect.Location);
          // If the top-left corner is not over a cell, e.g. it is on the header, the selection is
          // left unchanged.
          if(info.Type != System.Windows.Forms.DataGridViewHitTestType.Cell)
            return;
          int firstRow = info.RowIndex;

          // Get the bottommost row selected.
          int lastRow = -1;
          // A bottom-right corner below the last row (hit type None) extends the range to the last
          // row. Over any other non-cell area lastRow stays -1 and nothing is selected.
          info = HitTest(rect.Right, rect.Bottom);
          if(info.Type == System.Windows.Forms.DataGridViewHitTestType.Cell)
            lastRow = info.RowIndex;
          else if(info.Type == System.Windows.Forms.DataGridViewHitTestType.None)
            lastRow = RowCount-1;

          // Now select the rows inside of the topmost and bottommost lines of the rectangle.
          if(lastRow >= 0)
          {
            ClearSelection();
            for (int i=firstRow; i<=lastRow; i++)
            {
              this.Rows[i].Selected = true;
            }

            // Handle the case where the current row was deselected as a 
            // result of the (de)selection operations. We want a single-selection-per-layer layer invariant.
            if(this.CurrentRow == null || !this.CurrentRow.Selected)
              this.MoveSelectionAwayFromCurrent();
          }
        }
      }
    }


    //
    // Make the select rectangle draw (cheaply!).  We'll erase it by just invalidating the areas where it was.
    //
    protected override void OnPaint(PaintEventArgs pe)
    {
      // No drawing while committing, can't prevent by going another route.
      if(LayerViewManager.Current.DuringCommit) return;

      // The rectangle is drawn after base painting so it sits on top of the cells.
      base.OnPaint (pe);

      if(selectRect_.IsEmpty)
        return;

      // The fifth point repeats the first to close the outline.
      System.Drawing.Point[] points = new System.Drawing.Point[5];
      points[0] = new Point(selectRect_.Left, selectRect_.Top);
      points[1] = new Point(selectRect_.Left, selectRect_.Bottom);
      points[2] = new Point(selectRect_.Right, selectRect_.Bottom);
      points[3] = new Point(selectRect_.Right, selectRect_.Top);
      points[4] = new Point(selectRect_.Left, selectRect_.Top);
      
      pe.Graphics.DrawPolygon(Pens.Black, points);
    }
    #endregion

    //
    // Step #2.
    // Keystroke handling.
    //
    // Enter == new layer.
    // Delete == delete selected layers.
    // Control_A == select all.
    //
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
      // Mono's open menu has the grid handle its keys: they are the menu's alone, so Escape, which
      // closes it, does not go on to cancel the dialog.
      if(menuShown_)
      {
        base.ProcessCmdKey(ref msg, keyData);
        return true;
      }

      // Mono leaves the focus on the grid while a cell is edited: the keys that end the edit go to
      // the editor, which checks the text first.
      if(this.IsCurrentCellInEditMode && EditingControl is LayerGridTextBox && (keyData == Keys.Return || keyData == Keys.Escape
        || keyData == Keys.Tab || (keyData == Keys.Oemcomma && CurrentColumn is LayerGridNameColumn)))
        return EditingControl.PreProcessMessage(ref msg);

      // No current cell or editing: default handling only.
      if(this.CurrentCell == null || this.IsCurrentCellInEditMode)
        return base.ProcessCmdKey(ref msg, keyData);

      bool handled = true;
      try
      {
        // Errors are cleared before and after the key is handled, so errors from earlier actions
        // are not reported here.
        LayerViewManager.ClearErrors();
        LayerGridBaseColumn column = (CurrentColumn as LayerGridBaseColumn);

        // Enter on the name column creates a new layer.
        if(keyData == Keys.Return && column != null && String.Compare(column.DataPropertyName, "Name")==0)
        {
          MainForm form = (MainForm) this.FindForm();
          if(form.ID_MENUITEM_LISTCTX_NEWLAYER.Enabled)
            form.ID_MENUITEM_LISTCTX_NEWLAYER.PerformClick();

          // Returning true keeps the grid from also handling Enter.
          return true;
        }
        else if((keyData & Keys.KeyCode) == Keys.Delete)
        {
          // Only the key code is compared, so Delete works with any modifier held.
          MainForm form = (MainForm) this.FindForm();
          if(form.ID_MENUITEM_LISTCTX_DELETELAYER.Enabled)
            form.ID_MENUITEM_LISTCTX_DELETELAYER.PerformClick();

          return true;
        }
        else if( ((Control.ModifierKeys & Keys.Control) == Keys.Control) && ((keyData & Keys.KeyCode) == Keys.A))
        {
          // Ctrl+A does not return here, so the key still reaches the base handling below after
          // SelectAll.
          SelectAll();
        }

        // F2 is never passed to the base grid. Space opens the editor only when the base did not
        // use it. column can be null here, and EditValue then returns at once.
        if(keyData != Keys.F2)
          handled = base.ProcessCmdKey(ref msg, keyData);
        if(keyData == Keys.F2 || (handled == false && keyData == Keys.Space))
        {
          if(column is LayerGridTextColumn)
            BeginEdit(false);
          else
            EditValue(column, CurrentRowIndex);
        }
      }
      finally
      {
        LayerViewManager.ClearErrors();
      }
      return handled;      
    }

    #region Search support
    //
    // Step #3.
    //
    // Go to the layer whose name starts with the characters the user types.
    // Correctly searches & wraps the view.
    //
    private void charTimer__Tick(object sender, EventArgs e)
    {
      // The typed prefix is dropped after one second without typing.
      findString_="";
      charTimer_.Enabled = false;
    }

    protected override bool IsInputChar(char charCode)
    {
      // Keys typed with modifiers are not part of type-ahead, nor are keys typed into an editor.
      if(Control.ModifierKeys != Keys.None || IsCurrentCellInEditMode)
        return base.IsInputChar(charCode);

      charTimer_.Stop();
      charTimer_.Start();
      charTimer_.Interval = 1000;
      charTimer_.Tick += new EventHandler(charTimer__Tick);

      IList list = this.ListManager.List;
      charCode = Char.ToLower(charCode);

      int firstRow = CurrentRowIndex;
      int lastRow = list.Count;

      // while cycling through chars, just select next row
      // otherwise if searching restart from top
      if (findString_.Length != 1 || findString_[0] != charCode )
      {
        findString_ += charCode;
      }
      // Typing "a" twice keeps findString_ as "a". Because a one-character search starts after the
      // current row, this moves to the next name starting with "a". Typing "ab" searches from the
      // current row itself, so the current row stays if it already matches.
      if( findString_.Length == 1 )
      {
        firstRow = CurrentRowIndex + 1;
      }

      // Two passes: from firstRow to the end, then wrapping from 0 up to firstRow. With 10 rows
      // and current row 7, a one-character search checks rows 8–9, then 0–7.
      for (int iteration=0; iteration<2; iteration++)
      {
        for (int i = firstRow; i < lastRow; i++)
        {
          string name = (string) ((AbstractRecord) list[i]).Name;
          // Case-insensitive prefix comparison.
          if (String.Compare(name, 0, findString_, 0, findString_.Length, true) == 0)
          {
            if (this.CurrentRowIndex != i)
              CurrentCell = this[CurrentColumnIndex, i];
            return true;
          }
        }
        lastRow = firstRow;
        firstRow = 0;
      }

      return base.IsInputChar(charCode);
    }
    #endregion

    //
    // Step #4.
    // Handle particular mouse events.
    //
    // Double-click on the status or name column makes the layer current.
    //
    protected override void OnDoubleClick(EventArgs e)
    {
      Point point = this.PointToClient(Control.MousePosition);
      DataGridView.HitTestInfo info = HitTest(point);
      // Skipped while editing, so a double-click inside a cell editor does not change the current
      // layer.
      if(info.Type == DataGridViewHitTestType.Cell && info.ColumnIndex < 2 && !IsCurrentCellInEditMode)
      {
        SetCurrentLayer();
        return;
      }

      base.OnDoubleClick (e);
    }

    protected override void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e)
    {
      // Sorting needs at least two rows and a sortable column. FillColumn is NotSortable.
      if (e.Button == MouseButtons.Left && RowCount > 1
        && Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
      {
        // Directions alternate: ascending -> descending -> ascending ...

        ListSortDirection dir = Commands.Current.SortDirection;
        SortOrder order = SortOrder.None;

        // The new direction is always the opposite of the stored Commands.Current.SortDirection,
        // whichever column is clicked.
        if (dir == ListSortDirection.Ascending)
        {
          dir = ListSortDirection.Descending;
          order = SortOrder.Descending;
        }
        else if (dir == ListSortDirection.Descending)
        {
          dir = ListSortDirection.Ascending;
          order = SortOrder.Ascending;
        }

        // Sort.

        LayerView view = this.ListManager.List as LayerView;
        string name = Columns[e.ColumnIndex].DataPropertyName;

        view.ApplySort(this.Props[name], dir);
      
        // It seems there's a bug in DataGridView that causes 1st (and 2nd) row near top to 
        // become highlighted after a sort. A quick fix for this is to just invalidate the whole control.

        this.Invalidate();
      
        // Draw the arrow on the column header.

        foreach(DataGridViewColumn column in this.Columns)
          column.HeaderCell.SortGlyphDirection = SortOrder.None;

        // Only the clicked column shows the sort arrow; all others were reset above.
        Columns[e.ColumnIndex].HeaderCell.SortGlyphDirection = order;
      }

      base.OnColumnHeaderMouseClick (e);
    }

    protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs 
      e)
    {   
      ((LayerGridBaseColumn)CurrentColumn).EditingControlShowing();   
      base.OnEditingControlShowing (e);
    }

    public override bool BeginEdit(bool selectAll)
    {
      // PreEdit can refuse editing for this row. BeginEdit then returns false without opening the
      // editor.
      if (!((LayerGridBaseColumn)CurrentColumn).PreEdit(ListManager, CurrentRowIndex))
        return false;

      return base.BeginEdit (selectAll);
    }

    /// <summary>
    /// This hides the base EndEdit rather than overriding it, so Validate runs only when EndEdit is
    /// called through a LayerGrid reference.
    /// </summary>
    public bool EndEdit()
    {
      if (!((LayerGridBaseColumn)CurrentColumn).Validate())
        return false;

      return base.EndEdit();
    }

    protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
    {
      ((LayerGridBaseColumn)Columns[e.ColumnIndex]).Edit(ListManager, e.RowIndex);
      base.OnCellBeginEdit (e);
    }

    protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
    {
      LayerGridBaseColumn column = Columns[e.ColumnIndex] as LayerGridBaseColumn;
      // The editing control is hidden before the value is committed.
      column.EditingControlHiding();
      column.Commit();
      base.OnCellEndEdit (e);
    }

    private void this_CellToolTipTextNeeded(object sender, DataGridViewCellToolTipTextNeededEventArgs e)
    {
      // Ignore clicks outside of the cells.
      if(e.RowIndex < 0 || e.ColumnIndex < 0)
        return;

      LayerGridBaseColumn column = Columns[e.ColumnIndex] as LayerGridBaseColumn;

      // Override tooltip text in VP Layer Name cell.
      if(!LayerViewManager.Current.CurrentDatabase.TileMode 
        && String.Compare(column.DataPropertyName, "IsUsed") == 0 
        && ListManager.List[e.RowIndex] is LayerRecord)
      {
        LayerRecord row = ListManager.List[e.RowIndex] as LayerRecord;
        string tooltip = row.Name as string;
        tooltip = String.Format(LocalResources.GetString("VPLayerNameToolTipFormat"), tooltip);

        // Each override adds text from GenViewportToolTipText. A null result adds nothing, because
        // string concatenation with null leaves the string unchanged.
        string parentProperty = null;
        string childCol = null;

        // Append to tooltip string if Color property has viewport override.
        if(row.ViewportColorIsOverride)
        { 
          parentProperty = "Color";
          childCol = "VPColorToolTipFormat";
          tooltip += this.GenViewportToolTipText(parentProperty, e.RowIndex, childCol );
        }

        if(row.ViewportLinetypeNameIsOverride)
        { 
          parentProperty = "LinetypeName";
          childCol = "VPLinetypeNameToolTipFormat";
          tooltip += this.GenViewportToolTipText(parentProperty, e.RowIndex, childCol );
        }

        if(row.ViewportLineWeightIsOverride)
        { 
          parentProperty = "LineWeight";
          childCol = "VPLineWeightToolTipFormat";
          tooltip += this.GenViewportToolTipText(parentProperty, e.RowIndex, childCol );
        }

        if(row.ViewportPlotStyleNameIsOverride)
        { 
          parentProperty = "PlotStyleName";
          childCol = "VPPlotStyleNameToolTipFormat";
          tooltip += this.GenViewportToolTipText(parentProperty, e.RowIndex, childCol );
        }

        // Layers without an override get no custom tooltip. The truncation branch below is not
        // used for this cell either.
        if(row.IsOverride)
        { 
          e.ToolTipText = tooltip;
          return;
        }
      }

      // in the modelspace or non-vp columns.
      else
      { 
        //
        // Show a tooltip only if the text in the cell is cut off.
        //
        Rectangle rect = this.GetCellBounds(this[e.ColumnIndex, e.RowIndex], false);

        using (Graphics g = this.CreateGraphics())
        {
          Font font = this.DefaultCellStyle.Font;

          Size size = column.MeasureItem(ListManager, e.RowIndex, g, rect, font);
          // Room for cell padding: 4 pixels for the current cell, 2 for others.
          size.Width += (this.CurrentCell == this[e.ColumnIndex, e.RowIndex] ? 4 : 2);

          // A tooltip appears only when the text is wider than the cell. For example, 59 px of
          // text plus 2 does not fit in a 60 px cell.
          e.ToolTipText = (size.Width <= rect.Width) ? null :
            column.GetText(ListManager, e.RowIndex);
        }
      }
    }

    private void layerView_BeforeSort(object sender, EventArgs e)
    {
      this.SaveSelection();
    }

    private void layerView_AfterSort(object sender, EventArgs e)
    {
      this.RestoreSelection();  
    }

    private void layerView_BeforeResetView(object sender, EventArgs e)
    {
      // Preview resets keep no current row, so nothing is remembered.
      if(!preview_ && CurrentRowIndex > -1)
      {
        object item = ListManager.List[CurrentRowIndex];
        prevCurrentItem_ = (string) ((AbstractRecord) item).Name;
        prevCurrentItemIndex_ = CurrentRowIndex;
      }
    }

    private void layerView_AfterResetView(object sender, EventArgs e)
    {
      // When previewing a filter, don't select any row.
      if(preview_)
      {
        ClearSelection();
        CurrentCell = null;
      }
      else
      {
        // Attempt to move the current cell to the old current row,
        // otherwise go to the old current row index.
        bool foundItem = true;
        // This is -1 when no column is displayed, and the current cell is then not moved.
        int col = FirstDisplayedScrollingColumnIndex;
        if( (col >= 0 && col < this.ColumnCount) && (null != prevCurrentItem_))
        {
          foreach(DataGridViewRow row in Rows)
          {
            object item = ListManager.List[row.Index];
            string name = (string) ((AbstractRecord) item).Name;
            if(String.Compare(name, prevCurrentItem_) == 0)
            {
              CurrentCell = this[col, row.Index];
              foundItem = false;
              break;
            }
          }
        }

        prevCurrentItem_ = null;

        // foundItem stays true only when no row had the old name. The old index is then used if it
        // still exists; e.g. after the row at index 5 is removed, the current cell lands on
        // whatever row is now 5.
        if(foundItem && (col >= 0 && col < ColumnCount) && (prevCurrentItemIndex_ >=0 && prevCurrentItemIndex_ < RowCount))
        {
          CurrentCell = this[col, prevCurrentItemIndex_];
        }
        prevCurrentItemIndex_ = -1;

        // Keeps at least the current row selected after the reset.
        if(CurrentRow != null)
          CurrentRow.Selected = true;
      }
    }

    //
    // Return the layer index of the passed object.
    //
    public int FindItem(object item)
    {
      // Returns -1 when the item is not in the list.
      return ListManager.List.IndexOf(item);
    }

    //
    // The rectangle to select in a a select drag.
    //
    protected Rectangle SelectRectangle
    {
      get { return selectRect_; }
      set
      {
        // Invalidating the union of the old and new rectangles erases the old outline and draws
        // the new one. Inflating by 2 includes the outline pixels on the Right and Bottom edges.
        // For example, old (10,10,20,20) and new (10,10,30,30) invalidate (8,8,34,34).
        Rectangle rect = Rectangle.Union(selectRect_, value);
        // An empty union means neither rectangle was set, so there is nothing to repaint.
        if(!rect.IsEmpty)
        {
          rect.Inflate(new Size(2,2));
          this.Invalidate(rect);
        }

        selectRect_ = value;
      }
    }

    //
    // Handle the editing of a value through the list.  Work in both a
    // multi-row per layer or a single row per layer environment.
    // Needs to be in the grid proper because this code saves and returns
    // the value in a MSExcel way.
    //
    public void EditValue(LayerGridBaseColumn col, int row)
    {
      // A null column or out-of-range row is ignored.
      if(col == null || row < 0 || row >= RowCount)
        return;

      // Bail out of layer actions while in a filter record with no filters.
      if(ListManager.List[row] is FilterRecord)
      {
        // A filter row with no layers has nothing to edit.
        FilterRecord record = ListManager.List[row] as FilterRecord;
        if(record.LayerFilterProxy.Layers.Count == 0)
          return;
      }

      try
      {
        // Ensure we're starting cleanly.
        LayerViewManager.ClearErrors();
      
        object newValue = null;
        bool valueChanged = false;
        try
        {
          // Position is set first so that ListManager.Current below refers to this row.
          ListManager.Position = row;
          valueChanged = col.EditValue(ListManager, row);
        }
        catch(InvalidPropertyValueException e)
        {
          // A rejected value is reported, but its proposed value is still applied to the other
          // selected rows.
          LayerViewManager.ReportError(e);
          newValue = e.ProposedValue;
          valueChanged = true;
        }

        if(valueChanged && SelectedRows.Count > 1)
        {
          //
          // Apply the new value to every other selected row.
          //
          if(newValue == null)
            newValue = Props[col.DataPropertyName].GetValue(ListManager.Current);

          // A mixed (DBNull) tri-state value read back is applied as true.
          if(DBNull.Value == newValue)
            newValue = true;

          foreach(DataGridViewRow otherRow in SelectedRows)
          {
            if(otherRow.Index != row)
            {
              // Each row succeeds or fails on its own, so one rejected row does not stop the rest.
              try
              {
                object item = ListManager.List[otherRow.Index];
                Props[col.DataPropertyName].SetValue(item, newValue);
              }
              catch(InvalidPropertyValueException e)
              {
                LayerViewManager.ReportError(e);
              }
            }
          }
        }

        // This runs only after every selected row has been written.
        LayerViewManager.Current.CurrentView.SyncWithCurrentFilter();
      }
      finally
      {
        // Ensure we're not showing any BuiltInFilter if any changes
        // have occured.
        MainForm.CurrentForm.ShowHideBuiltInFilterProxy(1);

        // Ensure we've not left any lingering dialogs.
        LayerViewManager.ClearErrors();
      }
    }

    public string GenViewportToolTipText(string col, int row, string format)
    {
      if(row < 0  || row >= RowCount)
        return null;

      // Viewport column names are the base property name with this prefix.
      string TILDE = "Viewport";
      LayerGridBaseColumn parentColumn = Columns[col] as LayerGridBaseColumn;
      LayerGridBaseColumn childColumn = Columns[TILDE + col] as LayerGridBaseColumn;

      // Outside paper space the viewport columns do not exist, so null is returned.
      if(parentColumn == null || childColumn == null)
        return null;

      string parentText = parentColumn.GetText(ListManager, row);
      string childText = childColumn.GetText(ListManager, row);

      return String.Format(LocalResources.GetString(format), parentText, childText);
    }
  }
}
