/*
 * A single-line toolbar text box that raises ItemClicked with its current text when Return is
 * pressed and suggests completions from a custom list it owns. After it loses focus, the next
 * mouse release selects all of its text, so clicking back in picks the whole query. Its height
 * follows the toolbar height, both at construction and through ResetSize.
 */
using System;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    class InfoTextBox : TextBox, IInfoToolbarElement
    {
        #region Private Variables
        internal static int TEXTBOX_WIDTH = 160;
        internal static int TEXTBOX_HEIGHT = InfoToolbar.INFO_TOOLBAR_HEIGHT;
        internal static int TEXTBOX_WIDTH_BGFT =204;
        /// <summary>
        /// Set when focus is lost and cleared on the next mouse-up, so only the first click after
        /// refocusing selects all.
        /// </summary>
        bool mSelectAll;
        #endregion

        #region Private functions overrides
       
        /// <summary>
        /// Return is caught here, before the base class can treat it as a dialog key, and returning
        /// true marks it handled; other keys pass through. Subscribers get the box's Text and
        /// false.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                //fire the event:
                if (mItemClicked != null)
                {
                    mItemClicked(this, new InfoToolbarItemClickedEventArgs(this.Text, false ));
                }
                return true;
                
            }
            return base.ProcessDialogKey(keyData);
        }
       /// <summary>
        /// C'tor
       /// </summary>
        public InfoTextBox()
        {
            this.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.AutoCompleteSource = AutoCompleteSource.CustomSource;
            // The suggestion list starts empty, so nothing is suggested until strings are added to
            // AutoCompleteCustomSource.
            this.AutoCompleteCustomSource = new AutoCompleteStringCollection();

            this.BorderStyle = BorderStyle.FixedSingle;
            // AutoSize must be off, or a single-line TextBox keeps its font-based height and
            // ignores the Height set next.
            this.AutoSize = false;
            this.Height = TEXTBOX_HEIGHT;
            this.ForeColor = System.Drawing.SystemColors.GrayText;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "QueryBox";

        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            // Select-all runs after the base handling, and the flag is cleared on every mouse-up,
            // whether or not it was set.
            base.OnMouseUp(mevent);
            if (mSelectAll)
            {
                this.SelectAll();
            }
            mSelectAll = false;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            mSelectAll = true;
        }

        #endregion

        public void ResetSize()
        {
            // TEXTBOX_HEIGHT is static, so this updates the value for every instance, but only
            // this instance's Height is changed.
            TEXTBOX_HEIGHT = InfoToolbar.INFO_TOOLBAR_HEIGHT;
            this.Height = TEXTBOX_HEIGHT;
        }



        #region Public events
        private event EventHandler<InfoToolbarItemClickedEventArgs> mItemClicked;
        public event EventHandler<InfoToolbarItemClickedEventArgs> ItemClicked
        {
            add
            {
                mItemClicked += value;
            }
            remove
            {
                mItemClicked -= value;
            }
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Always reports false, and the setter ignores its value.
        /// </summary>
        public bool PanelDisplayActive
        {
            get
            {
                // never the case for this object:
                // interface implementation stub only
                return false;
            }

            set
            {
                // noop;
                // interface implementation stub only
            }
        }
        #endregion

    }
}
