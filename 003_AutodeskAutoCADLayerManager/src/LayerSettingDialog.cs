/*
 * A settings form for layer evaluation and notification and for two layer-dialog options. On load
 * it reads the LAYEREVAL and LAYERNOTIFY system variables into the check boxes and radio buttons.
 * On OK it encodes the controls back into those variables and stores a per-user
 * "LayerNotifyChecked" flag in the dialog's configuration section. It also mirrors two
 * LayerUtilities settings: applying the layer filter to the toolbar, and a viewport override
 * background color. That color lives in a static field that LoadOverrideBg fills and the color
 * combo updates, so other code can read the current choice through OverrideBg.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

#endregion

namespace Autodesk.AutoCAD.LayerManager
{
    [ConfigurationSectionName("LayerSettingDialog")]
    public class LayerSettingDialog : System.Windows.Forms.Form
    {
        #region Private Member

        /// <summary>
        /// LAYEREVAL and LAYERNOTIFY constants defined.
        /// </summary>
        private const short kEvalNewLayer = 0;
        /// <summary>
        /// LAYEREVAL values: 0 is read as evaluation off, and 1 and 2 map to the two radio buttons.
        /// </summary>
        private const short kEvalXrefOnly = 1;
        private const short kEvalAllNew = 2;
        
        /// <summary>
        /// Bit flags that are OR-ed into LAYERNOTIFY; the sign of the whole value carries the
        /// master notify check box.
        /// </summary>
        private const short kNotifyOnPlot = 1;
        private const short kNotifyOnOpen = 2;
        private const short kNotifyOnAttRldXref = 4;
        private const short kNotifyOnRestore = 8;
        private const short kNotifyOnSave = 16;
        private const short kNotifyOnInsert = 32;

        private Autodesk.AutoCAD.Internal.Forms.HelpProvider helpProvider_ = null;
        private System.Windows.Forms.GroupBox newLayNotifyGroup_;
        private System.Windows.Forms.CheckBox evaNewLyAddChkBtn_;
        private System.Windows.Forms.RadioButton evaNewXrefLyRadBtn_;
        private System.Windows.Forms.RadioButton evaAllNewLyRadBtn_;
        private System.Windows.Forms.CheckBox notityNewLyPresChkBtn_;
        private System.Windows.Forms.CheckBox notifyOnOpenChkBtn_;
        private System.Windows.Forms.CheckBox notifyOnSaveChkBtn_;
        private System.Windows.Forms.CheckBox notifyOnAttRldXrefChkBtn_;
        private System.Windows.Forms.CheckBox notifyOnInsertChkBtn_;
        private CheckBox notifyOnRestoreChkBtn_;
        private CheckBox dispAlert4LogChkBtn_;
        private GroupBox dlgSettingGroup_;
        private CheckBox applyLyFlt2TBChkBtn_;
        private Label vpOverrideBgColorLabel_;
        private ComboBox vpOverrideBgColorComboCtrl_;
        private Button okBtn_;
        private Button cancelBtn_;
        private Button helpBtn_; 
        private System.ComponentModel.IContainer components;
                
        private LayerViewManager mgr_ = null;
        private ImageList imageList_ = null;

        /// <summary>
        /// Set while InitLayerSettingGroup assigns Checked values, so the CheckedChanged handlers
        /// skip re-gating; the enable state is then updated once at the end.
        /// </summary>
        private bool ignoreChecked_ = false;
        /// <summary>
        /// Shared by all instances. A committed combo choice lands here at once, but LayerUtilities
        /// is only updated when OK is clicked.
        /// </summary>
        private static Autodesk.AutoCAD.Colors.Color overrideBg_;

        /// <summary>
        /// Layout and text come from the form's resources. Handlers are attached only to the two
        /// gating check boxes, OK and Help.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerSettingDialog));
            this.newLayNotifyGroup_ = new System.Windows.Forms.GroupBox();
            this.dispAlert4LogChkBtn_ = new System.Windows.Forms.CheckBox();
            this.notifyOnRestoreChkBtn_ = new System.Windows.Forms.CheckBox();
            this.notifyOnInsertChkBtn_ = new System.Windows.Forms.CheckBox();
            this.notifyOnAttRldXrefChkBtn_ = new System.Windows.Forms.CheckBox();
            this.notifyOnSaveChkBtn_ = new System.Windows.Forms.CheckBox();
            this.notifyOnOpenChkBtn_ = new System.Windows.Forms.CheckBox();
            this.notityNewLyPresChkBtn_ = new System.Windows.Forms.CheckBox();
            this.evaAllNewLyRadBtn_ = new System.Windows.Forms.RadioButton();
            this.evaNewXrefLyRadBtn_ = new System.Windows.Forms.RadioButton();
            this.evaNewLyAddChkBtn_ = new System.Windows.Forms.CheckBox();
            this.dlgSettingGroup_ = new System.Windows.Forms.GroupBox();
            this.vpOverrideBgColorComboCtrl_ = new System.Windows.Forms.ComboBox();
            this.vpOverrideBgColorLabel_ = new System.Windows.Forms.Label();
            this.applyLyFlt2TBChkBtn_ = new System.Windows.Forms.CheckBox();
            this.okBtn_ = new System.Windows.Forms.Button();
            this.cancelBtn_ = new System.Windows.Forms.Button();
            this.helpBtn_ = new System.Windows.Forms.Button();
            this.newLayNotifyGroup_.SuspendLayout();
            this.dlgSettingGroup_.SuspendLayout();
            this.SuspendLayout();
            // 
            // newLayNotifyGroup_
            // 
            this.newLayNotifyGroup_.Controls.Add(this.dispAlert4LogChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.notifyOnRestoreChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.notifyOnInsertChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.notifyOnAttRldXrefChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.notifyOnSaveChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.notifyOnOpenChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.notityNewLyPresChkBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.evaAllNewLyRadBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.evaNewXrefLyRadBtn_);
            this.newLayNotifyGroup_.Controls.Add(this.evaNewLyAddChkBtn_);
            resources.ApplyResources(this.newLayNotifyGroup_, "newLayNotifyGroup_");
            this.newLayNotifyGroup_.Name = "newLayNotifyGroup_";
            this.newLayNotifyGroup_.TabStop = false;
            // 
            // dispAlert4LogChkBtn_
            // 
            resources.ApplyResources(this.dispAlert4LogChkBtn_, "dispAlert4LogChkBtn_");
            this.dispAlert4LogChkBtn_.Name = "dispAlert4LogChkBtn_";
            this.dispAlert4LogChkBtn_.UseVisualStyleBackColor = true;
            // 
            // notifyOnRestoreChkBtn_
            // 
            resources.ApplyResources(this.notifyOnRestoreChkBtn_, "notifyOnRestoreChkBtn_");
            this.notifyOnRestoreChkBtn_.Name = "notifyOnRestoreChkBtn_";
            this.notifyOnRestoreChkBtn_.UseVisualStyleBackColor = true;
            // 
            // notifyOnInsertChkBtn_
            // 
            resources.ApplyResources(this.notifyOnInsertChkBtn_, "notifyOnInsertChkBtn_");
            this.notifyOnInsertChkBtn_.Name = "notifyOnInsertChkBtn_";
            this.notifyOnInsertChkBtn_.UseVisualStyleBackColor = true;
            // 
            // notifyOnAttRldXrefChkBtn_
            // 
            resources.ApplyResources(this.notifyOnAttRldXrefChkBtn_, "notifyOnAttRldXrefChkBtn_");
            this.notifyOnAttRldXrefChkBtn_.Name = "notifyOnAttRldXrefChkBtn_";
            this.notifyOnAttRldXrefChkBtn_.UseVisualStyleBackColor = true;
            // 
            // notifyOnSaveChkBtn_
            // 
            resources.ApplyResources(this.notifyOnSaveChkBtn_, "notifyOnSaveChkBtn_");
            this.notifyOnSaveChkBtn_.Name = "notifyOnSaveChkBtn_";
            this.notifyOnSaveChkBtn_.UseVisualStyleBackColor = true;
            // 
            // notifyOnOpenChkBtn_
            // 
            resources.ApplyResources(this.notifyOnOpenChkBtn_, "notifyOnOpenChkBtn_");
            this.notifyOnOpenChkBtn_.Name = "notifyOnOpenChkBtn_";
            this.notifyOnOpenChkBtn_.UseVisualStyleBackColor = true;
            // 
            // notityNewLyPresChkBtn_
            // 
            resources.ApplyResources(this.notityNewLyPresChkBtn_, "notityNewLyPresChkBtn_");
            this.notityNewLyPresChkBtn_.Name = "notityNewLyPresChkBtn_";
            this.notityNewLyPresChkBtn_.UseVisualStyleBackColor = true;
            this.notityNewLyPresChkBtn_.CheckedChanged += new System.EventHandler(this.notifyNewLyPresChkBtn_CheckedChanged);
            // 
            // evaAllNewLyRadBtn_
            // 
            resources.ApplyResources(this.evaAllNewLyRadBtn_, "evaAllNewLyRadBtn_");
            this.evaAllNewLyRadBtn_.Name = "evaAllNewLyRadBtn_";
            this.evaAllNewLyRadBtn_.TabStop = true;
            this.evaAllNewLyRadBtn_.UseVisualStyleBackColor = true;
            // 
            // evaNewXrefLyRadBtn_
            // 
            resources.ApplyResources(this.evaNewXrefLyRadBtn_, "evaNewXrefLyRadBtn_");
            this.evaNewXrefLyRadBtn_.Name = "evaNewXrefLyRadBtn_";
            this.evaNewXrefLyRadBtn_.TabStop = true;
            this.evaNewXrefLyRadBtn_.UseVisualStyleBackColor = true;
            // 
            // evaNewLyAddChkBtn_
            // 
            resources.ApplyResources(this.evaNewLyAddChkBtn_, "evaNewLyAddChkBtn_");
            this.evaNewLyAddChkBtn_.Name = "evaNewLyAddChkBtn_";
            this.evaNewLyAddChkBtn_.UseVisualStyleBackColor = true;
            this.evaNewLyAddChkBtn_.CheckedChanged += new System.EventHandler(this.evaNewLyAddChkBtn_CheckedChanged);
            // 
            // dlgSettingGroup_
            // 
            this.dlgSettingGroup_.Controls.Add(this.vpOverrideBgColorComboCtrl_);
            this.dlgSettingGroup_.Controls.Add(this.vpOverrideBgColorLabel_);
            this.dlgSettingGroup_.Controls.Add(this.applyLyFlt2TBChkBtn_);
            resources.ApplyResources(this.dlgSettingGroup_, "dlgSettingGroup_");
            this.dlgSettingGroup_.Name = "dlgSettingGroup_";
            this.dlgSettingGroup_.TabStop = false;
            // 
            // vpOverrideBgColorComboCtrl_
            // 
            this.vpOverrideBgColorComboCtrl_.FormattingEnabled = true;
            resources.ApplyResources(this.vpOverrideBgColorComboCtrl_, "vpOverrideBgColorComboCtrl_");
            this.vpOverrideBgColorComboCtrl_.Name = "vpOverrideBgColorComboCtrl_";
            // 
            // vpOverrideBgColorLabel_
            // 
            resources.ApplyResources(this.vpOverrideBgColorLabel_, "vpOverrideBgColorLabel_");
            this.vpOverrideBgColorLabel_.Name = "vpOverrideBgColorLabel_";
            // 
            // applyLyFlt2TBChkBtn_
            // 
            resources.ApplyResources(this.applyLyFlt2TBChkBtn_, "applyLyFlt2TBChkBtn_");
            this.applyLyFlt2TBChkBtn_.Name = "applyLyFlt2TBChkBtn_";
            this.applyLyFlt2TBChkBtn_.UseVisualStyleBackColor = true;
            // 
            // okBtn_
            // 
            this.okBtn_.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okBtn_, "okBtn_");
            this.okBtn_.Name = "okBtn_";
            this.okBtn_.UseVisualStyleBackColor = true;
            this.okBtn_.Click += new System.EventHandler(this.okBtn_Click);
            // 
            // cancelBtn_
            // 
            this.cancelBtn_.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelBtn_, "cancelBtn_");
            this.cancelBtn_.Name = "cancelBtn_";
            this.cancelBtn_.UseVisualStyleBackColor = true;
            // 
            // helpBtn_
            // 
            resources.ApplyResources(this.helpBtn_, "helpBtn_");
            this.helpBtn_.Name = "helpBtn_";
            this.helpBtn_.UseVisualStyleBackColor = true;
            this.helpBtn_.Click += new System.EventHandler(this.helpBtn_OnClick);
            // 
            // LayerSettingDialog
            //
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.okBtn_;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBtn_;
            this.Controls.Add(this.helpBtn_);
            this.Controls.Add(this.cancelBtn_);
            this.Controls.Add(this.okBtn_);
            this.Controls.Add(this.dlgSettingGroup_);
            this.Controls.Add(this.newLayNotifyGroup_);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerSettingDialog";
            this.ShowInTaskbar = false;
            this.newLayNotifyGroup_.ResumeLayout(false);
            this.newLayNotifyGroup_.PerformLayout();
            this.dlgSettingGroup_.ResumeLayout(false);
            this.dlgSettingGroup_.PerformLayout();
            this.ResumeLayout(false);

        }

        #region "Windows Designer generated code"

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #endregion
        
        #region Constructor

        /// <summary>
        /// imageList must hold the icon drawn for the combo's select-color entry, at index 39. The
        /// help provider is created before the controls.
        /// </summary>
        public LayerSettingDialog(LayerViewManager mgr,
                                  System.Windows.Forms.ImageList imageList)
        {
            mgr_ = mgr;
            imageList_ = imageList;

            helpProvider_ = new Autodesk.AutoCAD.Internal.Forms.HelpProvider();
            helpProvider_.HelpTopic = "LayerSettingsDialog";

            InitializeComponent();
            
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The controls are filled after base.OnLoad, so system variable values are read when the
        /// form is shown rather than when it is constructed.
        /// </summary>
        protected override void OnLoad(System.EventArgs e)
        {
            CenterToScreen();
            base.OnLoad(e);
            InitLayerSettingGroup();
            InitDialogSettingGroup();
        }

        private void helpBtn_OnClick(object sender, System.EventArgs e)
        {
            helpProvider_.InvokeHelp();
        }

        /// <summary>
        /// okBtn_ carries DialogResult.OK, so the form closes after both groups have been saved
        /// here.
        /// </summary>
        private void okBtn_Click(object sender, System.EventArgs e)
        {
            SaveLayerSettingGroup();
            SaveDialogSettingGroup();
        }

        #endregion

        #region Layer Setting Group

        /// <summary>
        /// LAYERNOTIFY encodes the master notify switch as its sign and the events as bits of its
        /// magnitude. For example, -18 leaves the master unchecked and checks Save (16) and Open
        /// (2).
        /// </summary>
        private void InitLayerSettingGroup()
        {
            short layerEval = (short)Application.GetSystemVariable("LAYEREVAL");
            short layerNotify = (short)Application.GetSystemVariable("LAYERNOTIFY");


            ignoreChecked_ = true;
            // Set layer evaluation states
            evaNewLyAddChkBtn_.Checked = (layerEval != (short)kEvalNewLayer);
            // Every value other than 2, including 0, selects the xref radio button, so one button
            // of the pair is checked even when evaluation is off.
            if(layerEval == (short)kEvalAllNew)
                evaAllNewLyRadBtn_.Checked = true;
            else
                evaNewXrefLyRadBtn_.Checked = true;

            // Set layer notify states
            if (0 == layerNotify)
            {
                // A zero value has no sign to carry the master switch, so the state this dialog
                // last saved is read back instead; it defaults to false.
                using(var key = Application.UserConfigurationManager.OpenDialogSection(this))
                    notityNewLyPresChkBtn_.Checked = (bool)key.ReadProperty("LayerNotifyChecked", false);
            }
            else
            {
                // A negative value leaves the box as it is.
                if (layerNotify > 0)
                    notityNewLyPresChkBtn_.Checked = true;
            }

            // The sign is dropped so the bit tests below see only the flags.
            layerNotify = Math.Abs(layerNotify);
            notifyOnOpenChkBtn_.Checked = ((layerNotify & kNotifyOnOpen) != 0);
            notifyOnSaveChkBtn_.Checked = ((layerNotify & kNotifyOnSave) != 0);
            notifyOnAttRldXrefChkBtn_.Checked = ((layerNotify & kNotifyOnAttRldXref) != 0);
            notifyOnRestoreChkBtn_.Checked = ((layerNotify & kNotifyOnRestore) != 0);
            notifyOnInsertChkBtn_.Checked = ((layerNotify & kNotifyOnInsert) != 0);
            dispAlert4LogChkBtn_.Checked = ((layerNotify & kNotifyOnPlot) != 0);
            
            ignoreChecked_ = false;
            // This runs once, after all Checked values are set, because the handlers were muted.
            UpdateLayerCtrlsEnableState();
        }

        /// <summary>
        /// This reverses InitLayerSettingGroup. The flags are gathered even from disabled boxes,
        /// because disabling a box keeps its Checked state.
        /// </summary>
        private void SaveLayerSettingGroup()
        {
            short layerEval = (short)kEvalNewLayer;
            if(evaNewLyAddChkBtn_.Checked)
            {
                if(evaNewXrefLyRadBtn_.Checked)
                    layerEval = (short)kEvalXrefOnly;
                else
                    layerEval = (short)kEvalAllNew;
            }
            else
                layerEval = (short)kEvalNewLayer;


            short layerNotify = (short)0;
            if(notifyOnOpenChkBtn_.Checked)
                layerNotify |= kNotifyOnOpen;
            if(notifyOnSaveChkBtn_.Checked)
                layerNotify |= kNotifyOnSave;
            if(notifyOnAttRldXrefChkBtn_.Checked)
                layerNotify |= kNotifyOnAttRldXref;
            if(notifyOnInsertChkBtn_.Checked)
                layerNotify |= kNotifyOnInsert;
            if(notifyOnRestoreChkBtn_.Checked)
                layerNotify |= kNotifyOnRestore;
            if(dispAlert4LogChkBtn_.Checked)
                layerNotify |= kNotifyOnPlot;

            // Negating stores the unchecked master switch as the sign. With no flags the result is
            // 0 either way, which is why the flag is also written to the configuration section.
            if(!notityNewLyPresChkBtn_.Checked)
                layerNotify *= (short)-1;

            using (var key = Application.UserConfigurationManager.OpenDialogSection(this))
                key.WriteProperty("LayerNotifyChecked", notityNewLyPresChkBtn_.Checked);

            Application.SetSystemVariable("LAYEREVAL", layerEval);
            Application.SetSystemVariable("LAYERNOTIFY", layerNotify);
        }
        
        /// <summary>
        /// The gating has two levels. The evaluation box enables the radio buttons and the notify
        /// master, and the master in turn enables the six event boxes.
        /// </summary>
        private void UpdateLayerCtrlsEnableState()
        {
            if(evaNewLyAddChkBtn_.Checked == false)
            {
                evaNewXrefLyRadBtn_.Enabled = false;
                evaAllNewLyRadBtn_.Enabled = false;

                notityNewLyPresChkBtn_.Enabled = false;
                notifyOnOpenChkBtn_.Enabled = false;
                notifyOnSaveChkBtn_.Enabled = false;
                notifyOnAttRldXrefChkBtn_.Enabled = false;
                notifyOnInsertChkBtn_.Enabled = false;
                notifyOnRestoreChkBtn_.Enabled = false;
                dispAlert4LogChkBtn_.Enabled = false;
            }
            else
            {
                evaNewXrefLyRadBtn_.Enabled = true;
                evaAllNewLyRadBtn_.Enabled = true;
                notityNewLyPresChkBtn_.Enabled = true;
                
                if(notityNewLyPresChkBtn_.Checked == false)
                {
                    notifyOnOpenChkBtn_.Enabled = false;
                    notifyOnSaveChkBtn_.Enabled = false;
                    notifyOnAttRldXrefChkBtn_.Enabled = false;
                    notifyOnInsertChkBtn_.Enabled = false;
                    notifyOnRestoreChkBtn_.Enabled = false;
                    dispAlert4LogChkBtn_.Enabled = false;

                }
                else
                {
                    notifyOnOpenChkBtn_.Enabled = true;
                    notifyOnSaveChkBtn_.Enabled = true;
                    notifyOnAttRldXrefChkBtn_.Enabled = true;
                    notifyOnInsertChkBtn_.Enabled = true;
                    notifyOnRestoreChkBtn_.Enabled = true;
                    dispAlert4LogChkBtn_.Enabled = true;
                }                               
            }
        }

        private void evaNewLyAddChkBtn_CheckedChanged(object sender, System.EventArgs e)
        {
            if(ignoreChecked_ == false)
                UpdateLayerCtrlsEnableState();
        }

        private void notifyNewLyPresChkBtn_CheckedChanged(object sender, System.EventArgs e)
        {
            if(ignoreChecked_ == false)
                UpdateLayerCtrlsEnableState();
        }

        #endregion
        #region Dialog Setting Group
        /// <summary>
        /// This reflects the last committed combo choice even before OK, and also after Cancel.
        /// </summary>
        public static Autodesk.AutoCAD.Colors.Color OverrideBg
        {
            get { return overrideBg_; }
        }

        /// <summary>
        /// This must run before the dialog is shown so the combo starts from the stored color.
        /// </summary>
        public static void LoadOverrideBg()
        {
            overrideBg_ = LayerUtilities.VpOverrideBackgroundColor;
        }

        /// <summary>
        /// The combo holds the eight colors parsed from resource strings by the Color type
        /// converter, then the current color if it is not among them. A DBNull sentinel comes last
        /// and stands for picking a custom color.
        /// </summary>
        private void InitDialogSettingGroup()
        {
            applyLyFlt2TBChkBtn_.Checked = LayerUtilities.ApplyLayerFilterToToolbar;

            string[] colorNames = 
            {
                @"Color.Red.Name",
                @"Color.Yellow.Name",
                @"Color.Green.Name",
                @"Color.Cyan.Name",
                @"Color.Blue.Name",
                @"Color.Magenta.Name", 
                @"Color.White.Name",
                @"Color.Default.Name"
            };

            TypeConverter converter = TypeDescriptor.GetConverter(typeof(Autodesk.AutoCAD.Colors.Color));
            ComboBox.ObjectCollection items = vpOverrideBgColorComboCtrl_.Items;

            for (int i = 0; i < colorNames.Length; i++)
                items.Add(converter.ConvertFromInvariantString(LocalResources.GetString(colorNames[i])));

            // Contains uses Color equality, so a current color equal to a preset is not listed
            // twice.
            if (!items.Contains(overrideBg_))
                items.Add(overrideBg_);

            // The draw and selection handlers treat DBNull.Value as the custom-color entry, and
            // new colors are inserted just before it.
            items.Add(DBNull.Value);

            vpOverrideBgColorComboCtrl_.SelectedIndex = items.IndexOf(overrideBg_);
            vpOverrideBgColorComboCtrl_.DropDownStyle = ComboBoxStyle.DropDownList;
            vpOverrideBgColorComboCtrl_.DrawMode = DrawMode.OwnerDrawVariable;
            vpOverrideBgColorComboCtrl_.DrawItem +=
                overrideBg__DrawItem;
            vpOverrideBgColorComboCtrl_.SelectionChangeCommitted +=
                overrideBg__SelectionChangeCommitted;
        }

        private void SaveDialogSettingGroup()
        {
            LayerUtilities.ApplyLayerFilterToToolbar = applyLyFlt2TBChkBtn_.Checked;
            LayerUtilities.VpOverrideBackgroundColor = overrideBg_;
        }

        /// <summary>
        /// Draws a square swatch 4/5 of the font height at the bottom left and the text to its
        /// right. With a font height of 15, the swatch is 12 pixels wide at Left+1 and the text
        /// starts at Left+17 (1+12+4).
        /// </summary>
        private void overrideBg__DrawItem(object sender, DrawItemEventArgs e)
        {
            System.Drawing.Color foreColor = Control.DefaultForeColor;
            int imageSize = 4 * e.Font.Height / 5;

            int xOffset = 1; // Kludge for brute force centering.

            Rectangle ir = new Rectangle(
                e.Bounds.Left + xOffset,
                e.Bounds.Bottom - xOffset - imageSize,
                imageSize,
                imageSize);

            xOffset += imageSize + 4;

            string desc = "";

            object obj = vpOverrideBgColorComboCtrl_.Items[e.Index];

            if (obj == DBNull.Value)
            {
                // The sentinel entry shows image 39 from the supplied list instead of a swatch.
                imageList_.Draw(e.Graphics, ir.Left, ir.Top, 39);
                desc = LocalResources.GetString("SelectColor");
            }
            else
            {
                System.Drawing.Color color = ((Autodesk.AutoCAD.Colors.Color)obj).ColorValue;

                using (Brush bkBrush = new SolidBrush(foreColor))
                using (Brush fgBrush = new SolidBrush(color))
                {
                    // The swatch is filled with the fore color and then shrunk by one pixel on
                    // each side, which leaves a one-pixel outline around the color.
                    e.Graphics.FillRectangle(bkBrush, ir);
                    ir.Inflate(-1, -1);
                    e.Graphics.FillRectangle(fgBrush, ir);
                    desc = ((Autodesk.AutoCAD.Colors.Color)obj).ToString();
                }
            }

            Rectangle tr = e.Bounds;
            tr.X = tr.Left + xOffset;
            tr.Width = tr.Width - xOffset;

            // In the closed combo's edit area the text background is left unpainted and the
            // default fore color is kept. In the drop-down list, the colors from e follow the
            // selection highlight.
            if ((e.State & DrawItemState.ComboBoxEdit) == 0)
            {
                foreColor = e.ForeColor;

                using (Brush bkBrush = new SolidBrush(e.BackColor))
                    e.Graphics.FillRectangle(bkBrush, tr);
            }

            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

            TextFormatFlags flags =
                TextFormatFlags.EndEllipsis |
                TextFormatFlags.SingleLine  |
                TextFormatFlags.VerticalCenter;

            TextRenderer.DrawText(e.Graphics,
                desc, e.Font, tr, foreColor, flags);
        }

        /// <summary>
        /// Choosing the sentinel opens the color editor on the current color. An accepted color is
        /// inserted before the sentinel if it is new, and the selection is then reset to
        /// overrideBg_ so the sentinel does not stay selected.
        /// </summary>
        private void overrideBg__SelectionChangeCommitted(
                                object sender, EventArgs e)
        {
            if (vpOverrideBgColorComboCtrl_.SelectedItem == DBNull.Value)
            {
                object color = overrideBg_;

                LayerPropertyEditor editor = new ColorPropertyEditor();

                if (editor.Edit(this, ref color))
                {
                    overrideBg_ = color as Autodesk.AutoCAD.Colors.Color;

                    ComboBox.ObjectCollection items = vpOverrideBgColorComboCtrl_.Items;

                    if (!items.Contains(overrideBg_))
                        items.Insert(items.Count - 1, overrideBg_);
                }

                vpOverrideBgColorComboCtrl_.SelectedItem = overrideBg_;
            }
            else
                overrideBg_ = vpOverrideBgColorComboCtrl_.SelectedItem as Autodesk.AutoCAD.Colors.Color;
        }
        #endregion
    }
}
