// Stand-in for the host CAD program's in-place editor (Autodesk.AutoCAD.Internal.Forms): a text box laid over an item
// of a list; Enter or leaving it asks the updater to check and take the text, Escape drops it.
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Internal.Forms
{
    public interface IInPlaceEditUpdater
    {
        bool IpeIsValidText(InPlaceEditControl edit, string text);
        void IpeUpdateText(InPlaceEditControl edit, string text);
    }

    public partial class InPlaceEditControl : TextBox
    {
        private readonly IInPlaceEditUpdater updater;

        public InPlaceEditControl(IInPlaceEditUpdater updater)
        {
            this.updater = updater;
            Visible = false;
        }

        /// <summary>The text the edit began with.</summary>
        public string OriginalText { get; private set; }

        public void BeginEdit(Rectangle bounds, string text)
        {
            OriginalText = Text = text;
            Bounds = bounds;
            Visible = true;
            Focus();
            SelectAll();
        }

        /// <summary>Ends the edit; the text is taken when asked and the updater finds it valid.</summary>
        private void EndEdit(bool accept)
        {
            if (!Visible) return;
            Visible = false;
            if (accept && updater.IpeIsValidText(this, Text)) updater.IpeUpdateText(this, Text);
            Parent?.Focus();
        }

        protected override bool IsInputKey(Keys keyData) => keyData == Keys.Enter || keyData == Keys.Escape || base.IsInputKey(keyData);

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                EndEdit(e.KeyCode == Keys.Enter);
                e.Handled = e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnLeave(System.EventArgs e)
        {
            EndEdit(true);
            base.OnLeave(e);
        }
    }
}
