using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// A DesgnablePanel that provides navigation to previous/next panels
    /// </summary>
    public class DesignablePanelWithNavigation : DesignablePanel, IWizardNavigation
    {
        /// <summary>
        /// The same field backs both NavigateName and PanelName.
        /// </summary>
        protected string pageName;
        protected string nextPanel;
        protected string previousPanel;
        /// <summary>
        /// Public field; WizardPanelWithNavigation's constructor fills it.
        /// </summary>
        public WizardManager wizardManager;

        public DesignablePanelWithNavigation() : base()
        {
        }
        /// <summary>
        /// Called when the Next button is pressed on the navigation host.
        /// This method can be overridden to perform validation and modify
        /// the navigationdata object.  If this method returns false the
        /// next page does not get called (TryNext does not get called)
        /// Override to stop the wizard from progressing.
        /// </summary>
        /// <returns></returns>
        public virtual bool TryNext()
        {
            // The default allows navigation; an override returns false to keep the wizard on this
            // page.
            return true;
        }
        /// <summary>
        /// Called when the Previous button is pressed on the navigation host.
        /// This method can be overridden to perform validation and modify
        /// the navigationdata object.  If this method returns false the
        /// next page does not get called (TryPrevious does not get called)
        /// Override to stop the wizard from going back a page.
        /// </summary>
        /// <returns></returns>
        public virtual bool TryPrevious()
        {
            return true;
        }
        /// <summary>
        /// Called when the Cancel button is pressed on the navigation host.
        /// This method can be overridden to perform validation and canceling
        /// the navigationdata object.
        /// </summary>
        /// <returns></returns>
        public virtual bool TryCancel()
        {
            return true;
        }
        /// <summary>
        /// Called when the Finish button is pressed on the navigation host.
        /// This method can be overridden to perform validation and finishing
        /// the navigationdata object.
        /// </summary>
        /// <returns></returns>
        public virtual bool TryFinish()
        {
            return true;
        }
        /// <summary>
        /// Called if the navigator supports named navigation
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool SupportNamedNavigation
        {
            // On when either target name is non-null; the previous and next directions are
            // independent.
            get { return ((nextPanel != null) || (previousPanel != null)); }
        }
        /// <summary>
        /// Returns the page name of this panel.  Valid only of SupportNamedNavigation is true
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual string NavigateName
        {
            get { return pageName; }
        }
        /// <summary>
        /// If named navigation is supported, returns the previous target page name
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual string NavigatePreviousTarget
        {
            get { return previousPanel; }
        }
        /// <summary>
        /// If named navigation is supported, returns the next target page name
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual string NavigateNextTarget
        {
            get { return nextPanel; }
        }
        /// <summary>
        /// Used by the WizardController to determine if the Previous button
        /// should be enabled when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool ShowNavigatePrevious
        {
            // This override ignores the previous field. Visibility depends only on whether a
            // previous target name is set.
            get { return (previousPanel != null);}
        }
        /// <summary>
        /// Used by the WizardController to determine if the Next button
        /// should be enabled when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool ShowNavigateNext
        {
            // Likewise, Next is shown only when a next target name is set.
            get { return (nextPanel != null); }
        }
        /// <summary>
        /// Determines if the Previous button is activated when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool NavigatePrevious
        {
            // Read-only in effect: the value follows the target name and is hidden from the
            // designer.
            get { return ShowNavigatePrevious; }
            // Assignments are discarded; set PreviousTargetName instead to show the Previous
            // button.
            set { }
        }
        /// <summary>
        /// Determines if the Next button is activated when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override bool NavigateNext
        {
            get { return ShowNavigateNext; }
            // Assignments are discarded; set NextTargetName instead to show the Next button.
            set { }
        }

        /// <summary>
        /// Sets the name of this wizard panel for navigation purposes.  Each panel
        /// within a WizardController must have a unique name.
        /// </summary>
        [System.ComponentModel.Description("Sets the name of this wizard panel for navigation purposes.  Each panel" +
        "within a WizardController must have a unique name.")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Wizard")]
        public virtual string PanelName
        {
            // Finish and Cancel are not overridden here, so they still come from the base class
            // fields.
            get { return pageName; }
            set { pageName = value; }
        }
        /// <summary>
        /// Sets the name of the next panel in the series.  This property, if set, enables
        /// the SupportNamedNavigation feature and the display of the Next button within
        /// a WizardDialog
        /// </summary>
        [System.ComponentModel.Description("Sets the name of the next panel in the series.  This property, if set, enables" +
        "the SupportNamedNavigation feature and the display of the Next button within" +
        "a WizardDialog")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Wizard")]
        public virtual string NextTargetName
        {
            get { return nextPanel; }
            set { nextPanel = value; }
        }
        /// <summary>
        /// Sets the name of the previous panel in the series.  This property, if set, enables
        /// the SupportNamedNavigation feature and the display of the Previous button within
        /// a WizardDialog
        /// </summary>
        [System.ComponentModel.Description("Sets the name of the previous panel in the series.  This property, if set, enables" +
        "the SupportNamedNavigation feature and the display of the Previous button within" +
        "a WizardDialog")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Wizard")]
        public virtual string PreviousTargetName
        {
            get { return previousPanel; }
            set { previousPanel = value; }
        }
    }
}
