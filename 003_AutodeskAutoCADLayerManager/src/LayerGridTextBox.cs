using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
  /// <summary>
  /// Text editor for grid cells. While shown it watches mouse clicks application-wide, so a click
  /// elsewhere in its form ends editing.
  /// </summary>
  class LayerGridTextBox : TextBox, IMessageFilter, IDataGridViewEditingControl
  {
    private const int WM_LBUTTONDOWN = 0x0201;
    private const int WM_RBUTTONDOWN = 0x0204;
    private const int WM_MBUTTONDOWN = 0x0207;
    private const int WM_MOUSEWHEEL = 0x020A;
    private const int WM_XBUTTONDOWN = 0x020B;
    private const int WM_NCLBUTTONDOWN = 0x00A1;
    private const int WM_NCRBUTTONDOWN = 0x00A4;
    private const int WM_NCMBUTTONDOWN = 0x00A7;
    private const int WM_NCXBUTTONDOWN = 0x00AB;
    
    private const int WM_GETDLGCODE = 0x0087;
    private const int DLGC_WANTALLKEYS = 0x0004;

    private bool commaIsSpecial_ = false;
    private bool messageFilterActive = false;

    private LayerGrid layerGrid_;
    private bool valueChanged_;
    private int rowIndex_;

    public LayerGridTextBox()
    {
    }

    public bool CommaIsSpecial {
      set { commaIsSpecial_ = value; }
    }

    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WM_GETDLGCODE)
      {
        // Claims all keys so Tab, Enter and Escape reach this control and not dialog navigation.
        m.Result = (IntPtr)DLGC_WANTALLKEYS;
        return;
      }
      base.WndProc (ref m);
    }

    protected override bool ProcessKeyMessage(ref Message m)
    {
      return this.ProcessKeyEventArgs(ref m);
    }

    protected override bool IsInputKey(Keys keyData)
    {
      Keys key = (keyData & Keys.KeyCode);
      if (key == Keys.Delete)
        return true;

      return base.IsInputKey (keyData);
    }

    protected override bool ProcessCmdKey (ref Message msg, Keys keyData) {

      switch (keyData) {
        case Keys.Tab:
        case Keys.Return:
        case Keys.Escape:
          break;
        default:
          // With comma special (name column) the comma ends the edit like Enter and then adds a
          // new layer.
          if (this.commaIsSpecial_ && keyData == Keys.Oemcomma)
            break;
          // keys pressed with Alt end editing, except the Alt key itself
          if (keyData == (Keys.Menu | Keys.Alt) || Control.ModifierKeys != Keys.Alt)
            return base.ProcessCmdKey(ref msg, keyData);
          break;
      }

      // Escape puts back the cell's stored text before EndEdit, so the edit is thrown away.
      if (keyData == Keys.Escape) {
        // revert changes
        this.Text = this.layerGrid_.CurrentCell.Value as string;
      }

      // this code is to make the comma behave specially, it doesn't commit, instead
      // we create a new row
      bool doingNewLayer = this.commaIsSpecial_ && keyData == Keys.Oemcomma;

      // The new layer is only started once the current name has been accepted.
      bool endedOk = layerGrid_.EndEdit();
      if (endedOk)
      {
        if (doingNewLayer)
        {
          // Posted so the menu click runs after the current key message and edit teardown are
          // over.
          this.BeginInvoke(
            new MethodInvoker(((MainForm) layerGrid_.FindForm()).ID_MENUITEM_LISTCTX_NEWLAYER.PerformClick)
            );
        }
      }
      else
        // Mono focuses no control once the message of a refused text closes: the grid takes the
        // keys again and passes them on to this box.
        layerGrid_.Focus();
      // Every key that gets here counts as handled, so it is never typed into the box.
      return true;
    }

    protected override void OnVisibleChanged(EventArgs e) {
      // Keeps the filter registered only while visible, and never twice.
      if (this.Visible != messageFilterActive) {
        // ok. we are gonna rock this boat.

        // we install a filter observed by the application as a whole
        // to look for mouse events, but we filter it ourselves below

        // This object will respond to some events and kill off
        // editing of cells in the grid, similar to what happens
        // with mouse clicks on "disabled" controls.

        if(this.Visible)
          Application.AddMessageFilter(this);
        else
          Application.RemoveMessageFilter(this);

        messageFilterActive = this.Visible;
      }
      base.OnVisibleChanged (e);
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      // Removes the filter if the handle goes away while it is still shown, so the application
      // does not keep a filter for a dead control.
      if (messageFilterActive)
      {
        Application.RemoveMessageFilter(this);
        messageFilterActive = false;
      }
      base.OnHandleDestroyed (e);
    }

    public bool PreFilterMessage(ref Message m)
    {
      // Only button presses and the wheel are looked at; moves and releases go through.
      if (m.Msg == WM_LBUTTONDOWN ||	m.Msg == WM_RBUTTONDOWN ||	m.Msg == WM_MBUTTONDOWN ||	m.Msg == WM_XBUTTONDOWN ||	m.Msg == WM_NCLBUTTONDOWN ||	m.Msg == WM_NCRBUTTONDOWN ||	m.Msg == WM_NCMBUTTONDOWN ||	m.Msg == WM_NCXBUTTONDOWN || m.Msg == WM_MOUSEWHEEL) 
      {
        Control ctrl = Control.FromHandle(m.HWnd);
        // Clicks in the box are passed on; the wheel is swallowed so the grid does not scroll
        // under the editor.
        if (ctrl == this)
          return (m.Msg == WM_MOUSEWHEEL);
        if (ctrl != null)
        {
          // Controls that don't cause validation leave editing on, and so do other forms, such as
          // the message box of a refused name.
          if (ctrl.CausesValidation && ctrl.FindForm() == FindForm())
          {
            if (layerGrid_.EndEdit())
              return false;
            // A refused text keeps the edit open, and the grid takes the keys again after its
            // message, as after a key.
            layerGrid_.Focus();
            return true;
          }
        }
      }

      return false;
    }

    #region IDataGridViewEditingControl members

    public object EditingControlFormattedValue
    {
      get { return this.Text; }
      set { this.Text = value as string; }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
    {
      return this.EditingControlFormattedValue;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
    {
    }

    public int EditingControlRowIndex
    {
      get
      {
        return this.rowIndex_;
      }
      set
      {
        this.rowIndex_ = value;
      }
    }

    public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
    {
      // Keeps every key, so the grid never acts on keys during editing.
      return true;
    }

    public void PrepareEditingControlForEdit(bool selectAll)
    {
    }

    public bool RepositionEditingControlOnValueChange
    {
      get
      {
        return false;
      }
    }

    public DataGridView EditingControlDataGridView
    {
      get
      {
        return this.layerGrid_;
      }
      set
      {
        this.layerGrid_ = value as LayerGrid;
      }
    }

    public bool EditingControlValueChanged
    {
      get
      {
        return this.valueChanged_;
      }
      set
      {
        this.valueChanged_ = value;
      }
    }

    public Cursor EditingPanelCursor
    {
      get
      {
        return Cursor;
      }
    }
    #endregion IDataGridViewEditingControl members
  }
}
