/*
 * Two header variants built on HeaderCtrl that differ only in default colours, corner rounding and
 * the expand/collapse glyph drawn in the tail area. GroupHeaderCtrl sets a gradient, an outline
 * and a corner radius of 2, and rebuilds the control's window Region from GetClientRegion each
 * time font and size are reset. CategoryHeaderCtrl forces square corners and resets font and size
 * right after preparing its properties. Both PaintTail overrides draw open chevrons with a 2-pixel
 * pen in TailColor. The chevrons point up while IsExpanded is true and down otherwise.
 */
namespace Autodesk.InfoCenter
{
	using System.Drawing;
	using System.Windows.Forms;
	using System.Resources;
	using System.Drawing.Drawing2D;


	internal class GroupHeaderCtrl : HeaderCtrl
	{
		static Color DefaultGroupHeaderTopBackColor = Color.FromArgb(227, 227, 237);
		static Color DefaultGroupHeaderBottomBackColor = Color.FromArgb(128, 128, 128);
		static Color DefaultGroupHeaderOutlineColor	= Color.FromArgb(119,119,119);
		static Color DefaultGroupHeaderTitleColor = Color.FromArgb(0,0,0);
		static int DefaultGroupHeaderCornerRadius = 2;

		public GroupHeaderCtrl() : base()
		{
		}

		public GroupHeaderCtrl(string strTitle) : base()
		{
			Title = strTitle;
		}

		public override void ResetFontAndSize()
		{
			base.ResetFontAndSize ();

			// The old Region is disposed before a replacement is considered. A new rounded region,
			// sized to the current bounds, is assigned only when the radius is nonzero.
			if(Region != null)
			{
				Region.Dispose();
			}
			if(RoundCornerRadius != 0)
			{
				Region = GetClientRegion();
			}
		}

		public override void PrepareProperty()
		{
			base.PrepareProperty ();

			ElementMargin = 2;
			BackColor1 = DefaultGroupHeaderTopBackColor;
			BackColor2 = DefaultGroupHeaderBottomBackColor;
			OutlineColor = DefaultGroupHeaderOutlineColor;
			RoundCornerRadius = DefaultGroupHeaderCornerRadius;
			TitleColor = DefaultGroupHeaderTitleColor;

		}

		/// <summary>
		/// Draws two stacked chevrons whose apex moves up (expanded) or down (collapsed). For a
		/// 16x16 rc at the origin, offsetY is 6, offsetX is 4 and offsetY2 is 3. The upper chevron
		/// spans (4,6) to (12,6) with its apex at (8,3) or (8,9), and the lower one spans (4,10) to
		/// (12,10) with its apex at (8,7) or (8,13).
		/// </summary>
		public override void PaintTail(Graphics g, Rectangle rc)
		{
			Pen pen = new Pen(TailColor, 2f);
			int offsetY = (int)(rc.Height * 0.4f);
			int offsetX = rc.Width / 4;
			int	offsetY2 = (int)(rc.Height * 0.2f);

			Point[] pts = new Point[3];
			pts[0] = new Point(rc.Left + offsetX, rc.Top + offsetY);
			pts[2] = new Point(rc.Right - offsetX, rc.Top +  offsetY);
			pts[1] = new Point(0,0);
			if(IsExpanded)
			{
				pts[1] = new Point((rc.Left + rc.Right)/2, pts[0].Y - offsetY2);
			}
			else
			{
				pts[1] = new Point((rc.Left + rc.Right)/2, pts[0].Y + offsetY2);
			}
			g.DrawLines(pen, pts);

			pts[0] = new Point(rc.Left + offsetX, rc.Bottom - offsetY);
			pts[2] =new Point(rc.Right - offsetX, rc.Bottom -  offsetY);
			pts[1] = new Point(0,0);
			if(IsExpanded)
			{
				pts[1] = new Point((rc.Left + rc.Right)/2, pts[0].Y - offsetY2);
			}
			else
			{
				pts[1] = new Point((rc.Left + rc.Right)/2, pts[0].Y + offsetY2);
			}
			g.DrawLines(pen, pts);
			pen.Dispose();
		}
	}

	internal class CategoryHeaderCtrl :  HeaderCtrl
	{
		public CategoryHeaderCtrl() : base()
		{
		}

		public CategoryHeaderCtrl(string strTitle) : base()
		{
			Title = strTitle;
		}

		/// <summary>
		/// A zero radius makes the inherited DoPaint take the square FillRectangle/DrawRectangle
		/// path. ResetFontAndSize then rebuilds the title font.
		/// </summary>
		public override void PrepareProperty()
		{
			base.PrepareProperty ();
			RoundCornerRadius = 0;
			ResetFontAndSize();
		}

		/// <summary>
		/// Draws one chevron across the vertical middle. For a 16x16 rc, the ends are (4,8) and
		/// (12,8), and the apex is (8,4) when expanded or (8,12) when collapsed.
		/// </summary>
		public override void PaintTail(Graphics g, Rectangle rc)
		{
			Pen pen = new Pen(TailColor, 2f);
			Point[] pts = new Point[3];
			pts[0] = new Point(rc.Left + rc.Width / 4, (rc.Top + rc.Bottom) / 2);
			pts[2] = new Point(rc.Right - rc.Width / 4,(rc.Top + rc.Bottom) / 2);
			pts[1] = new Point(0,0);
			if(IsExpanded)
			{
				pts[1] = new Point((rc.Left + rc.Right) / 2, rc.Top + rc.Height / 4);
			}
			else
			{
				pts[1] = new Point((rc.Left + rc.Right) / 2, rc.Bottom - rc.Height / 4);
			}
			g.DrawLines(pen, pts);
			pen.Dispose();
		}
	}
}
