using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The window under the toolbar that shows one panel of results: search results, the
    /// communication center or the favorites.
    /// </summary>
    internal class InfoPalette : Form
    {
        public PaletteType Type;
        public bool mAnimateEffect;
        public LinkItemTailClickedEventHandler mLinkItemTailClicked;

        private PanelCtrl mPanel;

        public InfoPalette(PaletteType type, bool animateEffect, LinkItemTailClickedEventHandler tailClicked)
        {
            Type = type;
            mAnimateEffect = animateEffect;
            mLinkItemTailClicked = tailClicked;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.White;
        }

        /// <summary>
        /// Builds the panel's controls from the node; the footer's Settings button calls settings,
        /// its Close button and the panel's tail close the palette.
        /// </summary>
        public void ShowPanel(PanelNode node, GradientBackButton.ClickedEventHandler settings)
        {
            Controls.Clear();
            mPanel = new PanelCtrl(node);
            mPanel.mPalette = this;
            mPanel.StandardWidth = InfoToolbar.INFO_TOOLBAR_WIDTH;
            Controls.Add(mPanel);
            mPanel.GenerateCtrlFromInfo();
            mPanel.SettingsClicked = settings;
            mPanel.CloseClicked = new GradientBackButton.ClickedEventHandler(Close);
            mPanel.mExit = new PanelCtrl.ExitEventHandler(Close);
            mPanel.Resize += new EventHandler(OnPanelResize);
            OnPanelResize(this, EventArgs.Empty);
        }

        private void OnPanelResize(object sender, EventArgs e)
        {
            ClientSize = mPanel.Size;
        }
    }
}
