/*
 * Owner-drawn button that paints an icon square at its left edge and its text to the right of it.
 * It keeps its own visual state in mBtnState. The mouse overrides change that state and call
 * Invalidate, and the focus overrides change it without repainting. OnPaint lets the base Button
 * draw and then runs DoPaint, which fills and borders the background, then draws the icon, then
 * the text. A '&' in the text is rendered by underlining the character after it, drawn piece by
 * piece. On mouse-up the button calls the parameterless mClicked callback, unless it is Disabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    internal class IconTextButton : Button
    {
        /// <summary>
        /// Public so that callers can set Disabled or Hide. Disabled blocks every mouse-driven
        /// change, and the focus handlers leave both Disabled and Hide untouched.
        /// </summary>
        public ButtonState mBtnState;
        private Icon mTextIcon;

        public delegate void ClickedEventHandler ();
        /// <summary>
        /// Invoked from OnMouseUp with no arguments; it stays null until a caller assigns it.
        /// </summary>
        public IconTextButton.ClickedEventHandler    mClicked;

        public IconTextButton ()
        {
        }

        public IconTextButton (string strTitle, Icon icon)
        {
            this.Text = strTitle;
            mTextIcon = icon;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            if (mBtnState == ButtonState.Disabled)
            {
                return;
            }
            mBtnState = ButtonState.MouseHover;
            this.Invalidate ();
        }

        /// <summary>
        /// The pushed state also shifts the icon and the text by one pixel when they are painted.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            if (mBtnState == ButtonState.Disabled)
            {
                return;
            }
            mBtnState = ButtonState.MousePushed;
            this.Invalidate ();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (mBtnState == ButtonState.Disabled)
            {
                return;
            }
            mBtnState = ButtonState.Normal;
            this.Invalidate ();
        }

        /// <summary>
        /// The hover state is set without Invalidate, so the raised border shows on the next paint.
        /// </summary>
        protected override void OnGotFocus (EventArgs e)
        {
            base.OnGotFocus (e);
            if (mBtnState != ButtonState.Disabled &&
                mBtnState != ButtonState.Hide)
            {
                mBtnState = ButtonState.MouseHover;
            }
        }

        protected override void OnLostFocus (EventArgs e)
        {
            base.OnLostFocus (e);
            if (mBtnState != ButtonState.Disabled &&
                mBtnState != ButtonState.Hide)
            {
                mBtnState = ButtonState.Normal;
            }
        }

        /// <summary>
        /// The state returns to hover before the callback runs. The callback fires wherever the
        /// pointer is released, as long as the button is not Disabled.
        /// </summary>
        protected override void OnMouseUp (MouseEventArgs mevent)
        {
            if (mBtnState == ButtonState.Disabled)
            {
                return;
            }
            mBtnState = ButtonState.MouseHover;
            Invalidate ();
            if (mClicked != null)
            {
                mClicked();
            }
        }

        protected override void OnPaint (PaintEventArgs pevent)
        {
            base.OnPaint(pevent);

            Graphics g = pevent.Graphics;
            DoPaint (g);
        }

        /// <summary>
        /// The whole client area is filled with BackColor first, so anything drawn earlier in this
        /// paint is covered.
        /// </summary>
        public void PaintBorder (Graphics g)
        {
            Color back = this.BackColor; 
            Rectangle rc = new Rectangle (0, 0, this.Width, this.Height);
            Pen pen1 = new Pen (Color.White, 2);
            Pen pen2 = new Pen (Color.DarkGray, 2);
            Point[] ps1 = new Point[3];
            Point[] ps2 = new Point[3];
            Brush brush = new SolidBrush (back);
            
            g.FillRectangle (brush, rc);
            switch (mBtnState)
            {
            // Pushed: top and left edges dark gray, bottom and right white, giving a sunken look.
            case ButtonState.MousePushed:
                ps2[0] = new Point (0, this.Height);
                ps2[1] = new Point (this.Width, this.Height);
                ps2[2] = new Point (this.Width, 0);
                                                 
                ps1[0] = new Point (this.Width, 0);
                ps1[1] = new Point (0, 0);
                ps1[2] = new Point (0, this.Height);
                break;                           
            // Hover: right and bottom edges dark gray, top and left white, giving a raised look.
            case ButtonState.MouseHover:         
                ps2[0] = new Point (0, this.Height);
                ps2[1] = new Point (0, 0);
                ps2[2] = new Point (this.Width, 0);
                                                 
                ps1[0] = new Point (this.Width, 0);
                ps1[1] = new Point (this.Width, this.Height);
                ps1[2] = new Point (0, this.Height);
                break;
            default:
                // Every other state gets only the background fill and no border.
                return;
            }
            g.DrawLines (pen2, ps1);
            g.DrawLines (pen1, ps2);
        }

        public void PaintIcon (Graphics g)
        {
            if (mTextIcon == null)
            {
                return;
            }
            Rectangle rc = new Rectangle (0, 0, this.Width, this.Height);
            int iIconBtnLeftSpace = 0;
            // A square whose side equals the button's height, at the left edge. The inset is 0, so
            // the square touches the top and left edges.
            Rectangle rcButton = new Rectangle (rc.Left  + iIconBtnLeftSpace,
                rc.Top + iIconBtnLeftSpace,
                rc.Height - 2 * iIconBtnLeftSpace,
                rc.Height - 2 * iIconBtnLeftSpace);  

            if (mBtnState == ButtonState.MousePushed)
            {
                rcButton.Offset (1, 1);
            }

            Image img = mTextIcon.ToBitmap();
            // The bitmap is rescaled to the square for the disabled drawing path only; otherwise
            // the icon itself is drawn into the square.
            img = new Bitmap(img, new Size(rcButton.Width, rcButton.Height));
            if (mBtnState == ButtonState.Disabled)
            {
                ControlPaint.DrawImageDisabled(g, img, rcButton.X, rcButton.Y, Color.Gray);
            }
            else
            {
                g.DrawIcon(mTextIcon, rcButton);
            }
        }

        public void PaintText (Graphics g)
        {
            if (Text == null || Text == "")
            {
                return;
            }
            Color cr = Color.Black;
            int iBtnImgSize = Height;
            StringFormat sfH = new StringFormat ();
            sfH.LineAlignment = StringAlignment.Center;
            sfH.Alignment = StringAlignment.Near;
            // The text area begins right after the icon square. Example: Width 120 and Height 24
            // give a rectangle at X 24 that is 96 wide.
            Rectangle rcText = new Rectangle (iBtnImgSize, 0, 
                Width - iBtnImgSize, Height);
            if (mBtnState == ButtonState.MousePushed)
            {
                rcText.Offset (1, 1);
            }
            Brush brText = new SolidBrush (cr);
            Font font = this.Font;

            // Text containing a usable '&' is drawn by PaintMnemonic; everything else is drawn in
            // black, vertically centred.
            if (!PaintMnemonic (g, rcText))
            {
                g.DrawString(Text, font, brText, rcText, sfH);//centered vertically
            }
        }

        public bool PaintMnemonic (Graphics g, Rectangle rcTitle)
        {
            // Only the first '&' is handled. It returns false when there is no '&' or the '&' is
            // the last character, so the caller draws the text plainly. Example: "Sa&ve" splits
            // into "Sa", an underlined "v", and "e".
            int index = Text.IndexOf ('&');
            if (index == -1 || index == Text.Length-1)
            {
                return false;
            }
            // Disabled pieces are drawn greyed against ButtonFace.
            Color textBackColor = SystemColors.ButtonFace;
            Brush brush = new SolidBrush(ForeColor);
            String prefix = Text.Substring(0, index);
            String extractChar = Text.Substring(index + 1, 1);
            String suffix = "";
            // A suffix exists only when at least one character follows the underlined one.
            if (index + 1 < Text.Length - 1)
                suffix = Text.Substring(index + 2);
            // Measures the full text without the '&', as a reference for placing the suffix.
            SizeF titleSize = g.MeasureString(prefix + extractChar + suffix, this.Font);
            StringFormat sf1 = new StringFormat();
            sf1.Alignment = StringAlignment.Near;
            sf1.LineAlignment = StringAlignment.Center;
            SizeF prefixSize = new SizeF(0, 0);
            if (prefix != "")
            {
                prefixSize = g.MeasureString(prefix, this.Font);
                if (mBtnState == ButtonState.Disabled)
                {
                    ControlPaint.DrawStringDisabled(g, prefix, this.Font, textBackColor, rcTitle, sf1);
                }
                else
                {
                    g.DrawString(prefix, this.Font, brush, rcTitle, sf1);
                }
            }

            Font underLinefont = new Font(this.Font.Name, this.Font.Size, FontStyle.Underline);
            SizeF extracharSize = g.MeasureString(extractChar, underLinefont);
            SizeF suffixSize = g.MeasureString(suffix, this.Font);
            rcTitle = new Rectangle(rcTitle.X + (int)prefixSize.Width, rcTitle.Top, rcTitle.Width - (int)prefixSize.Width, rcTitle.Height);
            if (mBtnState == ButtonState.Disabled)
            {
                ControlPaint.DrawStringDisabled(g, extractChar, underLinefont, textBackColor, rcTitle, sf1);
            }
            else
            {
                g.DrawString(extractChar, underLinefont, brush, rcTitle, sf1);
            }

            // MeasureString pads every measurement, so the three pieces measured on their own sum
            // wider than the whole string. iremain is that difference, and it is added to the
            // suffix's left edge.
            int iremain = (int)titleSize.Width - (int)prefixSize.Width - (int)extracharSize.Width - (int)suffixSize.Width;
            rcTitle = new Rectangle(rcTitle.X + (int)extracharSize.Width + iremain, rcTitle.Top, rcTitle.Width - (int)extracharSize.Width - iremain, rcTitle.Height);
            if (suffix != "")
            {
                if (mBtnState == ButtonState.Disabled)
                {
                    ControlPaint.DrawStringDisabled(g, suffix, this.Font, textBackColor, rcTitle, sf1);
                }
                else
                {
                    g.DrawString(suffix, this.Font, brush, rcTitle, sf1);
                }
            }

            return true;
        }

        public void DoPaint (Graphics g)
        {
            // The order matters: the border step fills the background, so the icon and text must
            // come after it.
            PaintBorder (g);
            PaintIcon (g);
            PaintText (g);
        }

        /// <summary>
        /// Write-only, and the setter does not repaint, so the new icon appears on the next paint.
        /// </summary>
        public Icon TextIcon
        {
            set
            {
                mTextIcon = value;
            }
        }
    }
}
