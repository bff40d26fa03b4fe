using System;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.PreviousInput
{
	/// <summary>
	/// Describes one selection operation for SelectOperation handlers. Every field is set only by
	/// the internal constructor and read back through getters.
	/// </summary>
	public class SelectOperationEventArgs : System.EventArgs
	{
		private SelectionMode m_mode;
		private bool m_isAdding;
		private bool m_isSubSelection;
		private bool m_isCancel;
		private bool m_isCrossingBox;
		/// <summary>
		/// Raw ssget flag bits, passed through as an int without interpretation.
		/// </summary>
		private int  m_nSelectionFlags;
		/// <summary>
		/// Point3dCollection is a reference type, so handlers share the caller's collection object,
		/// or receive null if null was passed.
		/// </summary>
		private Point3dCollection m_points;
		/// <summary>
		/// Stored as given, including null.
		/// </summary>
		private string m_groupName;

		/// <summary>
		/// The constructor for this class.
		/// This constructor is internal for library use, and cannot
		/// be instantiated by an API application.
		/// </summary>
		internal SelectOperationEventArgs( 
			SelectionMode mode, bool bIsAdding, 
			bool bIsSubSelection, bool bIsCancel, 
			bool bIsCrossingBox, int ssgetFlags,
			Point3dCollection points, string groupName )
		{
			m_mode =  mode;
			m_isAdding = bIsAdding;
			m_isSubSelection = bIsSubSelection;
			m_isCancel = bIsCancel;
			m_isCrossingBox = bIsCrossingBox;
			m_nSelectionFlags = ssgetFlags;
			m_points = points;
			m_groupName = groupName;
		}

		/// <summary>
		/// The protected constructor for this class.
		/// </summary>
		protected SelectOperationEventArgs()
		{
		}

		/// <summary>
		/// Gets the selection mode used.
		/// </summary>
		public SelectionMode SelectionMode 
		{
			get
			{
				return m_mode;
			}
		}

		/// <summary>
		/// Gets the add/remove mode.
		/// </summary>
		public bool IsAdding 
		{
			get
			{
				return m_isAdding;
			}
		}

		/// <summary>
		/// Gets whether the ssget call is being made for a 
		/// subselection of an existing selection set.
		/// </summary>
		public bool IsSubSelection 
		{
			get
			{
				return m_isSubSelection;
			}
		}

		/// <summary>
		/// Gets the points used in the selection set.
		/// </summary>
		public Point3dCollection Points
		{
			get
			{
				return m_points;
			}
		}

		/// <summary>
		/// Gets whether the selection set was cancelled.
		/// </summary>
		public bool IsCancel 
		{
			get
			{
				return m_isCancel;
			}
		}

		/// <summary>
		/// Gets whether the selection uses a crossing box.
		/// </summary>
		public bool IsCrossingBox 
		{
			get
			{
				return m_isCrossingBox;
			}
		}

		/// <summary>
		/// Gets the selection flags associated with the selection set.
		/// </summary>
		public int SelectionFlags 
		{
			get
			{
				return m_nSelectionFlags;
			}
		}

		/// <summary>
		/// Gets the group name.
		/// </summary>
		public string GroupName 
		{
			get
			{
				return m_groupName;
			}
		}
	}
}
