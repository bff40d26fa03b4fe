/*
 * Declares drag-drop and column sort states for palette window code.
 */
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
	internal enum DragDropState
	{
        Draging,
        BeforeTheDraging,
        NoneBusiness,
	};

	internal enum ColumnHeaderSortState
	{
		Ascend,
		Descend,
		None,
	};
	
}
