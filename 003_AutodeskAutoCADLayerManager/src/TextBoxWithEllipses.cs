/*
 * Grid editing control that pairs a borderless text box with a square "..." button, sized so the
 * button takes the control's height and the text box the rest. It asks Windows for all keys, so
 * the grid and dialog do not consume them first. It then handles Enter by raising EnterKeyPressed,
 * F2 by focusing the text, and Left/Right by moving focus back or forward. The formatted value is
 * the text box's text, and the remaining IDataGridViewEditingControl members mostly store or
 * return fixed values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.LayerManager
{
	internal class TextBoxWithEllipses : System.Windows.Forms.UserControl, System.Windows.Forms.IDataGridViewEditingControl
	{
		private const int WM_GETDLGCODE		= 0x0087;
		private const int DLGC_WANTALLKEYS	= 0x0004;
		private const int WM_SETFOCUS		= 0x0007;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Button button_;
		private FilterGridTextBox textBox_;
		/// <summary>
		/// One-pixel button made visible only when the control is shown with both the text box and
		/// the ellipsis button disabled.
		/// </summary>
		private System.Windows.Forms.Button hiddenButton_;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Backing delegate for EnterKeyPressed; it is null until a handler is added.
		/// </summary>
		private System.EventHandler enterKeyPressed_;

		public TextBoxWithEllipses()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox_ = new FilterGridTextBox();
			this.button_ = new System.Windows.Forms.Button();
			this.hiddenButton_ = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox_
			// 
			this.textBox_.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.textBox_.Location = new System.Drawing.Point(0, 0);
			this.textBox_.Name = "textBox_";
			this.textBox_.Size = new System.Drawing.Size(144, 13);
			this.textBox_.TabIndex = 0;
			this.textBox_.TabStop = false;
			this.textBox_.Text = "";
			// 
			// button_
			// 
			this.button_.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_.Location = new System.Drawing.Point(144, 0);
			this.button_.Name = "button_";
			this.button_.Size = new System.Drawing.Size(24, 24);
			this.button_.TabIndex = 1;
			this.button_.Text = "...";
			// 
			// hiddenButton_
			// 
			this.hiddenButton_.Location = new System.Drawing.Point(0, 0);
			this.hiddenButton_.Name = "hiddenButton_";
			this.hiddenButton_.Size = new System.Drawing.Size(1, 1);
			this.hiddenButton_.TabIndex = 2;
			this.hiddenButton_.Text = "button1";
			this.hiddenButton_.Visible = false;
			// 
			// TextBoxWithEllipses
			// 
			this.Controls.Add(this.hiddenButton_);
			this.Controls.Add(this.button_);
			this.Controls.Add(this.textBox_);
			this.Name = "TextBoxWithEllipses";
			this.Size = new System.Drawing.Size(168, 32);
			this.ResumeLayout(false);

		}
		#endregion
		#region "UI Methods"

		/// <summary>
		/// Keeps the button square with the control's height. Example: at the designer size of 168
		/// by 32, the button is 32 wide at x = 136 and the text box is 136 wide.
		/// </summary>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			textBox_.Height		= this.Height;
			button_.Height		= this.Height;
			int buttonwidth		= this.Height;

			textBox_.Top		= 0;
			textBox_.Left		= 0;
			textBox_.Width		= this.Width - buttonwidth;

			button_.Width		= buttonwidth;
			button_.Left		= textBox_.Right;
			button_.Top			= textBox_.Top;

			base.OnSizeChanged (e);
		}

		public System.Windows.Forms.TextBox TextBox
		{
			get
			{
				return textBox_;
			}
		}

		public System.Windows.Forms.Button Button
		{
			get
			{
				return button_;
			}
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			button_.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
			hiddenButton_.Visible = false;

			if (this.Visible && !button_.Enabled && !textBox_.Enabled)
			{
				hiddenButton_.Visible = true;
			}

			base.OnVisibleChanged (e);
		}

		/// <summary>
		/// Answering WM_GETDLGCODE with DLGC_WANTALLKEYS keeps Tab, arrows and Enter from being
		/// taken as dialog navigation before this control sees them.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_GETDLGCODE)
			{
				m.Result = (IntPtr)DLGC_WANTALLKEYS;
				return;
			}
			
			base.WndProc(ref m);
		}

		/// <summary>
		/// Key messages go straight to this control's own key events, skipping the parent's
		/// ProcessKeyMessage handling.
		/// </summary>
		protected override bool ProcessKeyMessage(ref Message m)
		{
			return this.ProcessKeyEventArgs(ref m);
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			return this.ProcessKeyEventArgs(ref m);
		}

		public event EventHandler EnterKeyPressed
		{
			add
			{
				this.enterKeyPressed_ += value;
			}
			remove
			{
				this.enterKeyPressed_ -= value;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Enter is consumed whenever the text box is active, whether or not anyone subscribed
			// to EnterKeyPressed.
			if (keyData == Keys.Return && 
				this.ActiveControl == this.TextBox)
			{
				if (this.enterKeyPressed_ != null)
				{
					this.enterKeyPressed_(this, new EventArgs());
				}
				return true;
			}
			else if (keyData == Keys.F2)
			{
				this.TextBox.Select();
				return true;
			}
			else if (keyData == Keys.Right)
			{
				// Right and Left become Tab and Shift+Tab, so arrows move focus between the text
				// box and the button instead of moving the caret.
				SendKeys.Send("{Tab}");
				return true;
			}
			else if (keyData == Keys.Left)
			{
				SendKeys.Send("+{Tab}");
				return true;
			}

			return base.ProcessDialogKey (keyData);
		}
		#endregion
		#region IDataGridViewEditingControl implementation
		public object EditingControlFormattedValue
		{
			get
			{
				return textBox_.Text;
			}
			set
			{
				// The value is cast to string, so a non-string value throws InvalidCastException.
				textBox_.Text = (string)value;
			}
		}
		
		public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
		{
			return EditingControlFormattedValue;
		}

		public void ApplyCellStyleToEditingControl(System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle)
		{
		}

		public int EditingControlRowIndex
		{
			get
			{
				return rowIndex_;
			}
			set
			{
				rowIndex_ = value;
			}
		}

		public bool EditingControlWantsInputKey(System.Windows.Forms.Keys key, bool dataGridViewWantsInputKey)
		{
			// Every key is claimed from the grid, so arrows and similar keys stay inside the
			// editor while it is active.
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

		private System.Windows.Forms.DataGridView dataGridView_		= null;
		public System.Windows.Forms.DataGridView EditingControlDataGridView
		{
			get
			{
				return dataGridView_;
			}
			set
			{
				dataGridView_ = value;
			}
		}

		private bool valueChanged_	= false;
		public bool EditingControlValueChanged
		{
			get
			{
				return valueChanged_;
			}
			set
			{
				valueChanged_ = value;
			}
		}

		public System.Windows.Forms.Cursor EditingPanelCursor
		{
			get
			{
				return this.Cursor;
			}
		}

		private int rowIndex_ = -1;
		#endregion
	}

	/// <summary>
	/// Text box that sends its key messages directly to its own key events, as the containing
	/// control does.
	/// </summary>
	internal class FilterGridTextBox : System.Windows.Forms.TextBox
	{
		protected override bool ProcessKeyMessage(ref Message m)
		{
			return this.ProcessKeyEventArgs(ref m);
		}

	}
}
