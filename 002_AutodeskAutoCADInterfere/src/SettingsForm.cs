/*
 * Shows a dialog that edits the interference display settings held on the active drawing's
 * database (color, objects visual style and viewport visual style) plus the application's
 * HighlightPairs flag. The constructor builds the designer controls, adds a TrueColorPicker
 * configured from LocalResources, fills both combo boxes with 3D visual style names and registers
 * help context ids. On Load the picker is resized and set to the stored color and the radio
 * buttons mirror HighlightPairs. OK writes the choices back inside a transaction and closes the
 * form.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

// AutoCAD libraries
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Colors;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal;           //TrueColorPicker
using Autodesk.AutoCAD.Internal.Forms; //HelpProvider

namespace Autodesk.AutoCAD.Interfere
{
   /// <summary>
    /// This class is the Settings dialog box for the interference app
    /// </summary>
    class SettingsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBoxInterferenceObjects;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxViewport;
        private System.Windows.Forms.Label labelViewportVisualStyle;
        private System.Windows.Forms.ComboBox comboBoxViewportVisualStyle;
        private System.Windows.Forms.ComboBox comboBoxObjectsVisualStyle;
        private System.Windows.Forms.Label labelObjectsVisualStyle;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelBottom;
        /// <summary>
        /// Created in the constructor rather than in InitializeComponent, so every property is
        /// applied by hand from LocalResources.
        /// </summary>
        private TrueColorPicker interfereColorPicker;
        Autodesk.AutoCAD.Internal.Forms.HelpProvider settingsHelpProvider;
        /// <summary>
        /// Supplies HighlightPairs, which is read when the form loads and written when OK is
        /// clicked.
        /// </summary>
        private InterfereApplication thisApp;

        private System.Windows.Forms.Label labelColor;
		private RadioButton radioButtonHighlightPair;
		private RadioButton radioButtonHighlightInterference;
		/// <summary>
		/// These help ids exceed int.MaxValue, so each is converted with an unchecked cast when
		/// registered, giving a negative int rather than an overflow error.
		/// </summary>
		private const uint HIDC_INTERFERESETTINGS_COLOR_COMBOBOX = 0x80F305F0;

		private const uint HIDC_INTERFERESETTINGS_OBJECTSVISUALSTYLE_COMBOBOX = 0x80F305F1;

		private const uint HIDC_INTERFERESETTINGS_VIEWPORTVISUALSTYLE_COMBOBOX = 0x80F305F2;

		private const uint HIDC_INTERFERESETTINGS_CANCEL_BUTTON = 0x80F305F3;

		private const uint HIDC_INTERFERESETTINGS_OK_BUTTON = 0x80F305F4;

		private const uint HIDC_INTERFERESETTINGS_HIGHLIGHTPAIR_RADIOBUTTON = 0x80F305EF;

		private const uint HIDC_INTERFERESETTINGS_HELP_BUTTON = 0x80F305F5;

		private const uint HIDC_INTERFERESETTINGS_HIGHLIGHTINTERFERENCE_RADIOBUTTON = 0x80F305F6;
        internal SettingsForm(InterfereApplication theApp)
        {
            thisApp = theApp;
            // Must run before the picker is added, because it creates groupBoxInterferenceObjects,
            // the picker's parent.
            InitializeComponent();

            // Add and initialize the TrueColorPicker
            interfereColorPicker = new TrueColorPicker();
            groupBoxInterferenceObjects.Controls.Add(interfereColorPicker);
            this.interfereColorPicker.AccessibleDescription = LocalResources.GetString("interfereColorPicker.AccessibleDescription");
            this.interfereColorPicker.AccessibleName = LocalResources.GetString("interfereColorPicker.AccessibleName");
            this.interfereColorPicker.Anchor = ((System.Windows.Forms.AnchorStyles)(LocalResources.GetObject("interfereColorPicker.Anchor")));
            this.interfereColorPicker.BackgroundImage = ((System.Drawing.Image)(LocalResources.GetObject("interfereColorPicker.BackgroundImage")));
            this.interfereColorPicker.Dock = ((System.Windows.Forms.DockStyle)(LocalResources.GetObject("interfereColorPicker.Dock")));
            this.interfereColorPicker.Enabled = ((bool)(LocalResources.GetObject("interfereColorPicker.Enabled")));
            this.interfereColorPicker.Font = ((System.Drawing.Font)(LocalResources.GetObject("interfereColorPicker.Font")));
            this.interfereColorPicker.ImeMode = ((System.Windows.Forms.ImeMode)(LocalResources.GetObject("interfereColorPicker.ImeMode")));
            this.interfereColorPicker.Location = ((System.Drawing.Point)(LocalResources.GetObject("interfereColorPicker.Location")));
            this.interfereColorPicker.Name = "interfereColorPicker";
            this.interfereColorPicker.RightToLeft = ((System.Windows.Forms.RightToLeft)(LocalResources.GetObject("interfereColorPicker.RightToLeft")));
            this.interfereColorPicker.Size = ((System.Drawing.Size)(LocalResources.GetObject("interfereColorPicker.Size")));
            this.interfereColorPicker.TabIndex = ((int)(LocalResources.GetObject("interfereColorPicker.TabIndex")));
            this.interfereColorPicker.Text = LocalResources.GetString("interfereColorPicker.Text");
            this.interfereColorPicker.Visible = ((bool)(LocalResources.GetObject("interfereColorPicker.Visible")));

            // Make these two combo boxes have the same height as the size of the color picker
            comboBoxViewportVisualStyle.Height = interfereColorPicker.Height;
            comboBoxObjectsVisualStyle.Height = interfereColorPicker.Height;

            // Needs an active document, since Util.curDb returns null without one and the database
            // calls inside would then fail.
            PopulateComboBoxes();

            // Create the help provider for this dialog and add all the controls
            settingsHelpProvider = new Autodesk.AutoCAD.Internal.Forms.HelpProvider();
            settingsHelpProvider.HelpPrefix = "INTF";
            settingsHelpProvider.HelpTopic = "InterferenceSettingsDialog";
            settingsHelpProvider.Add(interfereColorPicker, unchecked((int)HIDC_INTERFERESETTINGS_COLOR_COMBOBOX));
            settingsHelpProvider.Add(comboBoxObjectsVisualStyle, unchecked((int)HIDC_INTERFERESETTINGS_OBJECTSVISUALSTYLE_COMBOBOX));
            settingsHelpProvider.Add(comboBoxViewportVisualStyle, unchecked((int)HIDC_INTERFERESETTINGS_VIEWPORTVISUALSTYLE_COMBOBOX));
            settingsHelpProvider.Add(buttonCancel, unchecked((int)HIDC_INTERFERESETTINGS_CANCEL_BUTTON));
            settingsHelpProvider.Add(buttonOK, unchecked((int)HIDC_INTERFERESETTINGS_OK_BUTTON));
            settingsHelpProvider.Add(buttonHelp, unchecked((int)HIDC_INTERFERESETTINGS_HELP_BUTTON));
            settingsHelpProvider.Add(radioButtonHighlightInterference, unchecked((int)HIDC_INTERFERESETTINGS_HIGHLIGHTINTERFERENCE_RADIOBUTTON));
            settingsHelpProvider.Add(radioButtonHighlightPair, unchecked((int)HIDC_INTERFERESETTINGS_HIGHLIGHTPAIR_RADIOBUTTON));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        
		/// <summary>
		/// Gives both combo boxes the same names, in the database's list order, skipping every
		/// style that is not 3D. It then selects each box's current entry by name from the object
		/// ids stored on the database.
		/// </summary>
		private void PopulateComboBoxes()
		{
			Database db = Util.curDb();
			StringCollection namelist = db.GetVisualStyleList();
			foreach(String visualStyleName in namelist)
			{
				if(Autodesk.AutoCAD.Internal.Utils.Is3dVisualStyle(visualStyleName))
				{
					comboBoxObjectsVisualStyle.Items.Add(visualStyleName);
					comboBoxViewportVisualStyle.Items.Add(visualStyleName);
				}
			}
		
			comboBoxObjectsVisualStyle.Text = Autodesk.AutoCAD.Internal.Utils.visualStyleName(Util.curDb().Interfereobjvs);
			comboBoxViewportVisualStyle.Text = Autodesk.AutoCAD.Internal.Utils.visualStyleName(Util.curDb().Interferevpvs);
		}

		/// <summary>
		/// Designer layout: sizes, positions and text come from ComponentResourceManager.
		/// radioButtonHighlightPair starts checked, but SettingsForm_Load overrides that from the
		/// application.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
			this.panelTop = new System.Windows.Forms.Panel();
			this.groupBoxInterferenceObjects = new System.Windows.Forms.GroupBox();
			this.radioButtonHighlightInterference = new System.Windows.Forms.RadioButton();
			this.radioButtonHighlightPair = new System.Windows.Forms.RadioButton();
			this.labelColor = new System.Windows.Forms.Label();
			this.labelObjectsVisualStyle = new System.Windows.Forms.Label();
			this.comboBoxObjectsVisualStyle = new System.Windows.Forms.ComboBox();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxViewport = new System.Windows.Forms.GroupBox();
			this.comboBoxViewportVisualStyle = new System.Windows.Forms.ComboBox();
			this.labelViewportVisualStyle = new System.Windows.Forms.Label();
			this.panelTop.SuspendLayout();
			this.groupBoxInterferenceObjects.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.groupBoxViewport.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.groupBoxInterferenceObjects);
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			// 
			// groupBoxInterferenceObjects
			// 
			this.groupBoxInterferenceObjects.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                                      this.radioButtonHighlightInterference,
                                                                                                      this.radioButtonHighlightPair,
                                                                                                      this.labelColor,
                                                                                                      this.labelObjectsVisualStyle,
                                                                                                      this.comboBoxObjectsVisualStyle});
			resources.ApplyResources(this.groupBoxInterferenceObjects, "groupBoxInterferenceObjects");
			this.groupBoxInterferenceObjects.Name = "groupBoxInterferenceObjects";
			this.groupBoxInterferenceObjects.TabStop = false;
			// 
			// radioButtonHighlightInterference
			// 
			resources.ApplyResources(this.radioButtonHighlightInterference, "radioButtonHighlightInterference");
			this.radioButtonHighlightInterference.Name = "radioButtonHighlightInterference";
			this.radioButtonHighlightInterference.UseVisualStyleBackColor = true;
			// 
			// radioButtonHighlightPair
			// 
			this.radioButtonHighlightPair.Checked = true;
			resources.ApplyResources(this.radioButtonHighlightPair, "radioButtonHighlightPair");
			this.radioButtonHighlightPair.Name = "radioButtonHighlightPair";
			this.radioButtonHighlightPair.TabStop = true;
			this.radioButtonHighlightPair.UseVisualStyleBackColor = true;
			// 
			// labelColor
			// 
			resources.ApplyResources(this.labelColor, "labelColor");
			this.labelColor.Name = "labelColor";
			this.labelColor.GotFocus += new System.EventHandler(this.labelColor_GotFocus);
			// 
			// labelObjectsVisualStyle
			// 
			resources.ApplyResources(this.labelObjectsVisualStyle, "labelObjectsVisualStyle");
			this.labelObjectsVisualStyle.Name = "labelObjectsVisualStyle";
			// 
			// comboBoxObjectsVisualStyle
			// 
			this.comboBoxObjectsVisualStyle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxObjectsVisualStyle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxObjectsVisualStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxObjectsVisualStyle, "comboBoxObjectsVisualStyle");
			this.comboBoxObjectsVisualStyle.Name = "comboBoxObjectsVisualStyle";
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                      this.buttonHelp,
                                                                                      this.buttonCancel,
                                                                                      this.buttonOK,
                                                                                      this.groupBoxViewport});
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			// 
			// buttonHelp
			// 
			resources.ApplyResources(this.buttonHelp, "buttonHelp");
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxViewport
			// 
			this.groupBoxViewport.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.comboBoxViewportVisualStyle,
                                                                                           this.labelViewportVisualStyle});
			resources.ApplyResources(this.groupBoxViewport, "groupBoxViewport");
			this.groupBoxViewport.Name = "groupBoxViewport";
			this.groupBoxViewport.TabStop = false;
			// 
			// comboBoxViewportVisualStyle
			// 
			this.comboBoxViewportVisualStyle.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxViewportVisualStyle.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxViewportVisualStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxViewportVisualStyle, "comboBoxViewportVisualStyle");
			this.comboBoxViewportVisualStyle.Name = "comboBoxViewportVisualStyle";
			// 
			// labelViewportVisualStyle
			// 
			resources.ApplyResources(this.labelViewportVisualStyle, "labelViewportVisualStyle");
			this.labelViewportVisualStyle.Name = "labelViewportVisualStyle";
			// 
			// SettingsForm
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.panelBottom,
                                                                          this.panelTop});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SettingsForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Load += new System.EventHandler(this.SettingsForm_Load);
			this.panelTop.ResumeLayout(false);
			this.groupBoxInterferenceObjects.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.groupBoxViewport.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The label cannot take input itself, so focus reaching it by tabbing or its mnemonic is
		/// passed on to the color picker.
		/// </summary>
		private void labelColor_GotFocus(object sender, System.EventArgs e)
		{
			interfereColorPicker.Focus();
		}

		private void interfereColorPicker_HandleCreated(object sender, System.EventArgs e)
		{
			interfereColorPicker.SetCurrentByColor(Util.curDb().Interferecolor);
        }

        /// <summary>
        /// Each setting is written only when its control has a value, so an empty selection leaves
        /// the stored setting as it was. The finally block commits and closes even if an assignment
        /// throws, so values written before the exception are kept.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            using (Transaction tr = Util.curDb().TransactionManager.StartTransaction())
            {
                try
                {
                    // A null color means the picker has no current item; the stored Interferecolor
                    // is then left unchanged.
                    if (interfereColorPicker.GetCurrentItemColor() != null)
                    {
                        Util.curDb().Interferecolor = interfereColorPicker.GetCurrentItemColor();
                    }
                    if (comboBoxObjectsVisualStyle.SelectedItem != null)
                    {
                        // The stored setting is an ObjectId, so the chosen name is mapped back to
                        // its visual style id.
                        ObjectId visualStyle = Autodesk.AutoCAD.Internal.Utils.visualStyleId(comboBoxObjectsVisualStyle.SelectedItem.ToString());
                        Util.curDb().Interfereobjvs = visualStyle;
                    }
                    if (comboBoxViewportVisualStyle.SelectedItem != null)
                    {
                        ObjectId visualStyle = Autodesk.AutoCAD.Internal.Utils.visualStyleId(comboBoxViewportVisualStyle.SelectedItem.ToString());
                        Util.curDb().Interferevpvs = visualStyle;
                    }
                    // Written unconditionally, because one of the two radio buttons is always
                    // checked.
                    thisApp.HighlightPairs = radioButtonHighlightPair.Checked;
                }
                finally
                {
                    tr.Commit();
                    Close();
                }
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // Opens the same topic name that was given as HelpTopic in the constructor.
            settingsHelpProvider.InvokeHelp("InterferenceSettingsDialog");
        }

		/// <summary>
		/// Keeps the picker's current width but restores the height from resources, then shows the
		/// stored color. The picker is set here rather than in the constructor, after the form has
		/// loaded.
		/// </summary>
		private void SettingsForm_Load(object sender, System.EventArgs e)
		{
			System.Drawing.Size size = (System.Drawing.Size)(LocalResources.GetObject("interfereColorPicker.Size"));
			size.Width = interfereColorPicker.Width;
			interfereColorPicker.Size = size;
			interfereColorPicker.SetCurrentByColor(Util.curDb().Interferecolor);

			radioButtonHighlightPair.Checked = thisApp.HighlightPairs;
			// Both buttons are set explicitly so that the designer default (pair checked) cannot
			// remain when HighlightPairs is false.
			radioButtonHighlightInterference.Checked = !radioButtonHighlightPair.Checked;
		}
        #endregion
    }
}
