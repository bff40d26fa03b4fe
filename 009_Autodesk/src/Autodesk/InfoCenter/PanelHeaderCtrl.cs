/*
 * A panel header that can grow a tab above its caption band. ShowTab and CloseTab store the tab
 * rectangle, icon and dropdown flag and then call ResetFontAndSize, which enlarges Height and
 * rebuilds the window Region. CaptionY and CaptionHeight split the control into the tab band on
 * top and the caption below. DoPaint uses them to place the title and the tail, and
 * HeaderCtrl.OnMouseClick uses them to hit-test the tail. While a tab is shown, GetClientPath
 * returns null, so PaintOutline builds its own outline around both the tab and the caption.
 */
namespace Autodesk.InfoCenter
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Resources;

	internal class PanelHeaderCtrl : HeaderCtrl
	{
		static Color DefaultPanelHeaderBackColor1 = Color.FromArgb(63, 73, 83);
		static Color DefaultPanelHeaderBackColor2 = Color.FromArgb(151, 161, 171);
		static Color DefaultPanelHeaderOutlineColor = Color.FromArgb(119,119,119);
		static Color DefaultPanelHeaderTitleColor = Color.White;
		/// <summary>
		/// These share names with HeaderCtrl's private statics, but HeaderCtrl's mouse handlers
		/// read their own copies. These values apply only where this class reads them.
		/// </summary>
		static Color DefaultHeaderActiveTailColor = Color.FromArgb(200, 200, 200);
		static Color DefaultHeaderInactiveTailColor = Color.FromArgb(140,140,140);
		static int DefaultPanelHeaderCornerRadius = 3;

		/// <summary>
		/// mTabRect uses control coordinates with the tab along the top. CloseTab leaves mTabRect
		/// in place, but CaptionY and CaptionHeight ignore it once mTab is false.
		/// </summary>
		bool mTab;
		Rectangle mTabRect;
		Icon mTabIcon;
		bool mDropDown;

		public PanelHeaderCtrl() : base()
		{
		}

		public PanelHeaderCtrl(string strTitle) : base()
		{
			Title = strTitle;
		}

		/// <summary>
		/// Adds 3 pixels, plus the tab height when a tab is shown, to the Height left by the base
		/// reset. For example, a base height of 20 with an 18 px tab gives 41. The Region is
		/// rebuilt afterwards so that it covers the new size.
		/// </summary>
		public override void ResetFontAndSize()
		{
			base.ResetFontAndSize ();
			
			Height += 3;
			if(mTab)
			{
				Height += mTabRect.Height;
			}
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

			RoundCornerRadius = DefaultPanelHeaderCornerRadius;
			ElementMargin = 2;
			BackColor1 = DefaultBackColor1;
			BackColor2 = DefaultBackColor2;
			OutlineColor = DefaultPanelHeaderOutlineColor;
			TitleColor = DefaultPanelHeaderTitleColor;
			TailColor = DefaultHeaderInactiveTailColor;

			Title = null;
			BeginIcon = null;
			EndIcon = null;
		}

		/// <summary>
		/// The horizontal gradient with a bell shape centred at 0.5 peaks in BackColor2 at
		/// mid-width and fades to BackColor1 at both ends. The fill uses the tab-aware region when
		/// there is one and the plain client rectangle otherwise.
		/// </summary>
		public override void DoPaint(Graphics g)
		{
			int height = CaptionHeight;
			int top = CaptionY;

			Region rgn = GetClientRegion();
			
			LinearGradientBrush lb = new LinearGradientBrush(new Rectangle(0,0,Width, Height), 
				BackColor1, BackColor2, LinearGradientMode.Horizontal);
			lb.SetSigmaBellShape(0.5f);
			if(rgn != null)
			{
				g.FillRegion(lb, rgn);
			}
			else
			{
				g.FillRectangle(lb, ClientRectangle);
			}
			PaintOutline(g);
			if(mTab)
			{
				if(mTabIcon != null)
				{
					// The icon fills the whole tab unless the tab is a dropdown wider than it is
					// tall. In that case the icon takes a square on the left and a small arrow is
					// drawn near the right edge.
					if(!mDropDown || (mTabRect.Width <= (mTabRect.Height - 2)))
					{
						g.DrawIcon(mTabIcon, mTabRect);
					}
					else
					{
						int margin = 4;
						int spitHeight = 2;
						int indent = 3;
						Rectangle rcIcon = new Rectangle(mTabRect.Left, mTabRect.Top,mTabRect.Height, mTabRect.Height);
						Rectangle rcSpit = new Rectangle(mTabRect.Right - margin - 2 * indent, mTabRect.Top,mTabRect.Right, mTabRect.Height);
						g.DrawIcon(mTabIcon, rcIcon);
						Point[] pts = new Point[3];
						// Example: for a tab at (10,0,40,20), rcSpit.Left is 50 - 4 - 6 = 40, so
						// the arrow points are (43,9), (47,9) and (45,11).
						pts[0] = new Point(rcSpit.Left + indent, rcSpit.Height / 2 - spitHeight / 2);
						pts[1] = new Point(rcSpit.Left + margin + indent, pts[0].Y);
						pts[2] = new Point(rcSpit.Left + indent + margin / 2, mTabRect.Height / 2 + spitHeight / 2);
						Brush br = new SolidBrush(SystemColors.ControlLightLight);
						g.FillPolygon(br, pts);
					}
				}
			}

			Point pt = new Point(ElementMargin, top);
		
			int ofsHeight = height;
			if(BeginIcon != null)
			{
				g.DrawIcon(BeginIcon, new Rectangle(pt.X, pt.Y + ElementMargin / 2, 
					ofsHeight - ElementMargin, ofsHeight - ElementMargin));
				pt.X += ofsHeight;
			}
			Rectangle rectText = new Rectangle(pt.X, pt.Y, Width - pt.X, height);
			StringFormat sf = new StringFormat();
			sf.LineAlignment = StringAlignment.Center;

			// Drawing the title first in black, offset one pixel down and right, gives it a drop
			// shadow behind the coloured text.
			rectText.Offset(1, 1);
			Brush shadowBrush = new SolidBrush(Color.Black);
			g.DrawString(Title, TitleFont, shadowBrush, rectText, sf);
			rectText.Offset(-1, -1);
			
			Brush textBrush = new SolidBrush(TitleColor);
			g.DrawString(Title, TitleFont, textBrush, rectText, sf);
			pt.X += (int)g.MeasureString(Title, TitleFont).Width;

			// The tail is a square the height of the caption, placed on the right at the caption's
			// top, matching the rectangle OnMouseClick hit-tests.
			PaintTail(g, new Rectangle(Width - ofsHeight, pt.Y, ofsHeight, ofsHeight));

			lb.Dispose();
			shadowBrush.Dispose();
			textBrush.Dispose();
			sf.Dispose();

		}

		/// <summary>
		/// Without a tab, the client path from GetClientPath is drawn as is. With a tab, four paths
		/// are drawn: the caption body, which skips its top-left or top-right arc where the tab is
		/// flush with that side; the tab's top with rounded corners; and left and right join
		/// pieces. Each join piece is either a short vertical stub when the tab touches that edge
		/// or a quarter arc curving into the caption.
		/// </summary>
		public void PaintOutline(Graphics g)
		{
			Pen pen = new Pen(OutlineColor, 1.0f);
			GraphicsPath path = GetClientPath();
			if(path != null)
			{
				g.DrawPath(pen, path);
				return;
			}
			int dia = 2 * RoundCornerRadius;
			GraphicsPath gpHeader = new GraphicsPath();
			if (mTabRect.Right != Width)
				{
				gpHeader.AddLine(new Point(mTabRect.Right + RoundCornerRadius, mTabRect.Bottom),
					new Point(Width - RoundCornerRadius, mTabRect.Bottom));
				gpHeader.AddArc(new Rectangle(Width - dia, CaptionY, dia, dia), 270, 90f);
				}
			gpHeader.AddLine(new Point(Width - 1, CaptionY + RoundCornerRadius),
				new Point(Width - 1, Height));
			gpHeader.AddLine(new Point(Width - 1, Height), new Point(0, Height));
			gpHeader.AddLine(new Point(0, Height), new Point(0, CaptionY + RoundCornerRadius));
			if (mTabRect.Left != 0)
				{
				gpHeader.AddArc(new Rectangle(0, CaptionY, dia, dia), 180, 90f);
				gpHeader.AddLine(new Point(RoundCornerRadius, CaptionY),
					new Point(mTabRect.Left - RoundCornerRadius, CaptionY));
				}
			g.DrawPath(pen, gpHeader); 
            
			GraphicsPath gpTab = new GraphicsPath();
			gpTab.AddLine(new Point(mTabRect.Left, mTabRect.Bottom - RoundCornerRadius),
				new Point(mTabRect.Left, mTabRect.Top + RoundCornerRadius));
			gpTab.AddArc(new Rectangle(mTabRect.Left, mTabRect.Top, dia, dia), 180, 90f);
			gpTab.AddLine(new Point(mTabRect.Left + RoundCornerRadius, mTabRect.Top),
				new Point(mTabRect.Right - RoundCornerRadius, mTabRect.Top));
			gpTab.AddArc(new Rectangle(mTabRect.Right - dia, mTabRect.Top, dia, dia), 270, 90f);
			gpTab.AddLine(new Point(mTabRect.Right - 1, mTabRect.Top + RoundCornerRadius),
				new Point(mTabRect.Right - 1, mTabRect.Bottom - RoundCornerRadius));
			g.DrawPath(pen, gpTab); 

			GraphicsPath gpLeft = new GraphicsPath();
			if (mTabRect.Left == 0)
				{
				gpLeft.AddLine(new Point(0, CaptionY + dia), new Point(0, CaptionY - dia));
				}
			else
				{
				gpLeft.AddArc(new Rectangle(mTabRect.Left - dia - 1, mTabRect.Bottom - dia, dia, dia), 0, 90f);
				}
			g.DrawPath(pen, gpLeft); 

			GraphicsPath gpRight = new GraphicsPath();
			if (mTabRect.Right == Width)
				{
				gpRight.AddLine(new Point(Width - 1, CaptionY + dia), new Point(Width - 1, CaptionY - dia));
				}
			else
				{
				gpRight.AddArc(new Rectangle(mTabRect.Right, mTabRect.Bottom - dia, dia, dia), 90, 90f);
				}
			g.DrawPath(pen, gpRight); 
		}

		/// <summary>
		/// Draws an X whose ends are inset by a quarter of the rectangle on each side. For a 16x16
		/// rc, the lines run from (4,4) to (12,12) and from (12,4) to (4,12).
		/// </summary>
		public override void PaintTail(Graphics g, Rectangle rc)
		{
			Pen pen = new Pen(TailColor, 2f);
			Point pt1 = new Point(rc.Left + rc.Width / 4, rc.Top + rc.Height / 4);
			Point pt2 = new Point(rc.Right - rc.Width / 4, rc.Bottom - rc.Height / 4);
			Point pt3 = new Point(rc.Right - rc.Width / 4, rc.Top + rc.Height / 4);
			Point pt4 = new Point(rc.Left + rc.Width / 4, rc.Bottom - rc.Height / 4);
			g.DrawLine(pen, pt1, pt2);
			g.DrawLine(pen, pt3, pt4);
			pen.Dispose();
		}

		/// <summary>
		/// Without a tab, the base region is returned, and a zero radius yields null. Otherwise the
		/// caption's rounded rectangle is joined with a plain rectangle from mid-caption down, so
		/// the bottom corners are square. The tab's rounded rectangle, extended down by the full
		/// Height, is added to that.
		/// </summary>
		public override Region GetClientRegion()
		{
			if(!mTab)
			{
				return base.GetClientRegion ();
			}

			if(RoundCornerRadius == 0)
			{
				return null;
			}

			int height = CaptionHeight;
			int top = CaptionY;

			Region rgn = RegionWorker.GetRoundedRectRgn (new Rectangle(0, top, Width + 1, height),
				RoundCornerRadius);
			if(rgn == null)
			{
				return null;
			}
			Region rgnTmp = new Region(new Rectangle(0, top + height / 2, Width, height));
			rgn.Union(rgnTmp);

			Region tabRgn;
			tabRgn = RegionWorker.GetRoundedRectRgn (new Rectangle(mTabRect.Location.X, mTabRect.Location.Y,
				mTabRect.Width + 1, Height), RoundCornerRadius);
			rgn.Union(tabRgn);

			Point ptTemp = mTabRect.Location;
			if(ptTemp.X != 0)
			{
				// With radius 3 this dia is 9. The 9x9 square against the tab's side, above the
				// caption top, minus the rounded corner of the larger square, leaves a sliver.
				// Adding that sliver fills the inside corner where the tab meets the caption.
				int dia = 3 * RoundCornerRadius;
				Rectangle temp = new Rectangle(mTabRect.Left - 2 * dia, top - 2 * dia, 2 * dia + 1, 2 * dia + 1);
				Region rgnJoin = RegionWorker.GetRoundedRectRgn (temp, RoundCornerRadius);
				Rectangle temp2 = new Rectangle(mTabRect.Left - dia, top - dia, dia, dia);
				Region rgnRemove = new Region(temp2);
				rgnRemove.Exclude(rgnJoin);
				rgn.Union(rgnRemove);
			}
			ptTemp = mTabRect.Location;
			if(ptTemp.X + mTabRect.Width != Width)
			{
				int dia = 3 * RoundCornerRadius;
				Rectangle temp = new Rectangle(mTabRect.Right, top - 2 * dia, 2 * dia, 2 * dia + 1);
				Region rgnJoin = RegionWorker.GetRoundedRectRgn (temp, RoundCornerRadius);
				Rectangle temp2 = new Rectangle(mTabRect.Right, top - dia, dia, dia);
				Region rgnRemove = new Region(temp2);
				rgnRemove.Exclude(rgnJoin);
				rgn.Union(rgnRemove);
			}
			return rgn;
		}

		/// <summary>
		/// Returning null while a tab is shown makes PaintOutline draw its tab-shaped outline
		/// instead of the plain rounded path.
		/// </summary>
		public override GraphicsPath GetClientPath()
		{
			if(IsDrawTab)
			{
				return null;
			}
			return base.GetClientPath ();
		}

		/// <summary>
		/// The tab rectangle is expected at the top of the control. ResetFontAndSize then adds its
		/// height to Height and rebuilds the Region.
		/// </summary>
		public void ShowTab(Rectangle rcTab, Icon icTab, bool bDropDown)
		{
			mTab = true;
			mTabRect = rcTab;
			mTabIcon = icTab;
			mDropDown = bDropDown;
			ResetFontAndSize();
		}

		public void CloseTab()
		{
			mTab = false;
			mDropDown = false;
			mTabIcon = null;
			ResetFontAndSize();
		}

		public bool IsDrawTab
		{
			get
			{
				return mTab;
			}
		}

		/// <summary>
		/// Example: with Height 41 and an 18 px tab, CaptionY is 18 and CaptionHeight is 23.
		/// Without a tab they are 0 and Height.
		/// </summary>
		public int CaptionY
		{
			get
			{
				if(!mTab)
				{
					return 0;
				}
				return mTabRect.Height;
			}
		}

		public int CaptionHeight
		{
			get
			{
				if(!mTab)
				{
					return Height;
				}
				return Height - mTabRect.Height;
			}
		}
	}
}
