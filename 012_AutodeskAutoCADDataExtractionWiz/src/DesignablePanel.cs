#pragma warning disable 1591

using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// A UserControl that implements the IWizardPanel interface
    /// </summary>
    public class DesignablePanel : UserControl, IWizardPanel
    {
        /// <summary>
        /// These fields back both the Show* and Navigate* properties, so setting NavigateNext also
        /// changes ShowNavigateNext. All start false, so no button is shown until set.
        /// </summary>
        protected bool previous;
        protected bool next;
        /// <summary>
        /// No public setter exists here for cancel; only derived classes can turn it on.
        /// </summary>
        protected bool cancel;
        protected bool finish;

        /// <summary>
        /// All navigation flags start false.
        /// </summary>
        public DesignablePanel() : base()
        {
        }
        /// <summary>
        /// Used by the WizardController to determine if the Previous button
        /// should be enabled when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShowNavigatePrevious
        {
            get { return previous; }
        }
        /// <summary>
        /// Used by the WizardController to determine if the Next button
        /// should be enabled when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShowNavigateNext
        {
            get { return next; }
        }
        /// <summary>
        /// Used by the WizardController to determine if the Cancel button
        /// should be enabled when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShowNavigateCancel
        {
            get { return cancel; }
        }
        /// <summary>
        /// Used by the WizardController to determine if the Finish button
        /// should be enabled when this panel is displayed
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShowNavigateFinish
        {
            get { return finish; }
        }
        /// <summary>
        /// Always true in this class; override it to disable Next while keeping it visible.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual bool EnableNavigateNext
        {
            get { return true; }
        }
        /// <summary>
        /// Determines if the Previous button is activated when this panel is displayed
        /// </summary>
        [System.ComponentModel.Description("Determines if the Previous button is activated when this panel is displayed")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Wizard")]
        public virtual bool NavigatePrevious
        {
            get { return previous; }
            set { previous = value; }
        }
        /// <summary>
        /// Determines if the Next button is activated when this panel is displayed
        /// </summary>
        [System.ComponentModel.Description("Determines if the Next button is activated when this panel is displayed")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Wizard")]
        public virtual bool NavigateNext
        {
            get { return next; }
            set { next = value; }
        }
        /// <summary>
        /// Determines if the Finish button is activated when this panel is displayed
        /// </summary>
        [System.ComponentModel.Description("Determines if the Finish button is activated when this panel is displayed")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Wizard")]
        public virtual bool NavigateFinish
        {
            get { return finish; }
            set { finish = value; }
        }
        /// <summary>
        /// Function called automatically to initialize the panel the first time it is
        /// displayed
        /// </summary>
        public virtual void InitPanel()
        {
        }
        /// <summary>
        /// Function called automatically when the previous button is pressed on this
        /// wizard panel.  This function's primary purpose is to allow the panel to modify
        /// the NavigateNext state before the panel is displayed to the user.
        /// </summary>
        public virtual void BackPanel()
        {
        }
    }
}
#pragma warning restore 1591
