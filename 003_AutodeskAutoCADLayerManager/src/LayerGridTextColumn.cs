using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
	class LayerGridTextColumn : LayerGridBaseColumn {

		private LayerGridTextBox textEditor_;

		[DllImport("User32.dll", EntryPoint = "GetDoubleClickTime")]
		private static extern int GetDoubleClickTime();

		protected LayerGridTextBox TextEditor {
			get {return textEditor_; }
		}

		/// <summary>
		/// No editor object is passed; text columns edit through the in-place text box, not
		/// EditValue.
		/// </summary>
		internal LayerGridTextColumn(System.String dataPropertyName,System.String headerText, LayerPropertyPainter view):
                base(dataPropertyName,headerText,view,null)
		{	
			this.CellTemplate=new LayerGridTextCell();
			this.renameTimer_.Tick+= new System.EventHandler(renameTimer_Tick);
		}

		private System.Windows.Forms.Timer renameTimer_ = new System.Windows.Forms.Timer();

		private CurrencyManager delayedSource_;
		private int delayedRowNum_;
		/// <summary>
		/// Fires a double-click time after a click on the current cell; begins editing only if that
		/// cell is still current, then resets the pending state.
		/// </summary>
		private void renameTimer_Tick(System.Object sender, System.EventArgs e) {

			renameTimer_.Enabled = false;
			
			if (this.DataGridView.CurrentRowIndex==delayedRowNum_ && this.DataGridView.CurrentColumnIndex==this.Index)
				this.DataGridView.BeginEdit(false);
			delayedSource_ = null;
			delayedRowNum_ = -1;
			bMouseDownHappenedOnHighlightedCell_ = false;
		}

		#region overloaded events

		bool bMouseDownHappenedOnHighlightedCell_ = false;

		/// <summary>
		/// Only a single click on a cell that is already current arms renaming; clicking another
		/// cell only selects it.
		/// </summary>
		public override bool OnMouseDown(MouseEventArgs e, CurrencyManager source, int rowNum)
		{
			// Click on a highlighted cell will trigger our rename timer
			// to allow user to directly edit the content of the cell
			if (this.DataGridView.CurrentRowIndex == rowNum
				&& this.DataGridView.CurrentColumnIndex == this.Index
				&& e.Clicks < 2) // don't begin a rename when entering a 2nd click of a double-click
			{
				bMouseDownHappenedOnHighlightedCell_ = true;
				return true;
			}

			bMouseDownHappenedOnHighlightedCell_ = false;
			return false;
		}

		public override bool OnMouseUp(MouseEventArgs e, CurrencyManager source, int rowNum) 
		{
			// Any mouse up cancels a waiting rename, so a second quick click stops the first from
			// starting an edit.
			renameTimer_.Stop();

			if (this.DataGridView.CurrentRowIndex == rowNum
				&& this.DataGridView.CurrentColumnIndex == this.Index)
			{
				if (this.bMouseDownHappenedOnHighlightedCell_)
				{
					renameTimer_.Enabled = true;
					// Waiting the system double-click time keeps a double-click from being read as
					// a rename.
					renameTimer_.Interval = GetDoubleClickTime();
					this.delayedSource_=source;
					this.delayedRowNum_=rowNum;
					return true;
				}
			}

			return false;
		}

		#endregion overloaded events

		#region edit value ops

		/// <summary>
		/// EditingControlShowing
		/// </summary>
		public override void EditingControlShowing() {
			base.EditingControlShowing();

			textEditor_=this.DataGridView.EditingControl as LayerGridTextBox;

			// Values that are not strings, such as DBNull for mixed values, start with empty text.
			if (CurrentValue is System.String)
				textEditor_.Text=(System.String)CurrentValue;
			else												 
				textEditor_.Text="";				
			// Selected, so typing replaces it; the grid takes the keys (Mono leaves them there while
			// a cell is edited) also when the edit begins from the toolbar.
			textEditor_.SelectAll();
			this.DataGridView.Focus();
		}

		/// <summary>
		/// EditingControlHiding
		/// </summary>
		public override void EditingControlHiding() {
			// Only text the user really changed becomes the proposed value, so an untouched box
			// leaves the record alone.
			if (textEditor_.Modified)
				ProposedValue=textEditor_.Text;

			textEditor_.Visible = false;
			textEditor_=null;

			base.EditingControlHiding();
		}
		#endregion edit value ops
	}
}
