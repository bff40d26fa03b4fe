/*
 * First wizard page, choosing between a new extraction (optionally seeded from a template file)
 * and editing an existing one. TryNext copies the controls into the shared BeginPanelData and
 * checks the target file. When the settings source changes, it loads settings into the manager and
 * the wizard data. It then opens a stream on the chosen file before handing over to the base
 * class.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Create a new data extraction (optionally from an earlier one as template) saved to a .dxe
    /// file, or edit an existing .dxe file.
    /// </summary>
    public class BeginPanel : WizardPage
    {
        /// <summary>
        /// Source whose settings were last loaded, with empty meaning fresh defaults. The
        /// DxFileName null check still forces the first load when create without a template gives
        /// an empty source that equals this initial value.
        /// </summary>
        private string m_loaded = "";

        /// <summary>
        /// This page has no previous page, and Source is its next page.
        /// </summary>
        public BeginPanel(WizardManager wManager)
            : base(wManager, PageNames.Begin, null, PageNames.Source, false)
        {
            InitializeComponent();
            createRadio.Checked = true;
        }

        public override bool TryNext()
        {
            BeginPanelData begin = Data.BeginPanelData;
            begin.IsCreate = createRadio.Checked;
            begin.IsUsingTemplate = begin.IsCreate && templateCheckBox.Checked;
            begin.CreateTemplateFileName = templateTextBox.Text.Trim();
            begin.EditTemplateFileName = editTextBox.Text.Trim();
            string dxFileName = begin.IsCreate ? saveTextBox.Text.Trim() : begin.EditTemplateFileName;
            // In create mode the save name only has to be non-empty, while in edit mode the file
            // must already exist.
            if (dxFileName.Length == 0 || (!begin.IsCreate && !File.Exists(dxFileName)))
            {
                Message(string.Format(LocalResources.GetString("FileNotFound"), dxFileName));
                return false;
            }
            // A name without the extension gets it appended, so "report" becomes "report" plus the
            // extension. A name that already ends in it, in any case, is kept.
            if (begin.IsCreate && !dxFileName.EndsWith(DxExtractionSettings.Extension(), StringComparison.OrdinalIgnoreCase))
                dxFileName += DxExtractionSettings.Extension();
            // The settings come from the template when creating with the box checked, from nowhere
            // (fresh settings) when creating without it, and from the edited file itself in edit
            // mode.
            string source = begin.IsCreate ? (begin.IsUsingTemplate ? begin.CreateTemplateFileName : "") : dxFileName;
            // The settings are loaded again only when another file is chosen, so that going back
            // to this page keeps what the later pages hold.
            if (source != m_loaded || begin.DxFileName == null)
            {
                DxExtractionSettings settings = source.Length == 0 ? new DxExtractionSettings() : Manager.LoadDxFile(source);
                // m_loaded is not updated on this failure, so the next Next tries the load again.
                if (settings == null)
                {
                    Message(string.Format(LocalResources.GetString("FileNotFound"), source));
                    return false;
                }
                Manager.ExtractionSettings = settings;
                Data.IsUsingTemplate = source.Length > 0;
                Data.IsEditMode = !begin.IsCreate;
                Data.Load(settings);
                // Fresh settings start with every object type selected, while template settings
                // keep their own selection.
                Data.ObjectPanelData.SelectAllType = !Data.IsUsingTemplate;
                m_loaded = source;
            }
            Data.IsCreateDxeFile = begin.IsCreate;
            // The full path is stored, and the stream is opened on it, on every Next, including
            // when no reload happened.
            begin.DxFileName = Path.GetFullPath(dxFileName);
            Manager.OpenStream(begin.DxFileName);
            return base.TryNext();
        }

        private System.Windows.Forms.Label beginLabel;
        private System.Windows.Forms.RadioButton createRadio;
        private System.Windows.Forms.CheckBox templateCheckBox;
        private System.Windows.Forms.TextBox templateTextBox;
        private System.Windows.Forms.Label saveLabel;
        private System.Windows.Forms.TextBox saveTextBox;
        private System.Windows.Forms.RadioButton editRadio;
        private System.Windows.Forms.TextBox editTextBox;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BeginPanel));
            this.beginLabel = new System.Windows.Forms.Label();
            this.createRadio = new System.Windows.Forms.RadioButton();
            this.templateCheckBox = new System.Windows.Forms.CheckBox();
            this.templateTextBox = new System.Windows.Forms.TextBox();
            this.saveLabel = new System.Windows.Forms.Label();
            this.saveTextBox = new System.Windows.Forms.TextBox();
            this.editRadio = new System.Windows.Forms.RadioButton();
            this.editTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // beginLabel
            // 
            resources.ApplyResources(this.beginLabel, "beginLabel");
            this.beginLabel.Name = "beginLabel";
            // 
            // createRadio
            // 
            resources.ApplyResources(this.createRadio, "createRadio");
            this.createRadio.Name = "createRadio";
            // 
            // templateCheckBox
            // 
            resources.ApplyResources(this.templateCheckBox, "templateCheckBox");
            this.templateCheckBox.Name = "templateCheckBox";
            // 
            // templateTextBox
            // 
            resources.ApplyResources(this.templateTextBox, "templateTextBox");
            this.templateTextBox.Name = "templateTextBox";
            // 
            // saveLabel
            // 
            resources.ApplyResources(this.saveLabel, "saveLabel");
            this.saveLabel.Name = "saveLabel";
            // 
            // saveTextBox
            // 
            resources.ApplyResources(this.saveTextBox, "saveTextBox");
            this.saveTextBox.Name = "saveTextBox";
            // 
            // editRadio
            // 
            resources.ApplyResources(this.editRadio, "editRadio");
            this.editRadio.Name = "editRadio";
            // 
            // editTextBox
            // 
            resources.ApplyResources(this.editTextBox, "editTextBox");
            this.editTextBox.Name = "editTextBox";
            // 
            // BeginPanel
            // 
            this.Controls.Add(this.beginLabel);
            this.Controls.Add(this.createRadio);
            this.Controls.Add(this.templateCheckBox);
            this.Controls.Add(this.templateTextBox);
            this.Controls.Add(this.saveLabel);
            this.Controls.Add(this.saveTextBox);
            this.Controls.Add(this.editRadio);
            this.Controls.Add(this.editTextBox);
            this.ResumeLayout(false);
        }
    }
}
