/*
 * A modal WinForms dialog with five checkboxes that choose which properties the set-by-layer
 * command resets. The caller writes each box through the Toggle properties, shows the dialog, and
 * reads the boxes back only after OK. Each checkbox and button is registered with a help provider
 * so the Help button and context help can find a topic.
 */
namespace Autodesk.AutoCAD.LayerTools 
{
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;
   using Autodesk.AutoCAD.ApplicationServices;
   using Autodesk.AutoCAD.Internal.Forms;

   [ConfigurationSectionName("SetByLayerSettings")]
   public class SetByLayer_Settings_Dialog : System.Windows.Forms.Form
   {
      // Help Map File Context IDs.
      private const uint HIDC_SETBYLAYER_COLOR                                 = 0x806603ED;
      private const uint HIDC_SETBYLAYER_LINETYPE                              = 0x806603EE;
      private const uint HIDC_SETBYLAYER_LINEWEIGHT                            = 0x806603EF;
      private const uint HIDC_SETBYLAYER_MATERIAL                              = 0x806603F0;
      private const uint HIDC_SETBYLAYER_PLOTSTYLE                             = 0x806603F1;

      private string m_helpTopic;
      private Autodesk.AutoCAD.Internal.Forms.HelpProvider helpProvider_ = null;

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox GroupBox;
      private System.Windows.Forms.CheckBox ToggleCtrl_Linetype;
      private System.Windows.Forms.CheckBox ToggleCtrl_Color;
      private System.Windows.Forms.CheckBox ToggleCtrl_PlotStyle;
      private System.Windows.Forms.CheckBox ToggleCtrl_Material;
      private System.Windows.Forms.CheckBox ToggleCtrl_Lineweight;

      public SetByLayer_Settings_Dialog()
      {
         helpProvider_ = new Autodesk.AutoCAD.Internal.Forms.HelpProvider();
         helpProvider_.HelpTopic = "SetByLayerSettingsDialog";

         this.InitializeComponent();

         // Each checkbox is registered with its help context ID, cast to int without overflow
         // checks. The buttons are found by the Name values set in InitializeComponent, so
         // renaming a button breaks its lookup here.
         this.helpProvider_.Add(this.ToggleCtrl_Color,            unchecked((int)HIDC_SETBYLAYER_COLOR));
         this.helpProvider_.Add(this.ToggleCtrl_Linetype,         unchecked((int)HIDC_SETBYLAYER_LINETYPE));
         this.helpProvider_.Add(this.ToggleCtrl_Lineweight,       unchecked((int)HIDC_SETBYLAYER_LINEWEIGHT));
         this.helpProvider_.Add(this.ToggleCtrl_Material,         unchecked((int)HIDC_SETBYLAYER_MATERIAL));
         this.helpProvider_.Add(this.ToggleCtrl_PlotStyle,        unchecked((int)HIDC_SETBYLAYER_PLOTSTYLE));
         this.helpProvider_.Add(this.Controls["Button_Help"], 65539);
         this.helpProvider_.Add(this.Controls["Button_OK"], 65537);
         this.helpProvider_.Add(this.Controls["Button_Cancel"], 65538);
      }

      /// <summary>
      /// Each toggle reads and writes its checkbox directly. Values set before the dialog is shown
      /// become the initial check state, and values read after it closes reflect the user's
      /// choices.
      /// </summary>
      public bool ColorToggle
      {
         get { return this.ToggleCtrl_Color.Checked; }
         set { this.ToggleCtrl_Color.Checked = value; }
      }
      public bool LinetypeToggle
      {
         get { return this.ToggleCtrl_Linetype.Checked; }
         set { this.ToggleCtrl_Linetype.Checked = value; }
      }
      public bool LineweightToggle
      {
         get { return this.ToggleCtrl_Lineweight.Checked; }
         set { this.ToggleCtrl_Lineweight.Checked = value; }
      }
      public bool MaterialToggle
      {
         get { return this.ToggleCtrl_Material.Checked; }
         set { this.ToggleCtrl_Material.Checked = value; }
      }
      public bool PlotStyleToggle
      {
         get { return this.ToggleCtrl_PlotStyle.Checked; }
         set { this.ToggleCtrl_PlotStyle.Checked = value; }
      }

      public string HelpTopic
      {
         get { return m_helpTopic; }
         set { m_helpTopic = value; }
      }
      /// <summary>
      /// The box stays visible but cannot be changed, so PlotStyleToggle keeps whatever value the
      /// caller set.
      /// </summary>
      public void DisablePlotStyleToggle()
      {
         this.ToggleCtrl_PlotStyle.Enabled = false;
      }

      private void OnButtonClick_Help(object sender, System.EventArgs e) 
      {
         helpProvider_.InvokeHelp();
      }

      /// <summary>
      /// Releases the designer container's components when disposing, then lets the base Form
      /// dispose its controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// The OK and Cancel buttons carry DialogResult values, so clicking either one closes the
      /// modal dialog with that result. Text, sizes and positions for every control come from the
      /// form's resources.
      /// </summary>
      private void InitializeComponent()
      {
         System.Windows.Forms.Button CancelButton;
         System.Windows.Forms.Button OkButton;
         System.Windows.Forms.Button HelpButton;
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetByLayer_Settings_Dialog));
         this.GroupBox = new System.Windows.Forms.GroupBox();
         this.ToggleCtrl_PlotStyle = new System.Windows.Forms.CheckBox();
         this.ToggleCtrl_Material = new System.Windows.Forms.CheckBox();
         this.ToggleCtrl_Lineweight = new System.Windows.Forms.CheckBox();
         this.ToggleCtrl_Linetype = new System.Windows.Forms.CheckBox();
         this.ToggleCtrl_Color = new System.Windows.Forms.CheckBox();
         HelpButton = new System.Windows.Forms.Button();
         CancelButton = new System.Windows.Forms.Button();
         OkButton = new System.Windows.Forms.Button();
         this.GroupBox.SuspendLayout();
         this.SuspendLayout();
         // 
         // Button_Help
         // 
         resources.ApplyResources(HelpButton, "Button_Help");
         HelpButton.Name = "Button_Help";
         HelpButton.UseVisualStyleBackColor = true;
         HelpButton.Click += new System.EventHandler(OnButtonClick_Help);
         // 
         // Button_Cancel
         // 
         resources.ApplyResources(CancelButton, "Button_Cancel");
         CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         CancelButton.Name = "Button_Cancel";
         CancelButton.UseVisualStyleBackColor = true;
         // 
         // Button_OK
         // 
         resources.ApplyResources(OkButton, "Button_OK");
         OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         OkButton.Name = "Button_OK";
         OkButton.UseVisualStyleBackColor = true;
         // 
         // GroupBox
         // 
         resources.ApplyResources(this.GroupBox, "GroupBox");
         this.GroupBox.Controls.Add(this.ToggleCtrl_PlotStyle);
         this.GroupBox.Controls.Add(this.ToggleCtrl_Material);
         this.GroupBox.Controls.Add(this.ToggleCtrl_Lineweight);
         this.GroupBox.Controls.Add(this.ToggleCtrl_Linetype);
         this.GroupBox.Controls.Add(this.ToggleCtrl_Color);
         this.GroupBox.Name = "GroupBox";
         this.GroupBox.TabStop = false;
         // 
         // ToggleCtrl_PlotStyle
         // 
         resources.ApplyResources(this.ToggleCtrl_PlotStyle, "ToggleCtrl_PlotStyle");
         this.ToggleCtrl_PlotStyle.Name = "ToggleCtrl_PlotStyle";
         this.ToggleCtrl_PlotStyle.UseVisualStyleBackColor = true;
         // 
         // ToggleCtrl_Material
         // 
         resources.ApplyResources(this.ToggleCtrl_Material, "ToggleCtrl_Material");
         this.ToggleCtrl_Material.Name = "ToggleCtrl_Material";
         this.ToggleCtrl_Material.UseVisualStyleBackColor = true;
         // 
         // ToggleCtrl_Lineweight
         // 
         resources.ApplyResources(this.ToggleCtrl_Lineweight, "ToggleCtrl_Lineweight");
         this.ToggleCtrl_Lineweight.Name = "ToggleCtrl_Lineweight";
         this.ToggleCtrl_Lineweight.UseVisualStyleBackColor = true;
         // 
         // ToggleCtrl_Linetype
         // 
         resources.ApplyResources(this.ToggleCtrl_Linetype, "ToggleCtrl_Linetype");
         this.ToggleCtrl_Linetype.Name = "ToggleCtrl_Linetype";
         this.ToggleCtrl_Linetype.UseVisualStyleBackColor = true;
         // 
         // ToggleCtrl_Color
         // 
         resources.ApplyResources(this.ToggleCtrl_Color, "ToggleCtrl_Color");
         this.ToggleCtrl_Color.Name = "ToggleCtrl_Color";
         this.ToggleCtrl_Color.UseVisualStyleBackColor = true;
         // 
         // SetByLayer_Settings_Dialog
         // 
         this.AcceptButton = OkButton;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = CancelButton;
         this.Controls.Add(OkButton);
         this.Controls.Add(CancelButton);
         this.Controls.Add(HelpButton);
         this.Controls.Add(this.GroupBox);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.HelpButton = true;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "SetByLayer_Settings_Dialog";
         this.ShowInTaskbar = false;
         this.GroupBox.ResumeLayout(false);
         this.GroupBox.PerformLayout();
         this.ResumeLayout(false);

      }
   }

}
