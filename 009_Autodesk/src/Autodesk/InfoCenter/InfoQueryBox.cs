using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The toolbar's search element: the query text box and the search button beside it. Enter
    /// in the box and a click on the button both raise ItemClicked with the query text. At its
    /// minimum width only the button shows.
    /// </summary>
    class InfoQueryBox : UserControl, IInfoToolbarElement
    {
        private InfoTextBox mTextBox;
        private InfoToolbarButtonEx mButton;

        public event EventHandler<EventArgs> QueryBoxFocusChanged;
        public event EventHandler<InfoToolbarItemClickedEventArgs> ItemClicked;

        public InfoQueryBox()
        {
            mTextBox = new InfoTextBox();
            mButton = new InfoToolbarButtonEx((Icon)LocalResources.GetObject("OnLine"));

            SuspendLayout();
            Margin = new Padding(0);
            Padding = new Padding(0);
            BackColor = Color.Transparent;
            Controls.Add(mTextBox);
            Controls.Add(mButton);
            mTextBox.TabIndex = 0;
            mButton.TabIndex = 1;
            ResumeLayout(false);

            mTextBox.ItemClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnSearch);
            mButton.ItemClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnSearch);
            mTextBox.GotFocus += new EventHandler(OnFocusChanged);
            mTextBox.LostFocus += new EventHandler(OnFocusChanged);

            ResizeTo(InfoTextBox.TEXTBOX_WIDTH + mButton.Width);
        }

        public int MinWidth
        {
            get { return mButton.Width; }
        }

        /// <summary>
        /// True while the query box is being typed in.
        /// </summary>
        public bool KeepFocus
        {
            get { return mTextBox.Focused; }
        }

        public bool PanelDisplayActive
        {
            get { return mButton.PanelDisplayActive; }
            set { mButton.PanelDisplayActive = value; }
        }

        /// <summary>
        /// Puts the text in the box and searches for it, as if it had been typed.
        /// </summary>
        public void TriggerSearch(string text)
        {
            mTextBox.Text = text;
            OnSearch(this, null);
        }

        public void ResizeTo(int width)
        {
            width = Math.Max(width, MinWidth);
            mTextBox.Visible = width > MinWidth;
            mTextBox.Width = width - MinWidth;
            Width = width;
        }

        public void ResetSize()
        {
            mTextBox.ResetSize();
            mButton.ResetSize();
            mTextBox.Location = new Point(0, 0);
            mButton.Location = new Point(mTextBox.Visible ? mTextBox.Width : 0, 0);
            Height = InfoToolbar.INFO_TOOLBAR_HEIGHT;
        }

        private void OnSearch(object sender, InfoToolbarItemClickedEventArgs e)
        {
            if (ItemClicked != null)
                ItemClicked(this, new InfoToolbarItemClickedEventArgs(mTextBox.Text, false));
        }

        private void OnFocusChanged(object sender, EventArgs e)
        {
            if (QueryBoxFocusChanged != null)
                QueryBoxFocusChanged(this, e);
        }
    }
}
