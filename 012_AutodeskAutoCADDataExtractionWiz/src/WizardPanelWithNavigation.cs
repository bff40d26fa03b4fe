/*
 * Wizard panel whose second constructor writes its name, neighbouring panel names, finish flag and
 * manager straight into inherited fields.
 */
#pragma warning disable 1591

using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    public class WizardPanelWithNavigation : DesignablePanelWithNavigation
    {
        protected string description;

        public WizardPanelWithNavigation() : base()
        {
        }

        public WizardPanelWithNavigation(WizardManager wManager, string name,
                           string previous, string next, bool finish)
            : base()
        {
            // A null previous or next name hides that button; cancel is always enabled here.
            pageName = name;
            nextPanel = next;
            previousPanel = previous;
            cancel = true;
            this.finish = finish;
            wizardManager = wManager;
        }

        private void InitializeComponent()
        {
        }
    }
}

#pragma warning restore 1591
