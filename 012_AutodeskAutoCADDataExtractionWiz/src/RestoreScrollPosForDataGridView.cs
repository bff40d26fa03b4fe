/*
 * Remembers a DataGridView's first displayed scrolling row and column when constructed and writes
 * them back in Dispose, so wrapping a grid rebuild in a using block returns the view to the same
 * place.
 */
using System;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
  public class RestoreScrollPosForDataGridView : IDisposable
  {
    int nRow;
    int nCol;
    DataGridView _dgv;

    public RestoreScrollPosForDataGridView(DataGridView dgv)
    {
      if (dgv == null)
      {
        throw new System.ArgumentException();
      }
        
      _dgv = dgv;
      nRow = _dgv.FirstDisplayedScrollingRowIndex;
      nCol = _dgv.FirstDisplayedScrollingColumnIndex;
    }

    public void Dispose()
    {
      if (_dgv == null)
      {
        return;
      }
      int n1 = _dgv.FirstDisplayedScrollingRowIndex;
      int n2 = _dgv.FirstDisplayedScrollingColumnIndex;
      // If the saved indices no longer fit the grid, the catch reapplies the position read just
      // before, but only when both are non-negative.
      try
      {
        _dgv.FirstDisplayedScrollingRowIndex = nRow;
        _dgv.FirstDisplayedScrollingColumnIndex = nCol;
      }
      catch
      {
        if (n2 >= 0 && n1 >= 0)
        {
          _dgv.FirstDisplayedScrollingRowIndex = n1;
          _dgv.FirstDisplayedScrollingColumnIndex = n2;
        }
      }
    }
  }
}
