/*
 * Base wizard dialog: a form holding Previous, Next, Finish and Cancel buttons, a separator and a
 * root panel, all laid out from the form's resources in InitializeComponent. Other code reaches
 * these controls through two parallel property sets that read the same fields. One set is hidden
 * from the designer; the other can be edited in the designer's Wizard category. Finish closes the
 * form with OK and Cancel closes it with Cancel, and Cancel is also the form's CancelButton, so
 * Escape cancels. KeyPreview sends key presses to the form first, where F1 opens help.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DataExtraction;
using Autodesk.AutoCAD.DataExtractionWizard;
using Autodesk.AutoCAD.GraphicsInterface;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
  public class WizardBase : System.Windows.Forms.Form, IWizardDialog
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button previousButton;
    private System.Windows.Forms.Button nextButton;
    private System.Windows.Forms.Button finishButton;
    private System.Windows.Forms.Button cancelWizardButton;
    private ImageList imageList1;
    private GroupBox separatorLineGroupBox;
    private Panel uiRootPanel;

    [Browsable(false)]
    virtual public Button NavigatePrevious
    {
      get
      {
        return previousButton;
      }
    }

    [Browsable(false)]
    virtual public Button NavigateNext
    {
      get
      {
        return nextButton;
      }
    }

    [Browsable(false)]
    virtual public Button NavigateCancel
    {
      get
      {
        return cancelWizardButton;
      }
    }

    [Browsable(false)]
    virtual public Button NavigateFinish
    {
      get
      {
        return finishButton;
      }
    }

    [Browsable(false)]
    virtual public Panel UIRoot
    {
      get
      {
        return uiRootPanel;
      }
    }

    /// <summary>
    /// Setting one of these only swaps the field; the control created in InitializeComponent stays
    /// in Controls and, for cancel, stays the form's CancelButton.
    /// </summary>
    [Browsable(true),
    Category("Wizard"),
    Description("Sets the Button used for previous panel navigation")
    ]
    virtual public Button NavigatePreviousButton { get { return previousButton; } set  { previousButton = value; } }

    [Browsable(true),
    Category("Wizard"),
    Description("Set the Button used for next panel navigation")
    ]
    virtual public Button NavigateNextButton { get { return nextButton; } set  { nextButton = value; } }

    [Browsable(true),
    Category("Wizard"),
    Description("Set the Button used to cancel the wizard")
    ]
    virtual public Button NavigateCancelButton { get { return cancelWizardButton; } set  { cancelWizardButton = value; } }

    [Browsable(true),
    Category("Wizard"),
    Description("Set the Button used to shut the dialog down")
    ]
    virtual public Button NavigateFinishButton { get { return finishButton; } set { finishButton = value; } }

    [Browsable(true),
    Category("Wizard"),
    Description("Sets the Button where all panels will be displayed")
    ]
    virtual public Panel UIRootControl { get { return uiRootPanel; } set { uiRootPanel = value; } }

    /// <summary>
    /// All navigation properties return the controls created here unless a setter replaces them.
    /// </summary>
    public WizardBase()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The components container owns the image list, so disposing it releases those images; child
      // controls are disposed by the base Form.
      if( disposing )
      {
        if( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

#region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardBase));
      this.nextButton = new System.Windows.Forms.Button();
      this.previousButton = new System.Windows.Forms.Button();
      this.finishButton = new System.Windows.Forms.Button();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.uiRootPanel = new System.Windows.Forms.Panel();
      this.separatorLineGroupBox = new System.Windows.Forms.GroupBox();
      this.cancelWizardButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // nextButton
      // 
      resources.ApplyResources(this.nextButton, "nextButton");
      this.nextButton.Name = "nextButton";
      // 
      // previousButton
      // 
      resources.ApplyResources(this.previousButton, "previousButton");
      this.previousButton.Name = "previousButton";
      // 
      // finishButton
      // 
      resources.ApplyResources(this.finishButton, "finishButton");
      this.finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.finishButton.Name = "finishButton";
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.White;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      this.imageList1.Images.SetKeyName(2, "");
      this.imageList1.Images.SetKeyName(3, "");
      this.imageList1.Images.SetKeyName(4, "");
      this.imageList1.Images.SetKeyName(5, "");
      this.imageList1.Images.SetKeyName(6, "");
      this.imageList1.Images.SetKeyName(7, "");
      this.imageList1.Images.SetKeyName(8, "");
      // 
      // uiRootPanel
      // 
      resources.ApplyResources(this.uiRootPanel, "uiRootPanel");
      this.uiRootPanel.Name = "uiRootPanel";
      // 
      // separatorLineGroupBox
      // 
      resources.ApplyResources(this.separatorLineGroupBox, "separatorLineGroupBox");
      this.separatorLineGroupBox.Name = "separatorLineGroupBox";
      this.separatorLineGroupBox.TabStop = false;
      // 
      // cancelWizardButton
      // 
      resources.ApplyResources(this.cancelWizardButton, "cancelWizardButton");
      this.cancelWizardButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelWizardButton.Name = "cancelWizardButton";
      // 
      // WizardBase
      // 
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.cancelWizardButton;
      this.Controls.Add(this.separatorLineGroupBox);
      this.Controls.Add(this.cancelWizardButton);
      this.Controls.Add(this.nextButton);
      this.Controls.Add(this.previousButton);
      this.Controls.Add(this.finishButton);
      this.Controls.Add(this.uiRootPanel);
      this.KeyPreview = true;
      this.MinimizeBox = false;
      this.Name = "WizardBase";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WizardBase_KeyDown);
      this.ResumeLayout(false);

    }
#endregion

        /// <summary>
        /// Other keys are left alone, and F1 is not marked handled, so the focused control still
        /// receives it as well.
        /// </summary>
        private void WizardBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "DataExtractionDialog");
            }
        }
    }
}
