/*
 * User control showing an optional 16-pixel icon followed by a LinkLabel. A click on the control
 * or on the label is forwarded to mClicked with this control as sender. Setting LinkIcon or
 * LinkText reruns CalculateLocation, which places the label after the icon and resizes the control
 * to end at the label's bottom-right corner. OnPaint draws only the icon, because the label is a
 * child control and draws itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Autodesk.InfoCenter
{
    public class QuickStartLinkCtrl : UserControl
    {
        private Icon mLinkIcon = null;
        /// <summary>
        /// Field initializers run before the constructor calls InitializeComponent, so the label
        /// starts with empty text read through LinkText.
        /// </summary>
        private string mLinkText = "";
        private Rectangle mIconRect;
        private System.Windows.Forms.LinkLabel mLinkLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer mComponents = null;
        /// <summary>
        /// Public delegate field; it stays null until a caller assigns it.
        /// </summary>
        public MouseEventHandler mClicked;
        private int mIconSize = 16;
        /// <summary>
        /// One pixel of space around the icon and between the icon and the label.
        /// </summary>
        private int mMargin = 1;

        public QuickStartLinkCtrl()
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
                if (mComponents != null)
                {
                    mComponents.Dispose();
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
            // 
            // QuickStartLinkCtrl
            //
            this.Cursor = Cursors.Hand;

            mLinkLabel = new LinkLabel();
            mLinkLabel.AutoSize = true;
            mLinkLabel.Text = LinkText;
            mLinkLabel.LinkColor = Color.FromArgb(84, 33, 200);
            mLinkLabel.ActiveLinkColor = mLinkLabel.LinkColor;
            mLinkLabel.MouseClick += LinkLabelMouseClick;

            CalculateLocation();

            this.Controls.Add(mLinkLabel);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            
            if (mClicked != null)
            {
                mClicked(this, e);
            }
        }

        /// <summary>
        /// The sender is replaced by this control, so handlers never see the inner LinkLabel.
        /// </summary>
        protected void LinkLabelMouseClick(object sender, MouseEventArgs e)
        {
            if (mClicked != null)
            {
                mClicked(this, e);
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
 	        base.OnPaint(e);
            Graphics g = e.Graphics;
            // The icon is drawn only when one is set; the label paints itself.
            if (mLinkIcon != null)
		    {
                g.DrawIcon(mLinkIcon, mIconRect);    
		    }
        }

        private void CalculateLocation()
        {
            // Example with an icon: the icon occupies (1, 1, 16, 16) and the label starts at X 18
            // (1 + 16 + 1). Without an icon the label starts at (1, 1).
            mIconRect = new Rectangle(mMargin, mMargin, mIconSize, mIconSize);
            if (mLinkIcon != null)
            {
                mLinkLabel.Location = new Point(mIconRect.Right + mMargin, mMargin);
                mLinkLabel.Size = new Size(this.Width - mIconRect.Width - 2 * mMargin, this.Height - 2 * mMargin);
            }
            else
            {
                mLinkLabel.Location = new Point(mMargin, mMargin);
                mLinkLabel.Size = new Size(this.Width - 2 * mMargin, mIconSize);
            }
            // The control ends exactly at the label's right and bottom edges, with no trailing
            // margin.
            Size = new Size(mLinkLabel.Right, mLinkLabel.Bottom);
        }

        public Icon LinkIcon
        {
            get
            {
                return mLinkIcon;
            }
            set
            {
                mLinkIcon = value;
                // Only the layout is recomputed; the icon is drawn on the next paint.
                CalculateLocation();
            }
        }

        public string LinkText
        {
            get
            {
                return mLinkText;
            }
            set
            {
                mLinkText = value;
                // The label text is updated before the layout so that the new size is based on the
                // new text.
                mLinkLabel.Text = value;
                CalculateLocation();
            }
        }
    }
}
