/*
 * Static helpers for a rows view that shows record data in a grid control hosted inside native MFC
 * windows. Most of them reach native objects through fixed byte offsets: the window handle at
 * offset 32, the document at offset 84 and flag bytes at 272 to 274. Grid commands look up the
 * control, then its grid view, and do nothing when either is missing. Command handlers use the
 * flag bytes as shared state: the byte at 273 gates pasting and end-of-print cleanup, and
 * TogglePrintPreview sets and clears it. The file also has archive serialization, a field cache
 * addressed by index, and cleanup helpers for GC handles and wide-string buffers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
  /// <summary>
  /// Reads the menu handle stored at offset 4 of the CMenu and passes it, with the item ID and
  /// flags, to the Win32 EnableMenuItem call.
  /// </summary>
  internal static uint EnableMenuItem2(
    CMenu* menu,
    uint nIDEnableItem,
    uint nEnable)
{
  return (uint) EnableMenuItem(*(int*) ((IntPtr) (void*) menu + 4), nIDEnableItem, nEnable);
}


  internal static int SetMenuDefaultItem2(
    CMenu* menu,
    uint uItem,
    int fByPos)
{
  return SetMenuDefaultItem(*(int*) ((IntPtr) (void*) menu + 4), uItem, (uint) fByPos);
}


  /// <summary>
  /// Uses the same handle at offset 4 for GetSubMenu, and bys turns the returned handle into a
  /// CMenu pointer.
  /// </summary>
  internal static CMenu* GetSubMenuOf(
    CMenu* menu,
    int nPos)
{
  return bys(GetSubMenu(*(int*) ((IntPtr) (void*) menu + 4), nPos));
}


  internal static int LoadMenuResource(
    CMenu* menu,
    uint nIDResource)
{
  // Only the low 16 bits of the ID are kept, so 0x12345 becomes 0x2345 before it is used both to
  // find the resource module and as the menu name.
  ushort lpMenuName = (ushort) nIDResource;
  return byt(menu, LoadMenuW(AfxFindResourceHandle(lpMenuName, 4), lpMenuName));
}


  internal static void ClientToScreenPoint(
    CWnd* wnd,
    tagPOINT* lpPoint)
{
  // Passes the window handle stored at offset 32 of the CWnd, so the point is converted in place
  // relative to that window.
  ClientToScreen(*(int*) ((IntPtr) (void*) wnd + 32), lpPoint);
}


  internal static AFX_MSGMAP* GetMessageMap(
    CConRowsView* view)
{
  return bca();
}


  /// <summary>
  /// Walks a zero-terminated array of command IDs and applies nOption to each one on the popup's
  /// handle at offset 4. For {101, 102, 0} it makes two calls, and an array whose first entry is 0
  /// changes nothing.
  /// </summary>
  internal static void EnableMenuItems(
    CConRowsView* view,
    CMenu* popup,
    uint* items,
    uint nOption)
{
  int num = 0;
  uint num1 = (uint) *(int*) items;
  if (num1 != 0U)
  {
    do
    {
      EnableMenuItem(*(int*) ((IntPtr) popup + 4), num1, nOption);
      ++num;
      num1 = (uint) *(int*) ((IntPtr) (void*) items + num * 4);
    }
    while (num1 != 0U);
  }
}


  /// <summary>
  /// Freezes columns only when both the grid control and its view exist; UnfreezeGridColumns below
  /// follows the same lookup.
  /// </summary>
  internal static void FreezeGridColumns(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView != null)
    conDataGridView.OnFreezeColumns();
}


  internal static void UnfreezeGridColumns(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView != null)
    conDataGridView.OnUnFreezeColumns();
}


  /// <summary>
  /// Hides every selected column and also deselects it, so hidden columns do not stay in the
  /// selection.
  /// </summary>
  internal static void HideSelectedColumns(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  // The enumerator is disposed in the finally block, so it is released even if changing a column
  // throws.
  System.Collections.IEnumerator enumerator = ((System.Windows.Forms.DataGridView) conDataGridView).SelectedColumns.GetEnumerator();
  try
  {
    while (enumerator.MoveNext())
    {
      System.Windows.Forms.DataGridViewColumn current = (System.Windows.Forms.DataGridViewColumn) enumerator.Current;
      current.Visible = false;
      current.Selected = false;
    }
  }
  finally
  {
    (enumerator as IDisposable)?.Dispose();
  }
}


  /// <summary>
  /// Makes every column visible that is not visible now, whether the user hid it or something else
  /// did.
  /// </summary>
  internal static void ShowHiddenColumns(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  System.Collections.IEnumerator enumerator = ((System.Windows.Forms.DataGridView) conDataGridView).Columns.GetEnumerator();
  try
  {
    while (enumerator.MoveNext())
    {
      System.Windows.Forms.DataGridViewColumn current = (System.Windows.Forms.DataGridViewColumn) enumerator.Current;
      if (!current.Visible)
        current.Visible = true;
    }
  }
  finally
  {
    (enumerator as IDisposable)?.Dispose();
  }
}


  internal static void SetAlignLeft(
    CConRowsView* view)
{
  RowsViewSetAlignment(view, tagAlignOption.Option.Left);
}


  internal static void SetAlignRight(
    CConRowsView* view)
{
  RowsViewSetAlignment(view, tagAlignOption.Option.Right);
}


  internal static void SetAlignCenter(
    CConRowsView* view)
{
  RowsViewSetAlignment(view, tagAlignOption.Option.Center);
}


  internal static void SetAlignFull(
    CConRowsView* view)
{
  RowsViewSetAlignment(view, tagAlignOption.Option.Full);
}


  internal static void ProcessRowAction(
    CConRowsView* view)
{
  bhc(view);
}


  /// <summary>
  /// Starts editing in the grid's new-row slot, beginning at the first visible column.
  /// </summary>
  internal static void BeginAddRowEdit(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  // NewRowIndex is -1 when the grid shows no new row, so the next check also covers grids that
  // cannot add rows.
  if (conDataGridView == null || !((System.Windows.Forms.DataGridView) conDataGridView).AllowUserToAddRows)
    return;
  int newRowIndex = ((System.Windows.Forms.DataGridView) conDataGridView).NewRowIndex;
  if (newRowIndex < 0)
    return;
  int firstVisibleColumn = conDataGridView.FirstVisibleColumn;
  // The pending edit must commit and the current cell must move before BeginEdit runs;
  // BeginEdit(true) selects the cell's whole content.
  if (firstVisibleColumn < 0 || !CommitPendingEdit(view) || !conDataGridView.SetCurrentCellAndKeepSelection(firstVisibleColumn, newRowIndex, true))
    return;
  ((System.Windows.Forms.DataGridView) conDataGridView).BeginEdit(true);
}


  internal static void CopyGridSelection(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  conDataGridView.OnEditCopy();
}


  internal static void PasteGridSelection(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  // Paste also needs bft to allow it and the byte at 273 to be zero; TogglePrintPreview sets that
  // byte while its mode is on.
  if (conDataGridView == null || !bft(view) || (int) *(sbyte*) ((IntPtr) (void*) view + 273) != 0)
    return;
  conDataGridView.OnEditPaste();
}


  internal static void CutGridSelection(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  conDataGridView.OnEditCut();
}


  internal static void ClearGridSelection(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  conDataGridView.OnEditClear();
}


  internal static void EditGridCell(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  conDataGridView.OnEditEdit();
}


  /// <summary>
  /// Text paste is possible only when bdd allows it and the clipboard holds text; CanPasteData
  /// checks bdd alone.
  /// </summary>
  internal static bool CanPasteText(
    CConRowsView* view)
{
  return bdd(view) && System.Windows.Forms.Clipboard.ContainsText();
}


  internal static bool CanPasteData(
    CConRowsView* view)
{
  return bdd(view);
}


  internal static bool IsAlwaysEnabled(
    CConRowsView* view)
{
  return true;
}


  /// <summary>
  /// Moves the current cell to the first displayed selected column, keeping the current row or
  /// using row 0 when there is none. The call to bdg runs only if the move succeeds.
  /// ReselectDisplayedColumn below does the same steps but finishes with bdi.
  /// </summary>
  internal static void SelectFirstDisplayedColumn(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  int displaySelectedColumnIndex = conDataGridView.FirstDisplaySelectedColumnIndex;
  // A column index of -1 means no column qualifies, and an empty grid has no row to move to.
  if (displaySelectedColumnIndex == -1 || ((System.Windows.Forms.DataGridView) conDataGridView).Rows.Count <= 0)
    return;
  int num = ((System.Windows.Forms.DataGridView) conDataGridView).CurrentCell != null ? ((System.Windows.Forms.DataGridView) conDataGridView).CurrentCell.RowIndex : 0;
  if (!conDataGridView.SetCurrentCellAndKeepSelection(displaySelectedColumnIndex, num, true))
    return;
  bdg(view);
}


  internal static void ReselectDisplayedColumn(
    CConRowsView* view)
{
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null)
    return;
  int displaySelectedColumnIndex = conDataGridView.FirstDisplaySelectedColumnIndex;
  if (displaySelectedColumnIndex == -1 || ((System.Windows.Forms.DataGridView) conDataGridView).Rows.Count <= 0)
    return;
  int num = ((System.Windows.Forms.DataGridView) conDataGridView).CurrentCell != null ? ((System.Windows.Forms.DataGridView) conDataGridView).CurrentCell.RowIndex : 0;
  if (!conDataGridView.SetCurrentCellAndKeepSelection(displaySelectedColumnIndex, num, true))
    return;
  bdi(view);
}


  /// <summary>
  /// Each of these three methods gets the frame through bww and applies one link setting to it.
  /// </summary>
  internal static void ApplyFrameStyleFirst(
    CConRowsView* view)
{
  RowsFrameSetLinkNone((CConRowsFrame*) bww((CWnd*) view));
}


  internal static void ApplyFrameStyleSecond(
    CConRowsView* view)
{
  RowsFrameSetLinkSync3D((CConRowsFrame*) bww((CWnd*) view));
}


  internal static void ApplyFrameStyleThird(
    CConRowsView* view)
{
  RowsFrameSetLinkSync2D((CConRowsFrame*) bww((CWnd*) view));
}


  /// <summary>
  /// Dispatches on the command ID that bmg reads from the frame. 26078 calls bix with the inverse
  /// of the byte at 272, 26079 and 26080 call biy with false and true, and any other ID is ignored.
  /// </summary>
  internal static void HandleToggleCommand(
    CConRowsView* view)
{
  uint num = bmg((CConRowsFrame*) bww((CWnd*) view));
  if (num <= 26079U)
  {
    if (num == 26078U)
    {
      bix(view, (int) *(sbyte*) ((IntPtr) (void*) view + 272) == 0);
      return;
    }
    if (num != 26079U)
      return;
    // reformat is true only while the byte at 272 is zero, the same rule ToggleFlagFalse and
    // ToggleFlagTrue use.
    bool reformat = true;
    if ((int) *(sbyte*) ((IntPtr) (void*) view + 272) != 0)
      reformat = false;
    biy(view, false, reformat);
  }
  else
  {
    if (num != 26080U)
      return;
    bool reformat = true;
    if ((int) *(sbyte*) ((IntPtr) (void*) view + 272) != 0)
      reformat = false;
    biy(view, true, reformat);
  }
}


  /// <summary>
  /// Passes true to bix when the byte at 272 is zero and false otherwise, so each call requests the
  /// opposite of the stored state.
  /// </summary>
  internal static void ToggleSimpleState(
    CConRowsView* view)
{
  bool bitNumeric = true;
  if ((int) *(sbyte*) ((IntPtr) (void*) view + 272) != 0)
    bitNumeric = false;
  bix(view, bitNumeric);
}


  internal static void ToggleFlagFalse(
    CConRowsView* view)
{
  bool reformat = true;
  if ((int) *(sbyte*) ((IntPtr) (void*) view + 272) != 0)
    reformat = false;
  biy(view, false, reformat);
}


  internal static void ToggleFlagTrue(
    CConRowsView* view)
{
  bool reformat = true;
  if ((int) *(sbyte*) ((IntPtr) (void*) view + 272) != 0)
    reformat = false;
  biy(view, true, reformat);
}


  internal static void SetFlagTrue(
    CConRowsView* view)
{
  bjk(view, true);
}


  internal static void SetAltFlagTrue(
    CConRowsView* view)
{
  bjs(view, true);
}


  internal static void ResetState(
    CConRowsView* view)
{
  bjq(view);
}


  internal static void RefreshComboColor(
    CComboColor* combo)
{
  bze((CAcUiComboBox*) combo);
}


  /// <summary>
  /// Writes or reads the field count first, then the raw sort entries. The low bit of the archive
  /// word at offset 24 picks the branch: when it is clear the count at offset 8 is written; when it
  /// is set, byn's value is given to bed along with -1.
  /// </summary>
  internal static void SerializeRecordFields(
    RowFieldList* fields,
    CArchive* archive)
{
  if ((*(int*) ((IntPtr) (void*) archive + 24) & 1) == 0)
    byo(archive, (uint) *(int*) ((IntPtr) (void*) fields + 8));
  else
    bed(fields, (int) byn(archive), -1);
  // The pointer at offset 4 and the count at offset 8 are read after the count step, so on the
  // reading path they reflect what bed set.
  SerializeElements(archive, *(CSortInfo**) ((IntPtr) (void*) fields + 4), *(int*) ((IntPtr) (void*) fields + 8));
}


  /// <summary>
  /// Copies 8-byte CSortInfo entries to or from the archive as raw bytes, in chunks.
  /// </summary>
  internal static void SerializeElements(
    CArchive* ar,
    CSortInfo* pElements,
    int nCount)
{
  // A null array is accepted only with a count of zero; in that case both loops are skipped.
  if (nCount != 0 && pElements == null)
    AfxThrowInvalidArgException();
  if ((*(int*) ((IntPtr) (void*) ar + 24) & 1) == 0)
  {
    uint num;
    for (uint count = (uint) nCount; count > 0U; count -= num)
    {
      // A chunk holds at most 268435455 entries, that is 2147483640 bytes, so the byte count stays
      // below int range for the pointer step. A count of 3 is moved in one 24-byte chunk.
      if (count < 268435455U)
        num = count;
      else
        num = 268435455U;
      bym(ar, (void*) pElements, num * 8U);
      pElements = (CSortInfo*) ((IntPtr) (void*) pElements + (int) (num * 8U));
    }
  }
  else
  {
    uint num1;
    for (uint count = (uint) nCount; count > 0U; count -= num1)
    {
      if (count < 268435455U)
        num1 = count;
      else
        num1 = 268435455U;
      uint nMax = num1 * 8U;
      // On the reading path, getting fewer bytes than requested ends the copy with an archive
      // exception.
      if ((int) byl(ar, (void*) pElements, nMax) != (int) nMax)
      {
        AfxThrowArchiveException(3, 0);
        return;
      }
      pElements = (CSortInfo*) ((IntPtr) (void*) pElements + (int) (num1 * 8U));
    }
  }
}


  /// <summary>
  /// Converts the thread's last Win32 error into an HRESULT and throws it. A value that is zero or
  /// negative as an int is passed unchanged. A positive code keeps its low 16 bits and gets
  /// 0x80070000 added, the HRESULT_FROM_WIN32 form, so error 5 becomes 0x80070005.
  /// </summary>
  internal static void ThrowLastWin32Error()
{
  uint lastError = GetLastError();
  uint code;
  if ((int) lastError <= 0)
    code = lastError;
  else
    code = lastError & 65535U | 2147942400U;
  ThrowHResult((int) code);
}


  /// <summary>
  /// Negative field counts are clamped to zero (-3 becomes 0). The size is stored at offset 4, and
  /// both field buffers, at offsets 8 and 28, are set up with that size and -1.
  /// </summary>
  internal static void InitializeRowCache(
    CRowDataCache* cache,
    int nFieldCount)
{
  int num;
  if (nFieldCount < 0)
    num = 0;
  else
    num = nFieldCount;
  int size = num;
  *(int*) ((IntPtr) (void*) cache + 4) = size;
  bhz((FieldBuffer*) ((IntPtr) (void*) cache + 8), size, -1);
  bhz((FieldBuffer*) ((IntPtr) (void*) cache + 28), *(int*) ((IntPtr) (void*) cache + 4), -1);
}


  internal static void SetCachedField(
    CRowDataCache* cache,
    int nField,
    StringWrapper* val)
{
  // Uses the buffer at offset 28: its entry count is at 36 and its data pointer at 32, with 4-byte
  // entries, so field 2 is at data plus 8. An index out of range is ignored without any error.
  if (nField >= 0 && nField < *(int*) ((IntPtr) (void*) cache + 36))
  {
    if (nField < *(int*) ((IntPtr) (void*) cache + 36))
      bwt((StringWrapper*) (nField * 4 + *(int*) ((IntPtr) (void*) cache + 28 + 4)), val);
    else
      AfxThrowInvalidArgException();
  }
}


  /// <summary>
  /// Copies the entry at the same place as SetCachedField into val and returns true; an index out
  /// of range returns false and val is left unchanged.
  /// </summary>
  internal static bool TryGetCachedField(
    CRowDataCache* cache,
    int nField,
    StringWrapper* val)
{
  if (nField >= 0 && nField < *(int*) ((IntPtr) (void*) cache + 36))
  {
    if (nField < *(int*) ((IntPtr) (void*) cache + 36))
    {
      bwt(val, (StringWrapper*) (nField * 4 + *(int*) ((IntPtr) (void*) cache + 28 + 4)));
      return true;
    }
    AfxThrowInvalidArgException();
  }
  return false;
}


  /// <summary>
  /// Same as SetCachedField, but uses the buffer at offset 8, whose count is at 16 and data pointer
  /// at 12.
  /// </summary>
  internal static void SetCachedFieldAlt(
    CRowDataCache* cache,
    int nField,
    StringWrapper* val)
{
  if (nField >= 0 && nField < *(int*) ((IntPtr) (void*) cache + 16))
  {
    if (nField < *(int*) ((IntPtr) (void*) cache + 16))
      bwt((StringWrapper*) (nField * 4 + *(int*) ((IntPtr) (void*) cache + 8 + 4)), val);
    else
      AfxThrowInvalidArgException();
  }
}


  internal static bool TryGetCachedFieldAlt(
    CRowDataCache* cache,
    int nField,
    StringWrapper* val)
{
  if (nField >= 0 && nField < *(int*) ((IntPtr) (void*) cache + 16))
  {
    if (nField < *(int*) ((IntPtr) (void*) cache + 16))
    {
      bwt(val, (StringWrapper*) (nField * 4 + *(int*) ((IntPtr) (void*) cache + 8 + 4)));
      return true;
    }
    AfxThrowInvalidArgException();
  }
  return false;
}


  internal static bool IsCurrentRowIndex(
    CRowDataCache* cache,
    int nRowIndex)
{
  // A negative stored index matches nothing, even a nRowIndex of -1.
  return *(int*) (IntPtr) (void*) cache >= 0 && *(int*) (IntPtr) (void*) cache == nRowIndex;
}


  internal static void OnDrawEmpty(
    Microsoft.VisualC.MFC.CWinFormsView* view,
    CDC* dc)
{
}


  internal static void ResetWindowState(
    Microsoft.VisualC.MFC.ci* wnd)
{
  bzm((CWnd*) wnd);
}


  /// <summary>
  /// Allocates 380 bytes and runs the constructor on them. If allocation gives null, the method
  /// returns null.
  /// </summary>
  internal static CObject* CreateConRowsView()
{
  CConRowsView* objectMemory = (CConRowsView*) @new(380U);
  bool flag = false;
  try
  {
    if (objectMemory != (CConRowsView*) null)
    {
      CConRowsView* view = ConstructRowsView(objectMemory);
      flag = true;
      return (CObject*) view;
    }
    flag = true;
    return (CObject*) 0;
  }
  finally
  {
    // flag stays false only if the constructor throws, and then the memory is released during
    // unwinding, so a failed construction does not leak it.
    if (!flag)
      ___CxxCallUnwindDelDtor((delegate*<void*, void>) &CallDelete, (void*) objectMemory);
  }
}


  internal static CRuntimeClass* GetRuntimeClass()
{
  return cau();
}


  /// <summary>
  /// Follows the document pointer at offset 84 of the view, then the recordset pointer at offset 84
  /// of the document; with no document the result is null.
  /// </summary>
  internal static CConRecordset* GetRecordset(
    CConRowsView* view)
{
  CConRowsDoc* cconRowsDoc = *(CConRowsDoc**) ((IntPtr) (void*) view + 84);
  if (cconRowsDoc != (CConRowsDoc*) null)
    return *(CConRecordset**) ((IntPtr) (void*) cconRowsDoc + 84);
  return null;
}


  internal static bool AttachRecordset(
    CConRowsView* view,
    CConRecordset* pRecordset,
    CAsePath* pPath)
{
  // Without a document nothing is stored and false is returned.
  CConRowsDoc* pDoc = *(CConRowsDoc**) ((IntPtr) (void*) view + 84);
  if (pDoc == null)
    return false;
  // The recordset is set before the path is stored at offset 88 of the document and before bzn is
  // called on it.
  RowsDocSetRecordset(pDoc, pRecordset);
  *(CAsePath**) ((IntPtr) (void*) pDoc + 88) = pPath;
  bzn((CDocument*) pDoc, 0, 0, 0);
  return true;
}


  /// <summary>
  /// Refreshes the frame before calling bfj.
  /// </summary>
  internal static void OnUpdateFrameView(
    CConRowsView* view,
    CView* pSender,
    int lHint,
    CObject* pHint)
{
  RowsFrameRefresh((CConRowsFrame*) bww((CWnd*) view));
  bfj(view);
}


  internal static void OnInitialUpdateView(
    CConRowsView* view)
{
  // bdf always runs; bfz runs only when a document exists and its recordset pointer at offset 84
  // is non-zero.
  bdf(view);
  CConRowsDoc* cconRowsDoc = *(CConRowsDoc**) ((IntPtr) (void*) view + 84);
  if (cconRowsDoc == null || *(IntPtr*) ((IntPtr) cconRowsDoc + 84) == new IntPtr(0))
    return;
  bfz(view);
}


  internal static void OnHandledCommandRelay(
    CConRowsView* pNativeSender,
    object sender,
    HandledEventArgs e)
{
  // Events that are already handled are left alone, so the command is sent at most once per event.
  if (e.Handled)
    return;
  // Sends WM_COMMAND (273) with ID 26112 to the view's window handle. SendMessageW is synchronous,
  // so the command has been processed before Handled is set.
  SendMessageW(*(int*) ((IntPtr) (void*) pNativeSender + 32), 273U, 26112U, 0);
  e.Handled = true;
}


  /// <summary>
  /// Maps any negative index to -1 and keeps all others: -5 becomes -1, 7 stays 7.
  /// </summary>
  internal static int ClampRowIndex(
    CConRowsView* view,
    int rowIndex)
{
  if (rowIndex < 0)
    return -1;
  return rowIndex;
}


  internal static void InvalidateEditingRow(
    CConRowsView* view)
{
  // The stored editing row at offset 280 is reset to -1 before any check, so the marker is cleared
  // even when nothing is repainted.
  int num = *(int*) ((IntPtr) (void*) view + 280);
  *(int*) ((IntPtr) (void*) view + 280) = -1;
  if (num == -1)
    return;
  ConDataGrid.ConDataGridView gridView = RowsViewGetGridView(view);
  // Only a row inside the current RowCount is repainted; with 3 rows, a stored row of 4 is
  // dropped.
  if (gridView == null || num < 0 || num >= ((System.Windows.Forms.DataGridView) gridView).RowCount)
    return;
  ((System.Windows.Forms.DataGridView) gridView).InvalidateRow(num);
}


  /// <summary>
  /// Valid record indexes are 0 through the record count; the index equal to the count is the
  /// new-record slot. With 10 records, 10 gives true, 9 gives false, and 11 makes the method return
  /// false.
  /// </summary>
  internal static bool TryGetNewRecordFlag(
    CConRowsView* view,
    int recIndex,
    bool* bNew)
{
  // Without bff returning non-null the flag is not set and the call fails.
  if (bff(view) == null)
    return false;
  int num1 = RowsViewGetRecordCount(view);
  if (recIndex < 0 || recIndex > num1)
    return false;
  sbyte num2 = recIndex != num1 ? (sbyte) 0 : (sbyte) 1;
  *bNew = num2 != (sbyte) 0;
  return true;
}


  /// <summary>
  /// A non-negative value at offset 280 counts as editing even if the grid's current cell is not in
  /// edit mode.
  /// </summary>
  internal static bool IsCellInEditMode(
    CConRowsView* view)
{
  int num;
  if (*(int*) ((IntPtr) (void*) view + 280) < 0)
    num = 0;
  else
    num = 1;
  if (num != 0)
    return true;
  ConDataGrid.ConDataGridView gridView = RowsViewGetGridView(view);
  if (gridView == null)
    return false;
  System.Windows.Forms.DataGridViewCell currentCell = ((System.Windows.Forms.DataGridView) gridView).CurrentCell;
  if (currentCell == null)
    return false;
  return currentCell.IsInEditMode;
}


  /// <summary>
  /// Returns true when nothing is being edited or there is no grid. Otherwise it ends the edit and
  /// validates the row, and succeeds only if the marker at offset 280 is negative afterwards.
  /// </summary>
  internal static bool CommitPendingEdit(
    CConRowsView* view)
{
  if (!IsCellInEditMode(view))
    return true;
  ConDataGrid.ConDataGridView gridView = RowsViewGetGridView(view);
  if (gridView == null)
    return true;
  ((System.Windows.Forms.DataGridView) gridView).EndEdit();
  gridView.ValidateCurrentRow();
  int num;
  if (*(int*) ((IntPtr) (void*) view + 280) < 0)
    num = 0;
  else
    num = 1;
  return num == 0;
}


  /// <summary>
  /// Sets the byte at 274 to 1 only for the length of the can call, then clears it.
  /// </summary>
  internal static void RenderWithFlag(
    CConRowsView* view)
{
  *(sbyte*) ((IntPtr) (void*) view + 274) = (sbyte) 1;
  can((CView*) view);
  *(sbyte*) ((IntPtr) (void*) view + 274) = (sbyte) 0;
}


  /// <summary>
  /// Switches a mode held in the byte at 273. Turning it off clears the byte, calls blv(frame,
  /// false, true) and releases the non-zero value stored at offset 192 through bqq before zeroing
  /// it.
  /// </summary>
  internal static void TogglePrintPreview(
    CConRowsView* view)
{
  CConRowsFrame* frame = (CConRowsFrame*) bww((CWnd*) view);
  if ((int) *(sbyte*) ((IntPtr) (void*) view + 273) != 0)
  {
    CConRowsFrame* pFrameWnd = frame;
    *(sbyte*) ((IntPtr) (void*) view + 273) = (sbyte) 0;
    if (pFrameWnd != null)
      blv(pFrameWnd, false, true);
    uint num = (uint) *(int*) ((IntPtr) (void*) view + 192);
    if (num != 0U)
      bqq(num);
    *(int*) ((IntPtr) (void*) view + 192) = 0;
  }
  else
  {
    // Turning it on changes the frame and sets the flag before the state object exists, so a
    // failure below must undo both.
    if (frame != null)
      blv(frame, true, false);
    *(sbyte*) ((IntPtr) (void*) view + 273) = (sbyte) 1;
    CPrintPreviewState* memory = (CPrintPreviewState*) @new(24U);
    CPrintPreviewState* state;
    bool constructed = false;
    try
    {
      // If car throws, constructed stays false and the raw 24-byte allocation is deleted in the
      // finally block.
      state = memory != null ? car(memory) : null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        delete((void*) memory);
    }
    // A non-zero result from bha ends the method and keeps the state object. A zero result shows a
    // message, clears the flag, restores the frame and deletes the state.
    if (bha(view, 30723U, (CView*) view, bqm(), state) != 0)
      return;
    ConDlgMessageBox(0, 61705U, 0U, 0U);
    *(sbyte*) ((IntPtr) (void*) view + 273) = (sbyte) 0;
    if (frame != null)
      blv(frame, false, true);
    delete((void*) state);
  }
}


  /// <summary>
  /// cal runs first. The frame is restored only while the byte at 273 is zero, so the mode set by
  /// TogglePrintPreview keeps its frame state. Grid printing is torn down only if it was set up.
  /// </summary>
  internal static void OnEndPrintingView(
    CConRowsView* view,
    CDC* pDC,
    CPrintInfo* pInfo)
{
  cal((CView*) view, pDC, pInfo);
  CConRowsFrame* pFrameWnd = (CConRowsFrame*) bww((CWnd*) view);
  if (*(sbyte*) ((IntPtr) (void*) view + 273) == (sbyte) 0 && pFrameWnd != null)
    blv(pFrameWnd, false, true);
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  if (conDataGridView == null || !conDataGridView.IsPrintInit)
    return;
  conDataGridView.TermPrint();
}


  internal static void OnPrintPage(
    CConRowsView* view,
    CDC* pDC,
    CPrintInfo* pInfo)
{
  ConDataGrid.ConDataGridView conDataGridView = (ConDataGrid.ConDataGridView) null;
  ConDataGrid.ConDataGridControl fieldGet_ConGrid = RowsViewGetGridControl(view);
  if (fieldGet_ConGrid != null)
    conDataGridView = fieldGet_ConGrid.GetGridViewControl();
  // Without a grid, the word at offset 16 of pInfo is set to 0 and nothing is drawn.
  if (conDataGridView == null)
  {
    *(int*) ((IntPtr) (void*) pInfo + 16) = 0;
  }
  else
  {
    if (conDataGridView.IsPrintInit)
    {
      int numPages = conDataGridView.NumPages;
      bool flag = true;
      // The page number at offset 20 and NumPages are compared as unsigned, so page 0 or a
      // negative page never counts as too high. After drawing, offset 16 is set to 1 only when the
      // page is in range and drawing succeeded; with 3 pages, page 4 gives 0.
      if ((uint) *(int*) ((IntPtr) (void*) pInfo + 20) <= (uint) numPages)
      {
        IntPtr num = IntPtr.Zero;
        // With no DC, the zero handle is used; otherwise the handle comes from offset 4 of the
        // CDC.
        if (pDC != null)
          num = *(IntPtr*) ((IntPtr) (void*) pDC + 4);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHdc(num);
        graphics.PageUnit = System.Drawing.GraphicsUnit.Pixel;
        // The four ints at offsets 36 to 48 are left, top, right and bottom; 100, 50, 700, 900
        // gives a rectangle 600 wide and 850 high.
        System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(*(int*) ((IntPtr) pInfo + 36), *(int*) ((IntPtr) pInfo + 40), *(int*) ((IntPtr) pInfo + 44) - *(int*) ((IntPtr) pInfo + 36), *(int*) ((IntPtr) pInfo + 48) - *(int*) ((IntPtr) pInfo + 40));
        if (graphics != null)
        {
          try
          {
            // The last argument is true when the word at offset 8 of pInfo equals 1.
            flag = conDataGridView.DrawPage(graphics, rectangle, *(int*) ((IntPtr) (void*) pInfo + 20), *(int*) ((IntPtr) (void*) pInfo + 8) == 1);
          }
          catch (Exception)
          {
            // Any exception from DrawPage counts as a failed page instead of escaping the print
            // loop.
            flag = false;
          }
        }
        else
          flag = false;
      }
      *(int*) ((IntPtr) (void*) pInfo + 16) = (uint) *(int*) ((IntPtr) (void*) pInfo + 20) > (uint) numPages || !flag ? 0 : 1;
    }
    else
      *(int*) ((IntPtr) (void*) pInfo + 16) = 0;
  }
}


  internal static void OnPrepareDC(
    CConRowsView* view,
    CDC* pDC)
{
}


  internal static void OnEventHandledRequest(
    CConRowsView* pNativeSender,
    object sender,
    HandledEventArgs e)
{
  // The event is marked handled only when bhc returns true; otherwise it stays open for other
  // handlers.
  if (e.Handled || !bhc(pNativeSender))
    return;
  e.Handled = true;
}


  internal static void OnUserSortingOnColumn(
    CConRowsView* pNativeSender,
    object sender,
    ConDataGrid.UserSortingOnColumnEventArgs e)
{
  if (((HandledEventArgs) e).Handled)
    return;
  ConDataGrid.ConDataGridView gridView = RowsViewGetGridView(pNativeSender);
  // Sorting requests with no column, a column out of range or SortOrder.None are ignored and left
  // unhandled.
  if (gridView == null || e.IndexOfColumnSorted < 0 || e.IndexOfColumnSorted >= ((System.Windows.Forms.DataGridView) gridView).ColumnCount || e.SortOrder == System.Windows.Forms.SortOrder.None)
    return;
  int indexOfColumnSorted = e.IndexOfColumnSorted;
  // Any order other than Ascending maps to DESCENDING.
  CSortInfo.SORTORDER sortorder = e.SortOrder != System.Windows.Forms.SortOrder.Ascending ? CSortInfo.SORTORDER.DESCENDING : CSortInfo.SORTORDER.ASCENDING;
  // Posts WM_USER + 1 (1025) with the order as wParam and the column as lParam. PostMessageW only
  // queues it, so the sort runs after this event returns.
  PostMessageW(*(int*) ((IntPtr) (void*) pNativeSender + 32), 1025U, (uint) sortorder, indexOfColumnSorted);
  ((HandledEventArgs) e).Handled = true;
}


  /// <summary>
  /// Frees the GC handle whose value is stored in the holder and zeroes that value; FreeGCHandleAlt
  /// below does the same for its holder type.
  /// </summary>
  [DebuggerStepThrough]
  internal static void FreeGCHandle(
    HandleHolder* holder)
{
  GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) holder);
  gcHandle.Free();
  *(int*) holder = 0;
}


  internal static CConRowsView.delegate_proxy_type GetOrCreateDelegateProxy(
    msclr.delegate_map.@internal.cl* holder,
    CConRowsView* pNativeTarget)
{
  // Expects the handle at offset 4 to be allocated already, since GCHandle.Target throws on an
  // unallocated handle.
  GCHandle gcHandle1 = (GCHandle) new IntPtr(*(int*) ((IntPtr) (void*) holder + 4));
  // The proxy is created only once. Later calls return the first proxy even when they pass a
  // different pNativeTarget.
  if (gcHandle1.Target == null)
  {
    CConRowsView.delegate_proxy_type proxyType = new CConRowsView.delegate_proxy_type(pNativeTarget);
    GCHandle gcHandle2 = (GCHandle) new IntPtr(*(int*) ((IntPtr) (void*) holder + 4));
    gcHandle2.Target = (object) proxyType;
  }
  return (CConRowsView.delegate_proxy_type) ((GCHandle) new IntPtr(*(int*) ((IntPtr) (void*) holder + 4))).Target;
}


  internal static void FreeStringBuffer(
    WideStringBuffer* stringBuffer)
{
  char* buffer = *(char**) stringBuffer;
  // When the pointer at offset 0 still points to the inline storage at offset 4, there is no heap
  // block to free.
  if (buffer == (char*) ((IntPtr) (void*) stringBuffer + 4))
    return;
  free((void*) buffer);
}


  [DebuggerStepThrough]
  internal static void FreeGCHandleAlt(
    GCHandleHolder* holder)
{
  GCHandle gcHandle = (GCHandle) new IntPtr(*(int*) holder);
  gcHandle.Free();
  *(int*) holder = 0;
}


  internal static void ConvertMultiByteString(
    WideStringBuffer* buffer,
    sbyte* psz,
    uint nCodePage)
{
  // A null source leaves a null pointer in the buffer and does no conversion.
  if (psz == null)
  {
    *(int*) buffer = 0;
  }
  else
  {
    // The length includes the terminator, so "abc" gives 4 and the output string is terminated
    // too.
    int num = lstrlenA(psz) + 1;
    // bic sizes the output for num characters, with 128 characters of inline storage at offset 4
    // available.
    bic((char**) buffer, num, (char*) ((IntPtr) (void*) buffer + 4), 128);
    if (0 != MultiByteToWideChar(nCodePage, 0U, psz, num, *(int*) buffer, num))
      return;
    // Only ERROR_INSUFFICIENT_BUFFER (122) leads to a retry. The required size is queried with a
    // zero-length output, the buffer is resized and the conversion runs again.
    if (GetLastError() == 122U)
    {
      int nSizeInWChars = MultiByteToWideChar(nCodePage, 0U, psz, num, 0, 0);
      bic((char**) buffer, nSizeInWChars, (char*) ((IntPtr) (void*) buffer + 4), 128);
      if (0 != MultiByteToWideChar(nCodePage, 0U, psz, num, *(int*) buffer, nSizeInWChars))
        return;
    }
    // Any other failure, or a failed retry, is thrown as an HRESULT built from the last Win32
    // error.
    ThrowLastWin32Error();
  }
}
}
