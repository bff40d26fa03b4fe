using System;
using System.Windows.Forms;
using System.Drawing;

namespace Autodesk.AutoCAD.LayerManager
{
	/// <remarks>
	/// a concern over changing events such as silly column 
	/// resizing events being fired, or selectionchange
	/// are a concern, because we don't want editing to 
	/// terminate for any reason other than user action.
	/// </remarks>
	class LayerGridBaseColumn : DataGridViewColumn {
		/// <summary>
		/// Edit state: Edit fills these, Commit writes back if changed and clears them, so one edit
		/// at a time per column.
		/// </summary>
		private LayerPropertyPainter painter_;
		private LayerPropertyEditor editor_;
		private CurrencyManager dataSource_;
		private int editingRow_;
		private Object curVal_;
		private Object proposedVal_;


		/// <summary>
		/// constructor for LayerGridBaseColumn
		/// </summary>
		/// <param name="headerText">Text name that will be being displayed on the grid</param>
		public LayerGridBaseColumn(System.String dataPropertyName,System.String headerText,LayerPropertyPainter painter, LayerPropertyEditor editor) {
			this.Name=dataPropertyName;
			DataPropertyName = dataPropertyName;
			HeaderText=headerText;

			CellTemplate=new LayerGridBaseCell();

			painter_=painter;
			editor_ = editor;
		}

		/// <summary>
		/// creates a copy of this LayerGridBaseColumn
		/// </summary>
		public override System.Object Clone() {
			// Painter and editor are shared by reference between clones, not copied.
			LayerGridBaseColumn ret=base.Clone() as LayerGridBaseColumn;
			ret.painter_=painter_;
			ret.editor_=editor_;
			ret.editingRow_=editingRow_;
			ret.curVal_=curVal_;
			ret.proposedVal_=proposedVal_;
			return ret;
		}

		#region get set accesors

                protected LayerPropertyPainter Painter {
                        get {return painter_;}
                }

                protected LayerPropertyEditor Editor {
                        get {return editor_;}
                }

                protected CurrencyManager DataSource {
                        get {return dataSource_;}
                }

                protected int EditingRow {
                        get {return editingRow_;}
                        set {editingRow_=value;}
                }

                protected object CurrentValue {
                        get {return curVal_;}
                        set {curVal_=value;}
                }

                protected object ProposedValue {
                        get {return proposedVal_;}
                        set {proposedVal_=value;}
                }
		#endregion get set accesors

		#region overloaded events

		public virtual bool OnMouseDown(MouseEventArgs e, CurrencyManager source, int rowNum) { return false; }
		public virtual bool OnMouseUp(MouseEventArgs e, CurrencyManager source, int rowNum) { return false; }

		#endregion overloaded events

		#region get set value accessors

		/// <summary>
		/// GetValueAtRow
		/// </summary>
		/// <param name="dataSource">Data source</param>
		/// <param name="rowNum">Row Number</param> 
		/// <returns>returns null if the requested row is outside the 
		/// range of the items in the dataSource</returns>
		public object GetValueAtRow(CurrencyManager dataSource,int rowNum) {
			// Out of range rows give null instead of throwing, so painters must accept null.
			if (rowNum<0 || rowNum>=dataSource.Count) return null;
			return this.DataGridView.Props[DataPropertyName].GetValue(dataSource.List[rowNum]);
		}

		/// <summary>
		/// SetValueAtRow
		/// </summary>
		/// <param name="dataSource">Data source</param>
		/// <param name="rowNum">Row Number</param> 
		/// <param name="val">value</param>
		public void SetValueAtRow(CurrencyManager dataSource,int rowNum,System.Object val) {
			if (rowNum<0 || rowNum>=dataSource.Count)	return;
			this.DataGridView.Props[DataPropertyName].SetValue(dataSource.List[rowNum],val);
		}

		#endregion get set value accessors

		#region edit value ops

		/// <summary>
		/// EditingControlShowing
		/// </summary>
		public virtual void EditingControlShowing() {
		}

		/// <summary>
		/// EditingControlHiding
		/// </summary>
		public virtual void EditingControlHiding() {
		}


		/// <summary>
		/// PreEdit
		/// </summary>
		/// <param name="source">Data source</param>
		/// <param name="rowNum">Row Number</param> 
		public virtual bool PreEdit(CurrencyManager source, int rowNum) {
			return true;
		}

		/// <summary>
		/// Edit
		/// </summary>
		/// <param name="source">Data source</param>
		/// <param name="rowNum">Row Number</param> 
		public virtual void Edit(CurrencyManager source, int rowNum) {
			dataSource_=source;
			editingRow_=rowNum;
			curVal_=GetValueAtRow(source,rowNum);
			proposedVal_=curVal_;
		}
		
		/// <summary>
		/// EditValue
		/// </summary>
		/// <param name="dataSource">Data source</param>
		/// <param name="rowNum">Row Number</param> 
		public virtual bool EditValue(CurrencyManager dataSource, int rowNum) {
			// Returns false with no write when the column has no editor.
			bool ret=false;
			if (editor_!=null) {
				this.Edit(dataSource,rowNum);
				// The editor changes proposedVal_ in place; Commit runs even when the editor
				// returns false, which is harmless because an unchanged value is not written.
				ret=editor_.Edit(this.DataGridView, ref proposedVal_);
				this.Commit(); 
			}
			return ret;
		}

		/// <summary>
		/// Validate
		/// </summary>
		public virtual bool Validate() {
			return true;
		}

		/// <summary>
		/// Commit
		/// </summary>
		public virtual void Commit(){
			// Writes only when the value changed, so reopening without a change does not touch the
			// record.
			if (!TriState.Equals(proposedVal_,curVal_))
				SetValueAtRow(dataSource_,editingRow_,proposedVal_);

			dataSource_=null;
			// -1 marks no row being edited; SetValueAtRow ignores it.
			editingRow_=-1;
			curVal_=null;
			proposedVal_=null;
		}	

		#endregion edit value ops

		#region get as text, paint, or measure

		public string GetText(CurrencyManager source, int rowNum) {
			return painter_.GetText(GetValueAtRow(source,rowNum));
		} 

		/// <summary>
		/// PaintForeground
		/// </summary>
		public virtual void PaintForeground(Graphics g,
			Rectangle bounds, CurrencyManager source, int rowNum, Brush foreBrush)
		{
			// Rows are cast to AbstractRecord, so every list item must derive from it.
			painter_.Paint((AbstractRecord)source.List[rowNum], GetValueAtRow(source,rowNum),g,bounds,this.DataGridView.Font, foreBrush);
		}

		public System.Drawing.Size MeasureItem(CurrencyManager source, int rowNum,Graphics g, Rectangle bounds, Font font) {
			return painter_.MeasureItem(GetValueAtRow(source,rowNum),g,bounds,font);
		}

		#endregion get as text, paint, or measure

		#region iHeightListener members

		/// <summary>
		/// DataGridView
		/// </summary>
		protected LayerGrid DataGridView {
			get { return base.DataGridView as LayerGrid; }
		}


        /// <summary>
        /// Fixed row height of 16 pixels, whatever the value.
        /// </summary>
        protected int GetMinimumHeight() 
        {
            return 16;
        }

        protected int GetPreferredHeight(Graphics g, object value) 
        {
		    return 16;
        }

        protected Size GetPreferredSize(Graphics g, object value)
        {
            return new Size(40, GetPreferredHeight(g, value));
        }
		#endregion
	}
}
