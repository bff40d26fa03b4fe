using System.Windows.Forms;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Base of the settings dialog's panels: builds the controls, fills them from the panel's
    /// configuration, and writes them back on OK. Rows a panel shows are tagged with where they
    /// come from.
    /// </summary>
    public class SettingsPanel : UserControl
    {
        public static readonly string FromCADMgrName = "CADMgr";
        public static readonly string FromSettingsDlgName = "SettingsDlg";

        protected bool mNeedToUpdatePalette = false;
        protected bool mInitialized = false;

        /// <summary>
        /// Set when a change on the panel asks for the palette to be rebuilt.
        /// </summary>
        public bool IsNeedToUpdatePalette
        {
            get { return mNeedToUpdatePalette; }
            set { mNeedToUpdatePalette = value; }
        }

        protected void Init()
        {
            InitializeComponent();
            ConfigControl();
        }

        protected virtual void InitializeComponent() { }

        public virtual void ConfigControl() { }

        public virtual void SaveToConfiguration() { }

        public virtual void ValidateTextBox(TextBox tb) { }
    }
}
