/*
 * A Button that picks its title font from the system menu font and drops to the dialog font when
 * the text does not fit its width. A mouse-up invokes the mClicked delegate. AdjustToSameFont lets
 * two such buttons share the smaller of their two fonts.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Autodesk.InfoCenter
{
	internal class GradientBackButton : Button
	{
		public delegate void ClickedEventHandler();

		Icon mBeginIcon;

		public int mCornerRadius = 2;
		public Font mTitleFont; 
		   
		public ClickedEventHandler mClicked;

		public GradientBackButton()
		{
			this.ResetFontAndSize();
			this.AutoEllipsis = true; 
		}

		protected override void OnMouseUp (MouseEventArgs mevent) 
		{
			// Fires on every mouse-up, whichever mouse button was released and wherever the
			// pointer is.
			if(mClicked != null) mClicked();
		}

		public Icon BeginIcon
		{
			get
			{
				return mBeginIcon;
			}
			set
			{
				mBeginIcon = value;
			}
		}

		public void ResetFontAndSize()
		{			
			// A menu font taller than the threshold gives a 12-point title, any other a 10-point
			// one; the width check below may then replace either with the dialog font.
			if(SystemFonts.MenuFont.Height > WindowsMsgFlag.BigMenuFontHeight)mTitleFont  = new Font(SystemFonts.MenuFont.Name, 12); 
			else mTitleFont = new Font(SystemFonts.MenuFont.Name, 10);

			Graphics g = this.CreateGraphics();
			if(g.MeasureString(this.Text, mTitleFont).Width >= this.Width) mTitleFont = SystemFonts.DialogFont;
		}

		public static void AdjustToSameFont(GradientBackButton btn1, GradientBackButton btn2)
		{
			if(btn1 == null || btn2 == null) return; 

			if(btn1.mTitleFont == null) btn1.mTitleFont = SystemFonts.DialogFont;
			if(btn2.mTitleFont == null) btn2.mTitleFont = SystemFonts.DialogFont;

			// Both buttons end up on the smaller font instance; for example, 12 pt and 10 pt leave
			// both on the 10 pt font, and equal sizes change nothing.
			if(btn1.mTitleFont.SizeInPoints < btn2.mTitleFont.SizeInPoints) 
			{
				btn2.mTitleFont = btn1.mTitleFont;
			}
			else if(btn2.mTitleFont.SizeInPoints < btn1.mTitleFont.SizeInPoints) 
			{
				btn1.mTitleFont = btn2.mTitleFont;
			}
		}
	}
}
