/*
 * Sorts an ArrayList in place between two inclusive indices with a recursive quicksort. It uses
 * the middle element as the pivot and an IComparer for ordering.
 */
using System.Collections;

namespace Autodesk.AutoCAD.LayerManager
{
	/// <summary>
	/// QuickSort implementation.
	/// </summary>
	internal class QuickSortAlgorithm
	{
		public static void QuickSort(ArrayList a, int low, int high, IComparer comp) {
			if (high > low)
			{
				int i = partition(a, low, high, comp);
				QuickSort(a, low, i - 1, comp);
				QuickSort(a, i, high, comp);
			}
		}
		
		private static int partition(ArrayList a, int low, int high, IComparer comp) {
			int i = low, j = high;
			int s = (i + j) / 2;
			object tmp = a[s];
			
			while (i < j) 
			{
				while (i < j && comp.Compare(a[i], tmp) <= 0) i++;
				
				while (i < j && comp.Compare(tmp, a[j]) < 0) j--;
				
				if (i < j) 
				{
					object swap = a[i];
					a[i] = a[j];
					a[j] = swap;
					// Follow the pivot when a swap moves it, so the final exchange uses its
					// current position.
					if (s == j)
						s = i;
				}
			}
			// Put the pivot at j when a[j] sorts before it.
			if(comp.Compare(a[j], tmp) < 0)
			{
				a[s] = a[j];
				a[j] = tmp;
			}
			return j;
		}
	}
}
