/*
 * Tests two values for equality: null and DBNull.Value each match only themselves, strings compare
 * case-sensitively, and other values compare through IComparable.
 */
namespace Autodesk.AutoCAD.LayerManager
{
  using System;

  internal sealed class TriState
  {
    public static bool Equals(object a, object b)
    {
      if (a == null && b == null)
        return true;
      if (a == null || b == null)
        return false;
      if (a == DBNull.Value && b == DBNull.Value)
        return true;
      if (a == DBNull.Value || b == DBNull.Value)
        return false;

      string sa = a as string;
      string sb = b as string;
      // A string paired with a non-string is never equal, since the final check needs both to be
      // strings.
      if (sa == null && sb == null)
        return ((IComparable) a).CompareTo(b) == 0;

      return sa != null && sb != null && String.Compare(sa, sb, false) == 0;
    }
  }
}
