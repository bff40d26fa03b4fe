using System.Windows.Forms;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Last page: Finish writes the settings file; the command then writes the outputs.
    /// </summary>
    public class FinishPanel : WizardPage
    {
        public FinishPanel(WizardManager wManager)
            : base(wManager, PageNames.Finish, PageNames.TableStyle, null, true)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Without a table the table style page is skipped, back as well as forward.
        /// </summary>
        public override string NavigatePreviousTarget
        {
            get { return Data.OutputPanelData.IsInsertTable ? PageNames.TableStyle : PageNames.Output; }
        }

        public override bool TryFinish()
        {
            IDxExtractionSettings settings = Manager.ExtractionSettings;
            Data.Save(settings);
            // The settings record where the drawings are relative to the settings file.
            if (Manager.Stream == null)
                Manager.OpenStream(Data.BeginPanelData.DxFileName);
            ((DxExtractionSettings)settings).Save(Manager.Stream);
            Manager.CloseStream();
            return true;
        }

        private System.Windows.Forms.Label finishLabel;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinishPanel));
            this.finishLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // finishLabel
            // 
            resources.ApplyResources(this.finishLabel, "finishLabel");
            this.finishLabel.Name = "finishLabel";
            // 
            // FinishPanel
            // 
            this.Controls.Add(this.finishLabel);
            this.ResumeLayout(false);
        }
    }
}
