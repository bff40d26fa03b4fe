/*
 * Connects native MFC dialog and view objects to managed code. The progress-dialog helpers read
 * and write fields at fixed byte offsets inside a CProgressDlg and send window messages to the
 * control handle stored there. Most view helpers repeat one lookup: read the control-site pointer
 * at offset 172 of a CConRowsView, fetch its WinForms control, cast it to ConDataGridControl and
 * ask it for its ConDataGridView. When any link in that chain is missing, they return a fixed
 * fallback such as -1, 0 or false and leave the grid alone. The remaining methods keep module
 * start-up and unload state in shared static fields, and store a stage message in a GCHandle slot
 * so a load failure can report which step it reached.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using ConDataGrid;
using Microsoft.VisualC;
using Microsoft.VisualC.MFC;

namespace ATL
{
	/// <summary>
	/// A 4-byte value type with native layout and no managed fields. Copying and releasing its
	/// contents is left entirely to the two static helpers below, which pass the raw pointers
	/// straight through.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[DebugInfoInPDB]
	[NativeCppClass]
	[MiscellaneousBits(64)]
	internal struct StringWrapper
	{
		/// <summary>
		/// Both pointers go to the native helper unchanged, and no null check is made here, so
		/// callers must pass valid wrapper addresses.
		/// </summary>
		[SpecialName]
		public unsafe static void Assign(StringWrapper* target, StringWrapper* source)
		{
			Module1.bsz(target, source);
		}

		/// <summary>
		/// Hands target to the native release helper; like Assign, it does not check the pointer.
		/// </summary>
		[SpecialName]
		public unsafe static void Release(StringWrapper* target)
		{
			Module1.bta(target);
		}
	}
}

namespace Microsoft.VisualC.MFC
{
	/// <summary>
	/// Adapts a raw native window handle to IWin32Window, so the handle can be passed to WinForms
	/// APIs that accept an owner window.
	/// </summary>
	public class CWin32Window : IWin32Window
	{
		/// <summary>
		/// Stored exactly as given; the class never validates, owns or destroys the window.
		/// </summary>
		private unsafe HWND__* m_hWnd;

		/// <summary>
		/// Returns the stored pointer reinterpreted as a native integer, so a null handle yields
		/// zero.
		/// </summary>
		public virtual unsafe nint Handle => (IntPtr)(void*)m_hWnd;

		public unsafe CWin32Window(HWND__* hWnd)
		{
			m_hWnd = hWnd;
		}
	}
}

internal partial class Module1
{
	/// <summary>
	/// Ignores dlg and returns the map supplied by the helper, so every progress dialog gets the
	/// same message map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetProgressMessageMap(CProgressDlg* dlg)
	{
		return boq();
	}

	/// <summary>
	/// The base dialog's data exchange runs first, and only then is control ID 44027 bound to the
	/// member object that starts at offset 200 inside the dialog.
	/// </summary>
	internal unsafe static void DoProgressDataExchange(CProgressDlg* dlg, CDataExchange* pDX)
	{
		cfh((CAcUiDialog*)dlg, pDX);
		DDX_Control(pDX, 44027, (CWnd*)((byte*)dlg + 200));
	}

	/// <summary>
	/// Runs the base initialisation first and keeps its result, then sends three messages to the
	/// window handle stored at offset 232. The base result is returned unchanged.
	/// </summary>
	internal unsafe static int InitializeProgressBar(CProgressDlg* dlg)
	{
		int result = cfw((CAdUiBaseDialog*)dlg);
		// The handle at offset 232 is read again for each send, so all three messages go to
		// whatever handle is stored there after the base call returns.
		SendMessageW((HWND__*)(*(int*)((byte*)dlg + 232)), 1025u, 0u, 6553600);
		SendMessageW((HWND__*)(*(int*)((byte*)dlg + 232)), 1026u, 0u, 0);
		SendMessageW((HWND__*)(*(int*)((byte*)dlg + 232)), 1028u, 1u, 0);
		return result;
	}

	/// <summary>
	/// Sets the one-byte flag at offset 292 to 1; GetAbortFlag reads the same byte back.
	/// </summary>
	internal unsafe static void SetAbortFlag(CProgressDlg* dlg)
	{
		*(sbyte*)((byte*)dlg + 292) = 1;
	}

	/// <summary>
	/// Updates the control only while the dialog's own window, read from offset 32, still exists. A
	/// null dlg maps to handle 0, which fails the IsWindow test, so the send below is skipped.
	/// nPercentDone is forwarded as wparam without any range check.
	/// </summary>
	internal unsafe static void SetProgressPercent(CProgressDlg* dlg, int nPercentDone)
	{
		if (IsWindow((HWND__*)((dlg != null) ? (*(int*)((byte*)dlg + 32)) : 0)) != 0)
		{
			SendMessageW((HWND__*)(*(int*)((byte*)dlg + 232)), 1026u, (uint)nPercentDone, 0);
		}
	}

	/// <summary>
	/// Calls the native helper on the dialog first, then copies the byte at offset 292 into
	/// *bAbort, widened to int. After SetAbortFlag the caller sees 1.
	/// </summary>
	internal unsafe static void GetAbortFlag(CProgressDlg* dlg, int* bAbort)
	{
		boz(dlg);
		*bAbort = *(byte*)((byte*)dlg + 292);
	}

	/// <summary>
	/// Both outputs are preset to -1, so a false result always leaves -1/-1, whether the grid chain
	/// is missing or no cell is current. Example: a current cell at row 3, column 2 yields *nRow =
	/// 3, *nCol = 2 and true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TryGetCurrentCell(CConRowsView* view, int* nRow, int* nCol)
	{
		*nRow = -1;
		*nCol = -1;
		// Reads the control-site pointer stored at offset 172 of the native view. A zero value
		// means no hosted control, and the lookup ends with a null grid.
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		// A null control passes through the cast as null, but any hosted control of another type
		// makes this cast throw InvalidCastException.
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if (conDataGridView == null)
		{
			return false;
		}
		DataGridViewCell currentCell = conDataGridView.CurrentCell;
		if (currentCell == null)
		{
			return false;
		}
		*nRow = currentCell.RowIndex;
		*nCol = currentCell.ColumnIndex;
		return true;
	}

	/// <summary>
	/// Returns false without touching the grid when either index is outside the current row or
	/// column count; for example, nRow 5 with RowCount 5 is rejected. Otherwise it reports whatever
	/// the grid's setter returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TrySetCurrentCell(CConRowsView* view, int nRow, int nCol)
	{
		bool flag = false;
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if (conDataGridView == null)
		{
			return false;
		}
		if (nRow >= 0 && nRow < conDataGridView.RowCount && nCol >= 0 && nCol < conDataGridView.ColumnCount)
		{
			// The grid call takes the column first and the row second, the reverse of this
			// method's own parameter order.
			flag = conDataGridView.SetCurrentCellAndKeepSelection(nCol, nRow, true);
		}
		return flag;
	}

	/// <summary>
	/// Returns -1 when no grid is hosted; otherwise returns the grid's FirstVisibleColumn as is.
	/// </summary>
	internal unsafe static int GetFirstVisibleColumn(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		return conDataGridView.FirstVisibleColumn;
	}

	/// <summary>
	/// Uses the same lookup as TryGetCurrentCell but yields only the column. -1 covers both "no
	/// grid" and "no current cell", so callers cannot tell the two apart.
	/// </summary>
	internal unsafe static int GetCurrentColumnIndex(CConRowsView* view)
	{
		int result = -1;
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		DataGridViewCell currentCell = conDataGridView.CurrentCell;
		if (currentCell != null)
		{
			result = currentCell.ColumnIndex;
		}
		return result;
	}

	/// <summary>
	/// Row counterpart of GetCurrentColumnIndex, with the same -1 for both a missing grid and a
	/// missing current cell.
	/// </summary>
	internal unsafe static int GetCurrentRowIndex(CConRowsView* view)
	{
		int result = -1;
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		DataGridViewCell currentCell = conDataGridView.CurrentCell;
		if (currentCell != null)
		{
			result = currentCell.RowIndex;
		}
		return result;
	}

	/// <summary>
	/// Places the current cell at the given row in the grid's first visible column, whatever column
	/// was current before. Out-of-range rows are rejected inside TrySetCurrentCell, and its result
	/// is discarded.
	/// </summary>
	internal unsafe static void SetCurrentRowKeepColumn(CConRowsView* view, int row)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null)
		{
			int firstVisibleColumn = conDataGridView.FirstVisibleColumn;
			TrySetCurrentCell(view, row, firstVisibleColumn);
		}
	}

	/// <summary>
	/// Scrolls so that row becomes the first displayed row. Indices outside 0..RowCount-1 are
	/// ignored rather than passed to the grid.
	/// </summary>
	internal unsafe static void ScrollToDisplayedRow(CConRowsView* view, int row)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null && row < conDataGridView.RowCount && row >= 0)
		{
			conDataGridView.FirstDisplayedScrollingRowIndex = row;
		}
	}

	/// <summary>
	/// GetRowCount returns 0 when no grid exists, so this yields -1 both for a missing grid and for
	/// an empty one.
	/// </summary>
	internal unsafe static int GetLastRowIndex(CConRowsView* view)
	{
		return GetRowCount(view) - 1;
	}

	/// <summary>
	/// Returns the grid's new-row index only while users may add rows. With adding disabled, or
	/// with no grid, the result is -1.
	/// </summary>
	internal unsafe static int GetNewRowIndex(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		if (conDataGridView.AllowUserToAddRows)
		{
			return conDataGridView.NewRowIndex;
		}
		return -1;
	}

	/// <summary>
	/// Returns DataGridView.RowCount, which includes the new-row placeholder when
	/// AllowUserToAddRows is on, or 0 when no grid is hosted.
	/// </summary>
	internal unsafe static int GetRowCount(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return 0;
		}
		return conDataGridView.RowCount;
	}

	/// <summary>
	/// True only for 0 &lt;= row &lt; RowCount; for example, with RowCount 4, rows 0 through 3 pass
	/// and 4 fails.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsValidRow(CConRowsView* view, int row)
	{
		int result = 0;
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return false;
		}
		if (row >= 0 && row < conDataGridView.RowCount)
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Returns 0 rather than -1 when no grid is hosted, matching GetRowCount.
	/// </summary>
	internal unsafe static int GetColumnCount(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return 0;
		}
		return conDataGridView.ColumnCount;
	}

	/// <summary>
	/// Performs no mapping: returns col unchanged when a grid exists and -1 when it does not,
	/// without checking the range of col.
	/// </summary>
	internal unsafe static int ToColumnIndex(CConRowsView* view, int col)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		return col;
	}

	/// <summary>
	/// True only for 0 &lt;= col &lt; ColumnCount, and false when no grid is hosted.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsValidColumn(CConRowsView* view, int col)
	{
		int result = 0;
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return false;
		}
		if (col >= 0 && col < conDataGridView.ColumnCount)
		{
			result = 1;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Does nothing when no grid is hosted.
	/// </summary>
	internal unsafe static void ClearRowSelection(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null)
		{
			conDataGridView.ClearSelection();
		}
	}

	/// <summary>
	/// Advances nRow by one unless it is already the last row, then selects that single row and
	/// makes it current. Example: with 10 rows, nRow 4 selects row 5, while nRow 9 stays at 9.
	/// </summary>
	internal unsafe static void SelectNextRow(CConRowsView* view, int nRow)
	{
		if (nRow < GetRowCount(view) - 1)
		{
			nRow++;
		}
		SelectRowRange(view, nRow, nRow, true);
		SetCurrentRowKeepColumn(view, nRow);
	}

	/// <summary>
	/// Both ends must lie inside 0..RowCount-1, otherwise nothing happens. bSelect is passed on, so
	/// the same call can select or deselect the range.
	/// </summary>
	internal unsafe static void SelectRowRange(CConRowsView* view, int start, int finish, [MarshalAs(UnmanagedType.U1)] bool bSelect)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control control;
		if (firstControl != null)
		{
			control = ControlSiteGetControl(firstControl);
		}
		else
		{
			control = null;
		}

		var gridControl = (ConDataGridControl)(object)control;
		ConDataGridView gridView;
		if (gridControl != null)
		{
			gridView = gridControl.GetGridViewControl();
		}
		else
		{
			gridView = null;
		}

		if (gridView != null && start >= 0 && start < gridView.RowCount && finish >= 0 && finish < gridView.RowCount)
		{
			gridView.SelectRange(start, finish, bSelect);
		}
	}

	/// <summary>
	/// Switches the grid to row-header selection before calling SelectAll. The mode stays changed
	/// after this method returns.
	/// </summary>
	internal unsafe static void SelectAllRows(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null)
		{
			conDataGridView.SetSelectionMode(DataGridViewSelectionMode.RowHeaderSelect);
			conDataGridView.SelectAll();
		}
	}

	/// <summary>
	/// Unit column numbers are 1-based: unit column 1 maps to display position 0, and nUCol 3 looks
	/// up display position 2.
	/// </summary>
	internal unsafe static int GetColumnFromUnitIndex(CConRowsView* view, int nUCol)
	{
		return GetColumnFromDisplayIndex(view, nUCol - 1);
	}

	/// <summary>
	/// Converts a zero-based display position to a column index through the grid's FromDispIndex.
	/// Positions outside 0..ColumnCount-1, or a missing grid, give -1.
	/// </summary>
	internal unsafe static int GetColumnFromDisplayIndex(CConRowsView* view, int nDispCol)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		if (nDispCol >= 0 && nDispCol < conDataGridView.ColumnCount)
		{
			return conDataGridView.FromDispIndex(nDispCol);
		}
		return -1;
	}

	/// <summary>
	/// Returns the column's DisplayIndex plus one, the same 1-based numbering
	/// GetColumnFromUnitIndex accepts, so a column shown first yields 1. Out-of-range columns and a
	/// missing grid give -1.
	/// </summary>
	internal unsafe static int GetColumnDisplayOrder(CConRowsView* view, int nCol)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		if (nCol >= 0 && nCol < conDataGridView.ColumnCount)
		{
			return 1 + conDataGridView.Columns[nCol].DisplayIndex;
		}
		return -1;
	}

	/// <summary>
	/// Unit row n is simply row n - 1 when that lies within 0..RowCount-1, so unit 1 gives row 0.
	/// Unit 0, or values above RowCount, give -1.
	/// </summary>
	internal unsafe static int GetRowFromUnitIndex(CConRowsView* view, int nURow)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		int num = nURow - 1;
		if (num >= 0 && num < conDataGridView.RowCount)
		{
			return num;
		}
		return -1;
	}

	/// <summary>
	/// Adds one to a valid row, so row 0 gives unit 1. Rows out of range, or a missing grid, give
	/// -1.
	/// </summary>
	internal unsafe static int GetUnitRowIndex(CConRowsView* view, int nRow)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return -1;
		}
		if (nRow >= 0 && nRow < conDataGridView.RowCount)
		{
			return 1 + nRow;
		}
		return -1;
	}

	/// <summary>
	/// Returns the grid's MarkedRowsCount, or 0 when no grid is hosted.
	/// </summary>
	internal unsafe static int GetMarkedRowCount(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView == null)
		{
			return 0;
		}
		return conDataGridView.MarkedRowsCount;
	}

	/// <summary>
	/// The low byte of nRGB becomes red, the next byte green and the third blue, and the selection
	/// colour uses the bitwise inverse. Example: nRGB 0x0000FF gives back colour (255,0,0) and
	/// selection colour (0,255,255). An existing style is changed and redrawn only when its back
	/// colour differs.
	/// </summary>
	internal unsafe static void SetMarkedRowColor(CConRowsView* view, int nRGB)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null)
		{
			DataGridViewCellStyle markedRowStyle = conDataGridView.MarkedRowStyle;
			Color color = Color.FromArgb((byte)nRGB, (byte)(nRGB >> 8), (byte)(nRGB >> 16));
			int num = ~nRGB;
			Color color2 = Color.FromArgb((byte)num, (byte)(num >> 8), (byte)(num >> 16));
			if (markedRowStyle == null)
			{
				DataGridViewCellStyle obj = new DataGridViewCellStyle();
				obj.BackColor = color;
				obj.SelectionBackColor = color2;
				conDataGridView.MarkedRowStyle = obj;
			}
			else if (markedRowStyle.BackColor != color)
			{
				markedRowStyle.BackColor = color;
				markedRowStyle.SelectionBackColor = color2;
				conDataGridView.RedrawAllMarkedRows();
			}
		}
	}

	/// <summary>
	/// Passes row to the grid without any range check here.
	/// </summary>
	internal unsafe static void MarkRow(CConRowsView* view, int row)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null)
		{
			conDataGridView.AddMarkedRow(row);
		}
	}

	/// <summary>
	/// Clears the grid's marked rows; does nothing when no grid is hosted.
	/// </summary>
	internal unsafe static void UnmarkAllRows(CConRowsView* view)
	{
		CWinFormsControlSite* firstControl = (CWinFormsControlSite*)(*(int*)((byte*)view + 172));
		Control item = null;
		if (firstControl != null)
		{
			item = ControlSiteGetControl(firstControl);
		}
		ConDataGridControl conDataGridControl = (ConDataGridControl)(object)item;
		ConDataGridView conDataGridView;
		if (conDataGridControl == null)
		{
			conDataGridView = null;
		}
		else
		{
			conDataGridView = conDataGridControl.GetGridViewControl();
		}
		if ((object)conDataGridView != null)
		{
			conDataGridView.ClearMarkedRows();
		}
	}

	/// <summary>
	/// Gets the source character count, asks the string for a buffer two characters larger, copies
	/// with that same limit, then sets the length back to the plain count. Example: a 5-character
	/// source gets a 7-character buffer and ends with length 5.
	/// </summary>
	internal unsafe static void CopyCAsiUcStrToCString(CAsiUcStr* asistr, ATL.StringWrapper* str)
	{
		int cchCount = cga(asistr);
		char* buffer = cfz((ATL.AtlStringData*)str, cchCount + 2);
		cdm(asistr, buffer, cchCount + 2);
		bws((ATL.AtlStringData*)str, cchCount);
	}

	/// <summary>
	/// Ignores view and returns the helper's map, shared by every preview view.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetPreviewMessageMap(CConPreviewView* view)
	{
		return bqj();
	}

	internal unsafe static CRuntimeClass* GetRuntimeClass2()
	{
		return cgc();
	}

	/// <summary>
	/// Copies the value at offset 196 of the view into offset 12 of the current module state, but
	/// only when it is nonzero. A view holding zero leaves the module state as it was.
	/// </summary>
	internal unsafe static void RestoreModuleInstance(CConRowsView* view)
	{
		uint num = (uint)(*(int*)((byte*)view + 196));
		if (num != 0)
		{
			*(int*)((byte*)AfxGetModuleState() + 12) = (int)num;
		}
	}

	/// <summary>
	/// True when the first reason equals uint.MaxValue, or when the second reason differs from
	/// uint.MaxValue. Otherwise true only for first-reason values other than 0 and 1; for example,
	/// reason 1 with the second at MaxValue gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeRuntimeActive()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	/// <summary>
	/// Keeps a constant alive and returns 0; the cookie is never read.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when the first helper reports true while aqy is false, or when the second helper
	/// reports true while ara is false and native startup is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeExitPending()
	{
		return (brh() && !aqy) || (bri() && !ara && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	/// <summary>
	/// Clears ProgressLimit; while it is zero, OnDomainUnload does nothing.
	/// </summary>
	internal static void ResetUnloadState()
	{
		ProgressLimit = 0;
	}

	/// <summary>
	/// Resets ProgressCount to 0, so the next OnDomainUnload call can claim it again.
	/// </summary>
	internal static void ResetExitGuard()
	{
		ProgressCount = 0;
	}

	/// <summary>
	/// Clears IsBusy and touches no other state.
	/// </summary>
	internal static void ClearLoadedFlag()
	{
		IsBusy = false;
	}

	/// <summary>
	/// This and the three methods below each reset one shared progress state field to its default
	/// value.
	/// </summary>
	internal static void ResetTaskProgressState()
	{
		PreviousState = default(b.Progress.State);
	}

	internal static void ResetDialogProgressState()
	{
		PendingState = default(b.Progress.State);
	}

	internal static void ResetSecondaryProgressState()
	{
		DefaultState = default(b.Progress.State);
	}

	internal static void ResetPrimaryProgressState()
	{
		CurrentProgressState = default(b.Progress.State);
	}

	/// <summary>
	/// Stores the stage message in the handle slot before the native call, so the text remains
	/// there for a later GetHandleMessage.
	/// </summary>
	internal unsafe static void ReportDefaultDomainFailure(b.LanguageSupport* support)
	{
		SetHandleMessage((GCHandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		brk();
	}

	/// <summary>
	/// Records the stage message first, then registers OnDomainUnload through the helper as an
	/// EventHandler.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandlers(b.LanguageSupport* support)
	{
		SetHandleMessage((GCHandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
		cgx(new EventHandler(OnDomainUnload));
	}

	internal static void CallAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears aqy. If are is set, it also runs the C runtime's _cexit,
	/// marks native startup uninitialized and clears are. ara is cleared in every case, the cookie
	/// is unused, and 0 is returned.
	/// </summary>
	internal unsafe static int RunExitCleanup(void* cookie)
	{
		_exit_callback();
		aqy = false;
		if (are)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			are = false;
		}
		ara = false;
		return 0;
	}

	/// <summary>
	/// Acts only when ProgressLimit is nonzero. The Interlocked.Exchange lets only the first caller
	/// through by swapping ProgressCount from 0 to 1, so later calls see 1 and return.
	/// </summary>
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		if (ProgressLimit != 0 && Interlocked.Exchange(ref ProgressCount, 1) == 0)
		{
			// The caller whose decrement brings arb to zero also runs the extra helper after the
			// app exit callback.
			bool no_more_appdomains = Interlocked.Decrement(ref arb) == 0;
			_app_exit_callback();
			if (no_more_appdomains)
			{
				bsb();
			}
		}
	}

	/// <summary>
	/// Runs the same decrement-and-exit sequence as OnDomainUnload but without the once-only guard.
	/// Any exception it raises is passed to the helper together with innerException instead of
	/// propagating.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void HandleDomainUnloadError(b.LanguageSupport* support, Exception innerException)
	{
		try
		{
			bool no_more_appdomains = Interlocked.Decrement(ref arb) == 0;
			CallAppExitCallback();
			if (no_more_appdomains)
			{
				bsb();
			}
		}
		catch (Exception ex)
		{
			cgw(innerException, ex);
		}
		catch
		{
			cgw(innerException, null);
		}
	}

	/// <summary>
	/// Sets the stage message, increments arb inside an empty try's finally block, then runs the
	/// native initialisation. On failure it undoes the count only if the increment happened, then
	/// reports the stored message with the exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void InitializeNativeModule(b.LanguageSupport* support)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((GCHandleSlot*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// Running the increment and the flag update inside a constrained finally keeps
				// them together, so flag reflects whether arb was really incremented.
				Interlocked.Increment(ref arb);
				flag = true;
			}
			bry(support);
		}
		catch (Exception innerException)
		{
			// Because flag is set only after the increment, the decrement in
			// HandleDomainUnloadError always matches an increment that actually happened.
			if (flag)
			{
				HandleDomainUnloadError(support, innerException);
			}
			cgu(GetHandleMessage((GCHandleSlot*)support), innerException);
		}
		catch
		{
			if (flag)
			{
				HandleDomainUnloadError(support, null);
			}
			cgu(GetHandleMessage((GCHandleSlot*)support), (Exception)null);
		}
	}

	/// <summary>
	/// Allocates a GCHandle into the slot at the start of support and returns the same pointer.
	/// </summary>
	internal unsafe static b.LanguageSupport* AllocateHandleHolder(b.LanguageSupport* support)
	{
		AllocHandle((GCHandleSlot*)support);
		return support;
	}

	internal unsafe static void FreeHandleHolder(b.LanguageSupport* support)
	{
		FreeHandle((GCHandleSlot*)support);
	}

	/// <summary>
	/// Allocates a normal handle with no target and writes its 32-bit value into the slot;
	/// SetHandleMessage fills in the target later.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GCHandleSlot* AllocHandle(GCHandleSlot* slot)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)slot = (int)intPtr.ToPointer();
		return slot;
	}

	/// <summary>
	/// Frees the handle and then zeroes the slot, so the old handle value is not left behind.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(GCHandleSlot* slot)
	{
		IntPtr intPtr = new IntPtr(*(int*)slot);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Free();
		*(int*)slot = 0;
	}

	/// <summary>
	/// Replaces the target of the existing handle, so the slot must already hold a handle from
	/// AllocHandle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static GCHandleSlot* SetHandleMessage(GCHandleSlot* slot, string msg)
	{
		IntPtr intPtr = new IntPtr(*(int*)slot);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = msg;
		return slot;
	}

	/// <summary>
	/// Reads back the string last stored by SetHandleMessage; the cast expects the target to be a
	/// string or null.
	/// </summary>
	internal unsafe static string GetHandleMessage(GCHandleSlot* slot)
	{
		IntPtr intPtr = new IntPtr(*(int*)slot);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Registers bsp in the app-domain exit list through the helper.
	/// </summary>
	internal unsafe static void RegisterAppDomainExit()
	{
		_atexit_m_appdomain((delegate*<void>)(&bsp));
	}

	/// <summary>
	/// Calls the setup helper only when the check reports false, then checks again. A true result
	/// means the table is available after this call.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAtExitTable()
	{
		if (!bsn())
		{
			bsm();
		}
		return bsn();
	}

	/// <summary>
	/// Allocates 128 bytes, room for 32 function-pointer entries of 4 bytes each, and points both
	/// cursors at its start, which marks the list as empty. Returns 1 on success and 0 when
	/// EnsureAtExitTable fails.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (EnsureAtExitTable() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			arm = (delegate*<void>*)intPtr.ToPointer();
			arl = arm;
			ark = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Makes the same allocation as _initatexit_m for the app-domain list, but returns 1 even when
	/// EnsureAtExitTable fails and nothing is allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureAtExitTable() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)intPtr.ToPointer();
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Reads a handle value from the first four bytes of list. A nonzero value is returned as a
	/// boxed GCHandle, and zero yields null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetManagedObject(ExitList* list)
	{
		uint num = (uint)(*(int*)list);
		if (num != 0)
		{
			IntPtr value = new IntPtr(num);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// Returns the handle of the module that defines b.ThisModule, which ResolveFunctionPointer
	/// uses to resolve tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(b.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token, resolves it to a method in this module and
	/// returns that method's native entry point.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
