/*
 * Limits a text box to two characters typed as digits; OnKeyPress swallows every other key except
 * Backspace and Enter.
 */
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    class InfoNumTextBox : TextBox
    {
        public InfoNumTextBox()
        {
            MaxLength = 2;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar < '0' || e.KeyChar > '9')
            {
                if (e.KeyChar != (char)8 && e.KeyChar != (char)Keys.Enter)
                {
                    e.KeyChar = (char)Keys.Enter;
                    // Setting Handled stops the rejected key from being inserted into the text.
                    e.Handled = true;
                }
            }

            base.OnKeyPress(e);
        }
    }
}
