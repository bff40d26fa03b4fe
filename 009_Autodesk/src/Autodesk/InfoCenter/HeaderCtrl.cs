/*
 * A header strip that paints a vertical gradient with an outline, an optional leading icon, next
 * and previous arrow buttons, a tail glyph, and a title shortened with an ellipsis to fit. The
 * mouse overrides hit-test the inherited next, previous and tail rectangles, update
 * PreviousButtonState, NextButtonState and TailColor, and call Invalidate so that DoPaint redraws
 * with the new state. Clicks are reported through public parameterless delegate fields, each
 * checked for null first. One shared ToolTip swaps its text between the next and previous tips
 * depending on which button is hovered. Subclasses replace defaults in PrepareProperty and the
 * glyph in PaintTail.
 */
namespace Autodesk.InfoCenter
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using System.Security;


	internal class HeaderCtrl : ElementCtrl
	{
		static Color DefaultHeaderBackColor1 = Color.FromArgb(255,255,255);
		static Color DefaultHeaderBackColor2	= Color.FromArgb(227,227,237);
		static Color DefaultHeaderOutlineColor = Color.FromArgb(140,140,140);
		static Color DefaultHeaderTitleColor	= Color.FromArgb(0,0,0);

		static Color DefaultHeaderActiveTailColor = Color.FromArgb(255,255,255);
		static Color DefaultHeaderInactiveTailColor = Color.FromArgb(140,140,140);


		/// <summary>
		/// One tooltip serves the whole control, so hovering a different button changes its text
		/// rather than using a separate tooltip.
		/// </summary>
		private ToolTip mToolTip;

		public InfoPalette		mPalette;

		private Color	mTitleColor;
		private Font	mTitleFont;
		private string	mTitle;
		private bool	mExpanded;

		/// <summary>
		/// These states drive both painting and hit-testing. A button in the Hide or Disabled state
		/// is skipped by the move, down and click handlers.
		/// </summary>
		private ButtonState mPreviousButtonState;
		private ButtonState mNextButtonState;

		/// <summary>
		/// Callbacks take no arguments, and an unassigned field simply means the gesture is
		/// ignored.
		/// </summary>
		public TailClickedEventHandler mTailClicked;
		public NextButtonClickedEventHandler mNextButtonClicked;
		public PreviousButtonClickedEventHandler mPreviousButtonClicked;
		public TitleDoubleClickedEventHandler mTitleDoubleClicked;

		public delegate void TailClickedEventHandler();
		public delegate void NextButtonClickedEventHandler();
		public delegate void PreviousButtonClickedEventHandler();
		public delegate void TitleDoubleClickedEventHandler();


		public HeaderCtrl() : base()
		{
			mToolTip = new ToolTip();
			mToolTip.SetToolTip(this, LocalResources.GetString("STR_NEXT_BTN_TIP"));
		}

		public Color TitleColor
		{
			get{return mTitleColor;}
			set{mTitleColor = value;}
		}

		public Font TitleFont
		{
			get{return mTitleFont;}
			set{mTitleFont = value;}
		}

		public string Title
		{
			get{return mTitle;}
			set{mTitle = value;}
		}

		public bool IsExpanded
		{
			get{return mExpanded;}
			set{mExpanded = value;}
		}

		public ButtonState PreviousButtonState
		{
			get{return mPreviousButtonState;}
			set{mPreviousButtonState = value;}
		}

		public ButtonState NextButtonState
		{
			get{return mNextButtonState;}
			set{mNextButtonState = value;}
		}
		
		/// <summary>
		/// Shortens text in proportion to the overflow and then drops three more characters to make
		/// room for "...". Example: 20 characters that measure 200 px against iWidth 100 give a
		/// ratio of 0.5 and a length of 10 - 3 = 7, so the result is the first 7 characters plus
		/// "...". When the computed length is negative (20 characters at a ratio of 0.1 gives -1),
		/// the result is an empty string. A width of zero or less returns the text unchanged.
		/// mTitleFont must already exist.
		/// </summary>
		public string MeasureString(Graphics g, string strOriginal, int iWidth)
		{
			SizeF sizeF = g.MeasureString(strOriginal, mTitleFont);
			if(sizeF.Width <= iWidth || iWidth <= 0)
			{
				return strOriginal;
			}
			string strRet = "";
			double ratio = ((double)iWidth) / sizeF.Width;
			int newLength = (int)(strOriginal.Length * ratio) - 3;
			if(newLength >= 0 && newLength < strOriginal.Length)
			{
				strRet = strOriginal.Substring(0, newLength) + "...";
			}
			return strRet;
		}

		/// <summary>
		/// The previous title font is disposed, so no caller should keep a reference to it. When
		/// the system menu font is taller than BigMenuFontHeight, the title size is scaled by 1.25
		/// and truncated, so a DefaultTitleFontHeight of 8 becomes 10.
		/// </summary>
		public override void ResetFontAndSize()
		{
			base.ResetFontAndSize ();

			if(mTitleFont != null)
			{
				mTitleFont.Dispose();
			}
			if(SystemFonts.MenuFont.Height > WindowsMsgFlag.BigMenuFontHeight)
			{
				mTitleFont = new Font(SystemFonts.MenuFont.Name, (int)(DefaultTitleFontHeight * 1.25f));
			}
			else
			{
				mTitleFont = new Font(SystemFonts.MenuFont.Name, DefaultTitleFontHeight);
			}
		}

		/// <summary>
		/// Clears Title and both icons, so a title has to be assigned after this runs.
		/// </summary>
		public override void PrepareProperty()
		{
			base.PrepareProperty ();
            

			ElementMargin = 6;
			BackColor1 = DefaultHeaderBackColor1;
			BackColor2 =DefaultHeaderBackColor2;
			OutlineColor = DefaultHeaderOutlineColor;
			TitleColor = DefaultHeaderTitleColor;
			TailColor = DefaultHeaderInactiveTailColor;

			mTitle = null;
			BeginIcon = null;
			EndIcon = null;
		}

		/// <summary>
		/// Hit areas are checked in priority order: tail, then next, then previous. A tail hit
		/// returns early and leaves button states untouched. Colours and states are changed only
		/// when they differ, which avoids an Invalidate on every mouse move. The tooltip is hidden
		/// and reshown only when its text changes, so moving within one button does not restart it.
		/// Moving off a shown button returns it to Normal, including from MousePushed.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove (e);
			Point pt = new Point(e.X, e.Y);

			string strToolTip;
			string previousTip;
			Rectangle rcTail = GetTailRect();
			if(rcTail.Contains(pt))
			{
				mToolTip.Hide(this);
				Color color = TailColor;
				if(!color.Equals(DefaultHeaderActiveTailColor))
				{
					TailColor = DefaultHeaderActiveTailColor;
					Invalidate();
				}
				return;
			}
			else
			{
				if(!TailColor.Equals(DefaultHeaderInactiveTailColor))
				{
					TailColor = DefaultHeaderInactiveTailColor;
					Invalidate();
				}
			}

			if(NextButtonState != ButtonState.Hide && NextButtonState != ButtonState.Disabled)
			{
				Rectangle rcNext = GetNextRect();
				if(rcNext.Contains(pt))
				{
					if(NextButtonState != ButtonState.MouseHover)
					{
						NextButtonState = ButtonState.MouseHover;
						Invalidate();
					}
					strToolTip = LocalResources.GetString("STR_NEXT_BTN_TIP");
					if(mToolTip.GetToolTip(this) != strToolTip)
					{
						mToolTip.SetToolTip(this, strToolTip);
						mToolTip.Hide(this);
						mToolTip.Show(strToolTip, this);
					}
					return;
				}
				else if(NextButtonState != ButtonState.Normal)
				{
					NextButtonState = ButtonState.Normal;
					Invalidate();
				}
			}

			if(PreviousButtonState != ButtonState.Hide && PreviousButtonState != ButtonState.Disabled)
			{
				Rectangle rcPrevious = GetPreviousRect();
				if(rcPrevious.Contains(pt))
				{
					if(PreviousButtonState != ButtonState.MouseHover)
					{
						PreviousButtonState = ButtonState.MouseHover;
						Invalidate();
					}
					previousTip = LocalResources.GetString("STR_PREVIOUS_BTN_TIP");
					if(mToolTip.GetToolTip(this) != previousTip)
					{
						mToolTip.SetToolTip(this, previousTip);
						mToolTip.Hide(this);
						mToolTip.Show(previousTip, this);
					}
					return;
				}
				else if(PreviousButtonState != ButtonState.Normal)
				{
					PreviousButtonState = ButtonState.Normal;
					Invalidate();
				}
			}
			mToolTip.Hide(this);
		}

		/// <summary>
		/// Only hover states revert to Normal here; a pushed or disabled button keeps its state.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			TailColor = DefaultHeaderInactiveTailColor;
			if(NextButtonState == ButtonState.MouseHover)
			{
				NextButtonState = ButtonState.Normal;
			}
			if(PreviousButtonState == ButtonState.MouseHover)
			{
				PreviousButtonState = ButtonState.Normal;
			}
			Invalidate();
		}

		/// <summary>
		/// The tail rectangle is computed here rather than taken from GetTailRect. It is a square
		/// with the control's height on the right edge, for example (180,0,20,20) when Width is 200
		/// and Height is 20. On PanelHeaderCtrl it is a square with the caption's height at
		/// CaptionY. The comparisons are inclusive, so the right and bottom edges count as hits. A
		/// tail hit stops processing even when no handler is set.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick (e);
			Point pt = new Point(e.X, e.Y);

			Rectangle rcTail = new Rectangle(Width - Height, 0, Height, Height);
			if(this is PanelHeaderCtrl)
			{
				rcTail = new Rectangle(Width - ((PanelHeaderCtrl)this).CaptionHeight, ((PanelHeaderCtrl)this).CaptionY, ((PanelHeaderCtrl)this).CaptionHeight, ((PanelHeaderCtrl)this).CaptionHeight);
			}

			if( pt.X >= rcTail.Left && pt.X <= rcTail.Right && pt.Y >= rcTail.Top 
				&& pt.Y <= rcTail.Bottom)
			{
				if(mTailClicked != null)
				{
					Invalidate();
					mTailClicked();
				}
				return;
			}
			if(NextButtonState != ButtonState.Disabled && NextButtonState != ButtonState.Hide)
			{
				Rectangle rcNext = GetNextRect();
				if( pt.X >= rcNext.Left && pt.X <= rcNext.Right && pt.Y >= rcNext.Top 
					&& pt.Y <= rcNext.Bottom)
				{
					if(mNextButtonClicked != null)
					{
						Invalidate();
						mNextButtonClicked();
					}
					return;
				}
			}
			if(PreviousButtonState != ButtonState.Disabled && PreviousButtonState != ButtonState.Hide)
			{
				Rectangle rcPrevious = GetPreviousRect();
				if( pt.X >= rcPrevious.Left && pt.X <= rcPrevious.Right && pt.Y >= rcPrevious.Top 
					&& pt.Y <= rcPrevious.Bottom)
				{
					if(mPreviousButtonClicked != null)
					{
						Invalidate();
						mPreviousButtonClicked();
					}
					return;
				}
			}
		}

		/// <summary>
		/// Marks the button under the cursor as MousePushed so that PaintNext or PaintPrevious
		/// draws it shrunken. If the two rectangles overlap, next takes precedence.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			Point pt = new Point(e.X, e.Y);

			if(NextButtonState != ButtonState.Disabled && NextButtonState != ButtonState.Hide)
			{
				Rectangle rcNext = GetNextRect();
				if( pt.X >= rcNext.Left && pt.X <= rcNext.Right && pt.Y >= rcNext.Top 
					&& pt.Y <= rcNext.Bottom)
				{
					NextButtonState = ButtonState.MousePushed;
					Invalidate();
					return;
				}
			}
			if(PreviousButtonState != ButtonState.Disabled && PreviousButtonState != ButtonState.Hide)
			{
				Rectangle rcPrevious = GetPreviousRect();
				if( pt.X >= rcPrevious.Left && pt.X <= rcPrevious.Right && pt.Y > rcPrevious.Top 
					&& pt.Y <= rcPrevious.Bottom)
				{
					PreviousButtonState = ButtonState.MousePushed;
					Invalidate();
					return;
				}
			}
		}

		/// <summary>
		/// Double-clicks over the previous, next or tail rectangles are ignored whatever the button
		/// states are. Anywhere else counts as a title double-click.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick (e);
			Point pt = new Point(e.X, e.Y);

			Rectangle rcRelateRect = GetPreviousRect();
			if(rcRelateRect.Contains(pt))
			{
				return;
			}
			rcRelateRect = GetNextRect();
			if(rcRelateRect.Contains(pt))
			{
				return;
			}
			rcRelateRect = GetTailRect();
			if(rcRelateRect.Contains(pt))
			{
				return;
			}

			if(mTitleDoubleClicked != null)
			{
				mTitleDoubleClicked();
			}
			Invalidate();
		}
		
		/// <summary>
		/// Painting order is background, leading icon, next and previous buttons, tail, drag, then
		/// title. In the square case the outline rectangle shrinks by the pen width so that the
		/// right and bottom lines stay inside the control.
		/// </summary>
		public override void DoPaint(Graphics g)
		{
			Rectangle rc = new Rectangle(0,0,Width, Height);
			LinearGradientBrush lb = new LinearGradientBrush(rc, 
				BackColor1, BackColor2, LinearGradientMode.Vertical);
			int width = 1;
			Pen pen = new Pen(OutlineColor, width);
			if(RoundCornerRadius != 0)
			{
				Region rgn = GetClientRegion();
				if(rgn != null)
				{
					g.FillRegion(lb, rgn);			
				}
				g.DrawPath(pen, GetClientPath());
			}
			else
			{
				g.FillRectangle(lb, rc);
				rc.Width -= width;
				rc.Height -= width;
				g.DrawRectangle(pen, rc);
			}
			Point pt = new Point(ElementMargin, 0);
		
			int ofsHeight = Height;
			if(BeginIcon != null)
			{
				g.DrawIcon(BeginIcon, new Rectangle(pt.X, pt.Y + ElementMargin / 2, 
					ofsHeight - ElementMargin, ofsHeight - ElementMargin));
				pt.X += ofsHeight;
			}
			PaintNext(g, GetNextRect());
			PaintPrevious(g, GetPreviousRect());
			PaintTail(g, GetTailRect());
			PaintDrag(g);

			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;
			Brush textBrush = new SolidBrush(TitleColor);
			string strDraw = "";
			// The expression reduces to the tail's left edge minus pt.X. When the buttons are
			// shown, the span from the previous button's left edge to the next button's right edge
			// is also removed. Example: with the tail at 180, a margin of 6 and a 40 px button
			// span, 134 px remain for the title.
			int nMaxWidth = nMaxWidth = Width - pt.X - (Width - GetTailRect().Left);
			if(NextButtonState != ButtonState.Hide)
			{
				nMaxWidth -= GetNextRect().Right - GetPreviousRect().Left;
			}
			if(nMaxWidth > 0)
			{
				strDraw = MeasureString(g, Title, nMaxWidth);
			}
			g.DrawString(strDraw, TitleFont, textBrush, new Rectangle(pt.X, pt.Y, Width - pt.X, Height), sf);
			pt.X += (int)g.MeasureString(strDraw, TitleFont).Width;

			lb.Dispose();
			textBrush.Dispose();
			pen.Dispose();
			sf.Dispose();
		}

		/// <summary>
		/// Hide draws nothing, and Disabled swaps in the off icon. MousePushed insets the rectangle
		/// by one pixel per side, so a 16x16 icon is drawn at 14x14 to look pressed. A missing
		/// resource icon is skipped.
		/// </summary>
		public void PaintNext(Graphics g, Rectangle rc)
		{
			if(NextButtonState == ButtonState.Hide)
			{
				return;
			}
			Icon icon;
			icon = (Icon)LocalResources.GetObject("Right_ON");
			switch(NextButtonState)
			{
				case ButtonState.Disabled:
					icon = (Icon)LocalResources.GetObject("RIGHT_OFF");
					break;
				case ButtonState.MousePushed:
					rc.Inflate(-1, -1);
					break;
				case ButtonState.Normal:
					break;
				case ButtonState.MouseHover:
					break;
			}

			if(icon != null)
			{
				g.DrawIcon(icon, rc);
			}
		}

		/// <summary>
		/// Mirrors PaintNext for the left-pointing button and uses its own icon resources.
		/// </summary>
		public void PaintPrevious(Graphics g, Rectangle rc)
		{
			if(PreviousButtonState == ButtonState.Hide)
			{
				return;
			}
			Icon icon;
			icon = (Icon)LocalResources.GetObject("Left_ON");
			switch(PreviousButtonState)
			{
				case ButtonState.Disabled:
					icon = (Icon)LocalResources.GetObject("LEFT_OFF");
					break;
				case ButtonState.MousePushed:
					rc.Inflate(-1, -1);
					break;
				case ButtonState.Normal:
					break;
				case ButtonState.MouseHover:
					break;
			}

			if(icon != null)
			{
				g.DrawIcon(icon, rc);
			}
		}
	}
}
