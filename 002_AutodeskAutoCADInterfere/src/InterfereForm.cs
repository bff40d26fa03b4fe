/*
 * Runs the interference-checking dialog. It shows how many objects in each selection set interfere
 * and how many interference sets exist, and lets the user step through those sets with Next and
 * Back. Each step first unhighlights the set at the current position, then asks the owning
 * InterfereApplication to identify the new one, zooming to it if the zoom box is checked. The
 * currentIndex field is the shared cursor, and while it is outside 0..Count-1 no set is
 * highlighted. Closing with OK writes the erase and zoom choices back to the application.
 */
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Interfere
{
    internal class InterfereForm : Form
    {
        /// <summary>
        /// Context help IDs that the constructor attaches to controls. Each is larger than
        /// int.MaxValue, so the unchecked cast there wraps it to a negative int.
        /// </summary>
        private const uint HIDC_INTERFERE_ZOOM_BUTTON = 2163410400U;
        private const uint HIDC_INTERFERE_PAN_BUTTON = 2163410401U;
        private const uint HIDC_INTERFERE_ORBIT_BUTTON = 2163410402U;
        private const uint HIDC_INTERFERE_HELP_BUTTON = 2163410403U;
        private const uint HIDC_INTERFERE_NEXT_BUTTON = 2163410404U;
        private const uint HIDC_INTERFERE_CLOSE_BUTTON = 2163410405U;
        private const uint HIDC_INTERFERE_BACK_BUTTON = 2163410406U;
        private const uint HIDC_INTERFERE_ERASEONCLOSE_CHKBOX = 2163410407U;
        private const uint HIDC_INTERFERE_FIRSTCOUNT_TEXTBOX = 2163410408U;
        private const uint HIDC_INTERFERE_RESULTSCOUNT_TEXTBOX = 2163410409U;
        private const uint HIDC_INTERFERE_SECONDCOUNT_TEXTBOX = 2163410410U;
        private const uint HIDC_INTERFERE_COMPAREDOBJECTS_GROUPBOX = 2163410411U;
        private const uint HIDC_INTERFERE_OBJECTSCOMPARED_LABEL = 2163410412U;
        private const uint HIDC_INTERFERE_ZOOM_CHECKBOX = 2163410414U;
        private System.ComponentModel.IContainer components;
        private Panel panelContainerAll;
        private ImageList imageList1;
        private Panel panelLeft;
        private GroupBox comparedObjectsGroupBox;
        private Label labelResults;
        private Label labelSecondSet;
        private Label labelFirstSet;
        private Panel panelRight;
        private GroupBox groupBox1;
        private Label labelCurrentIndex;
        private Button btNext;
        private Button btBack;
        private Button buttonPan;
        private Button buttonOrbit;
        private Button buttonZoom;
        private ToolTip toolTips;
        private InterfereApplication thisApp;
        private Autodesk.AutoCAD.Internal.Forms.HelpProvider interfereHelpProvider;
        private Panel panelTop;
        private Label objectsComparedLabel;
        private Panel panelBottom;
        private CheckBox chkEraseOnClose;
        private Label labelResultsCount;
        private Label labelSecondCount;
        /// <summary>
        /// Cursor into thisApp.InterferenceSets. The start value -2 is neither -1 nor Count, so the
        /// first Next lands on 0 and the first Back lands on the last set. When zooming is on, -1
        /// and Count mark the all-objects view reached by wrapping.
        /// </summary>
        private int currentIndex = -2;
        private CheckBox zoomCheckBox;
        private Button btnHelp;
        private Button btClose;
        private Label labelFirstCount;

        /// <summary>
        /// The help provider is filled only after InitializeComponent, because before that the
        /// control fields it is given are still null.
        /// </summary>
        internal InterfereForm(InterfereApplication theApp)
        {
            this.thisApp = theApp;
            this.InitializeComponent();
            this.interfereHelpProvider = new Autodesk.AutoCAD.Internal.Forms.HelpProvider();
            this.interfereHelpProvider.HelpPrefix = "INTF";
            this.interfereHelpProvider.HelpTopic = "InterferenceCheckingDialog";
            this.interfereHelpProvider.Add(this.buttonZoom, unchecked((int)HIDC_INTERFERE_ZOOM_BUTTON));
            this.interfereHelpProvider.Add(this.buttonPan, unchecked((int)HIDC_INTERFERE_PAN_BUTTON));
            this.interfereHelpProvider.Add(this.buttonOrbit, unchecked((int)HIDC_INTERFERE_ORBIT_BUTTON));
            this.interfereHelpProvider.Add(this.btNext, unchecked((int)HIDC_INTERFERE_NEXT_BUTTON));
            this.interfereHelpProvider.Add(this.btBack, unchecked((int)HIDC_INTERFERE_BACK_BUTTON));
            this.interfereHelpProvider.Add(this.btClose, unchecked((int)HIDC_INTERFERE_CLOSE_BUTTON));
            this.interfereHelpProvider.Add(this.btnHelp, unchecked((int)HIDC_INTERFERE_HELP_BUTTON));
            this.interfereHelpProvider.Add(this.chkEraseOnClose, unchecked((int)HIDC_INTERFERE_ERASEONCLOSE_CHKBOX));
            this.interfereHelpProvider.Add(this.labelFirstCount, unchecked((int)HIDC_INTERFERE_FIRSTCOUNT_TEXTBOX));
            this.interfereHelpProvider.Add(this.labelSecondCount, unchecked((int)HIDC_INTERFERE_SECONDCOUNT_TEXTBOX));
            this.interfereHelpProvider.Add(this.labelResultsCount, unchecked((int)HIDC_INTERFERE_RESULTSCOUNT_TEXTBOX));
            this.interfereHelpProvider.Add(this.comparedObjectsGroupBox, unchecked((int)HIDC_INTERFERE_COMPAREDOBJECTS_GROUPBOX));
            this.interfereHelpProvider.Add(this.objectsComparedLabel, unchecked((int)HIDC_INTERFERE_OBJECTSCOMPARED_LABEL));
            this.interfereHelpProvider.Add(this.zoomCheckBox, unchecked((int)HIDC_INTERFERE_ZOOM_CHECKBOX));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The per-set counts and the result count come from the application's interference data,
        /// while the two parameters only feed the objects-compared text. The index label stays
        /// hidden until Next or Back shows a set.
        /// </summary>
        internal void UpdateControls(int SelectionSetOneCount, int SelectionSetTwoCount)
        {
            this.labelFirstCount.Text = this.thisApp.CountInterferingIdsInSet(this.thisApp.FirstSelectionSet).ToString();
            this.labelSecondCount.Text = this.thisApp.CountInterferingIdsInSet(this.thisApp.SecondSelectionSet).ToString();
            this.labelResultsCount.Text = this.thisApp.InterferenceSets.Count.ToString();
            this.objectsComparedLabel.Text = Util.ObjectsComparedString(SelectionSetOneCount, SelectionSetTwoCount);
            this.labelCurrentIndex.Hide();
            this.zoomCheckBox.Checked = this.thisApp.GuiZoom;
        }

        /// <summary>
        /// Only a close with DialogResult.OK stores the erase and zoom choices; btClose and Enter
        /// produce that result, while Escape goes through the hidden cancel button. Whatever the
        /// result, a set highlighted at a valid index is unhighlighted.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                this.thisApp.EraseInterferenceObjects = this.chkEraseOnClose.Checked;
                this.thisApp.GuiZoom = this.zoomCheckBox.Checked;
            }
            if (this.currentIndex >= 0 && this.currentIndex < this.thisApp.InterferenceSets.Count)
            {
                this.thisApp.UnHighlightCurrentSet(this.currentIndex);
            }
            base.OnClosed(e);
        }

        /// <summary>
        /// Layout comes mostly from the form's resources. The transparent btnDummyCancel, which is
        /// not a tab stop, exists only to be the CancelButton. Both check boxes start checked, and
        /// UpdateControls later overwrites the zoom box.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Button btnDummyCancel = new Button();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InterfereForm));
            this.panelContainerAll = new Panel();
            this.btnHelp = new Button();
            this.btClose = new Button();
            this.panelBottom = new Panel();
            this.chkEraseOnClose = new CheckBox();
            this.panelTop = new Panel();
            this.objectsComparedLabel = new Label();
            this.panelRight = new Panel();
            this.buttonPan = new Button();
            this.imageList1 = new ImageList(this.components);
            this.buttonOrbit = new Button();
            this.groupBox1 = new GroupBox();
            this.zoomCheckBox = new CheckBox();
            this.labelCurrentIndex = new Label();
            this.btNext = new Button();
            this.btBack = new Button();
            this.buttonZoom = new Button();
            this.panelLeft = new Panel();
            this.comparedObjectsGroupBox = new GroupBox();
            this.labelFirstCount = new Label();
            this.labelSecondCount = new Label();
            this.labelResultsCount = new Label();
            this.labelResults = new Label();
            this.labelSecondSet = new Label();
            this.labelFirstSet = new Label();
            this.toolTips = new ToolTip(this.components);
            this.panelContainerAll.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.comparedObjectsGroupBox.SuspendLayout();
            this.SuspendLayout();
            btnDummyCancel.BackColor = Color.Transparent;
            btnDummyCancel.DialogResult = DialogResult.Cancel;
            btnDummyCancel.ForeColor = Color.Transparent;
            resources.ApplyResources(btnDummyCancel, "btnDummyCancel");
            btnDummyCancel.Name = "btnDummyCancel";
            btnDummyCancel.TabStop = false;
            btnDummyCancel.UseVisualStyleBackColor = false;
            resources.ApplyResources(this.panelContainerAll, "panelContainerAll");
            this.panelContainerAll.Controls.Add((Control)btnDummyCancel);
            this.panelContainerAll.Controls.Add((Control)this.btnHelp);
            this.panelContainerAll.Controls.Add((Control)this.btClose);
            this.panelContainerAll.Controls.Add((Control)this.panelBottom);
            this.panelContainerAll.Controls.Add((Control)this.panelTop);
            this.panelContainerAll.Controls.Add((Control)this.panelRight);
            this.panelContainerAll.Controls.Add((Control)this.panelLeft);
            this.panelContainerAll.Name = "panelContainerAll";
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.DialogResult = DialogResult.OK;
            this.btClose.Name = "btClose";
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Controls.Add((Control)this.chkEraseOnClose);
            this.panelBottom.Name = "panelBottom";
            resources.ApplyResources(this.chkEraseOnClose, "chkEraseOnClose");
            this.chkEraseOnClose.Checked = true;
            this.chkEraseOnClose.CheckState = CheckState.Checked;
            this.chkEraseOnClose.Name = "chkEraseOnClose";
            this.panelTop.Controls.Add((Control)this.objectsComparedLabel);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            resources.ApplyResources(this.objectsComparedLabel, "objectsComparedLabel");
            this.objectsComparedLabel.Name = "objectsComparedLabel";
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Controls.Add((Control)this.buttonPan);
            this.panelRight.Controls.Add((Control)this.buttonOrbit);
            this.panelRight.Controls.Add((Control)this.groupBox1);
            this.panelRight.Controls.Add((Control)this.buttonZoom);
            this.panelRight.Name = "panelRight";
            resources.ApplyResources(this.buttonPan, "buttonPan");
            this.buttonPan.ImageList = this.imageList1;
            this.buttonPan.Name = "buttonPan";
            this.toolTips.SetToolTip((Control)this.buttonPan, resources.GetString("buttonPan.ToolTip"));
            this.buttonPan.Click += new EventHandler(this.buttonPan_Click);
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            resources.ApplyResources(this.buttonOrbit, "buttonOrbit");
            this.buttonOrbit.ImageList = this.imageList1;
            this.buttonOrbit.Name = "buttonOrbit";
            this.toolTips.SetToolTip((Control)this.buttonOrbit, resources.GetString("buttonOrbit.ToolTip"));
            this.buttonOrbit.Click += new EventHandler(this.buttonOrbit_Click);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add((Control)this.zoomCheckBox);
            this.groupBox1.Controls.Add((Control)this.labelCurrentIndex);
            this.groupBox1.Controls.Add((Control)this.btNext);
            this.groupBox1.Controls.Add((Control)this.btBack);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            this.zoomCheckBox.Checked = true;
            this.zoomCheckBox.CheckState = CheckState.Checked;
            resources.ApplyResources(this.zoomCheckBox, "zoomCheckBox");
            this.zoomCheckBox.Name = "zoomCheckBox";
            this.zoomCheckBox.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.labelCurrentIndex, "labelCurrentIndex");
            this.labelCurrentIndex.Name = "labelCurrentIndex";
            resources.ApplyResources(this.btNext, "btNext");
            this.btNext.Name = "btNext";
            this.btNext.Click += new EventHandler(this.btNext_Click);
            resources.ApplyResources(this.btBack, "btBack");
            this.btBack.Name = "btBack";
            this.btBack.Click += new EventHandler(this.btBack_Click);
            resources.ApplyResources(this.buttonZoom, "buttonZoom");
            this.buttonZoom.ImageList = this.imageList1;
            this.buttonZoom.Name = "buttonZoom";
            this.toolTips.SetToolTip((Control)this.buttonZoom, resources.GetString("buttonZoom.ToolTip"));
            this.buttonZoom.Click += new EventHandler(this.buttonZoom_Click);
            this.panelLeft.Controls.Add((Control)this.comparedObjectsGroupBox);
            resources.ApplyResources(this.panelLeft, "panelLeft");
            this.panelLeft.Name = "panelLeft";
            resources.ApplyResources(this.comparedObjectsGroupBox, "comparedObjectsGroupBox");
            this.comparedObjectsGroupBox.Controls.Add((Control)this.labelFirstCount);
            this.comparedObjectsGroupBox.Controls.Add((Control)this.labelSecondCount);
            this.comparedObjectsGroupBox.Controls.Add((Control)this.labelResultsCount);
            this.comparedObjectsGroupBox.Controls.Add((Control)this.labelResults);
            this.comparedObjectsGroupBox.Controls.Add((Control)this.labelSecondSet);
            this.comparedObjectsGroupBox.Controls.Add((Control)this.labelFirstSet);
            this.comparedObjectsGroupBox.Name = "comparedObjectsGroupBox";
            this.comparedObjectsGroupBox.TabStop = false;
            resources.ApplyResources(this.labelFirstCount, "labelFirstCount");
            this.labelFirstCount.Name = "labelFirstCount";
            resources.ApplyResources(this.labelSecondCount, "labelSecondCount");
            this.labelSecondCount.Name = "labelSecondCount";
            resources.ApplyResources(this.labelResultsCount, "labelResultsCount");
            this.labelResultsCount.Name = "labelResultsCount";
            resources.ApplyResources(this.labelResults, "labelResults");
            this.labelResults.BackColor = SystemColors.Control;
            this.labelResults.Name = "labelResults";
            resources.ApplyResources(this.labelSecondSet, "labelSecondSet");
            this.labelSecondSet.BackColor = SystemColors.Control;
            this.labelSecondSet.Name = "labelSecondSet";
            resources.ApplyResources(this.labelFirstSet, "labelFirstSet");
            this.labelFirstSet.BackColor = SystemColors.Control;
            this.labelFirstSet.Name = "labelFirstSet";
            this.AcceptButton = (IButtonControl)this.btClose;
            resources.ApplyResources(this, "$this");
            this.CancelButton = (IButtonControl)btnDummyCancel;
            this.Controls.Add((Control)this.panelContainerAll);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterfereForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.panelContainerAll.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelRight.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panelLeft.ResumeLayout(false);
            this.comparedObjectsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Example with 3 sets and zooming on: from index 2 the increment gives 3, which equals
        /// Count. All interfering objects are then zoomed to, the index becomes -1 and the label is
        /// hidden. The next click goes to 0 and shows set 1 of 3.
        /// </summary>
        private void btNext_Click(object sender, EventArgs e)
        {
            if (this.currentIndex >= 0 && this.currentIndex < this.thisApp.InterferenceSets.Count)
            {
                this.thisApp.UnHighlightCurrentSet(this.currentIndex);
            }
            ++this.currentIndex;
            // Only the step past the last set reaches the all-objects view, and only while zooming
            // is on; otherwise forceIndexInRange wraps to the first set.
            if (this.currentIndex == this.thisApp.InterferenceSets.Count)
            {
                if (this.zoomCheckBox.Checked)
                {
                    this.thisApp.ZoomToAllInterferingObjectExtents();
                    this.currentIndex = -1;
                    this.labelCurrentIndex.Hide();
                    return;
                }
            }
            // Any index outside 0..Count-1 becomes 0. This covers Count when zooming is off, and
            // -1 after the -2 start.
            this.forceIndexInRange(0);
            this.labelCurrentIndex.Show();
            this.thisApp.IdentifyInterference(this.currentIndex, this.thisApp.HighlightPairs, this.zoomCheckBox.Checked);
            this.labelCurrentIndex.Text = string.Format(LocalResources.GetString("IDS_INTERFERE_CURZOOM_IDX"), this.currentIndex + 1, this.thisApp.InterferenceSets.Count);
        }

        /// <summary>
        /// This mirrors btNext_Click moving backwards. With 3 sets and zooming on, index 0 steps to
        /// -1, the all-objects view is shown and the index is set to 3. The next Back then lands on
        /// 2, and the next Next wraps through forceIndexInRange to 0.
        /// </summary>
        private void btBack_Click(object sender, EventArgs e)
        {
            if (this.currentIndex >= 0 && this.currentIndex < this.thisApp.InterferenceSets.Count)
            {
                this.thisApp.UnHighlightCurrentSet(this.currentIndex);
            }
            --this.currentIndex;
            if (this.currentIndex == -1)
            {
                if (this.zoomCheckBox.Checked)
                {
                    this.thisApp.ZoomToAllInterferingObjectExtents();
                    this.currentIndex = this.thisApp.InterferenceSets.Count;
                    this.labelCurrentIndex.Hide();
                    return;
                }
            }
            // Out-of-range indexes become the last set. Examples are -1 with zooming off, or -2
            // after going back from the all-objects position -1.
            this.forceIndexInRange(this.thisApp.InterferenceSets.Count - 1);
            this.labelCurrentIndex.Show();
            this.thisApp.IdentifyInterference(this.currentIndex, this.thisApp.HighlightPairs, this.zoomCheckBox.Checked);
            this.labelCurrentIndex.Text = string.Format(LocalResources.GetString("IDS_INTERFERE_CURZOOM_IDX"), this.currentIndex + 1, this.thisApp.InterferenceSets.Count);
        }

        /// <summary>
        /// An in-range index is left alone. Otherwise the index becomes defaultValue if that is in
        /// range, and 0 if it is not.
        /// </summary>
        private void forceIndexInRange(int defaultValue)
        {
            if (this.currentIndex < 0 || this.currentIndex >= this.thisApp.InterferenceSets.Count)
            {
                Autodesk.AutoCAD.Internal.DebugUtil.Assert(defaultValue >= 0 && defaultValue < this.thisApp.InterferenceSets.Count);
                if (defaultValue >= 0)
                {
                    if (defaultValue < this.thisApp.InterferenceSets.Count)
                    {
                        this.currentIndex = defaultValue;
                        return;
                    }
                }
                this.currentIndex = 0;
            }
        }

        /// <summary>
        /// The current set is unhighlighted before the editor takes over, but the index is kept, so
        /// a later Next or Back continues from the same position. StartUserInteraction lends the
        /// editor input while this form waits.
        /// </summary>
        private void buttonZoom_Click(object sender, EventArgs e)
        {
            if (this.currentIndex >= 0 && this.currentIndex < this.thisApp.InterferenceSets.Count)
            {
                this.thisApp.UnHighlightCurrentSet(this.currentIndex);
            }
            Autodesk.AutoCAD.EditorInput.Editor mdiActiveEditor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            using (mdiActiveEditor.StartUserInteraction((Control)this))
            {
                Autodesk.AutoCAD.Internal.Utils.Zoom();
            }
        }

        private void buttonPan_Click(object sender, EventArgs e)
        {
            if (this.currentIndex >= 0 && this.currentIndex < this.thisApp.InterferenceSets.Count)
            {
                this.thisApp.UnHighlightCurrentSet(this.currentIndex);
            }
            Autodesk.AutoCAD.EditorInput.Editor mdiActiveEditor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            // Redraws so the unhighlight is visible before panning starts.
            mdiActiveEditor.UpdateScreen();
            using (mdiActiveEditor.StartUserInteraction((Control)this))
            {
                Autodesk.AutoCAD.Internal.Utils.Pan();
            }
        }

        private void buttonOrbit_Click(object sender, EventArgs e)
        {
            if (this.currentIndex >= 0 && this.currentIndex < this.thisApp.InterferenceSets.Count)
            {
                this.thisApp.UnHighlightCurrentSet(this.currentIndex);
            }
            Autodesk.AutoCAD.EditorInput.Editor mdiActiveEditor = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
            using (mdiActiveEditor.StartUserInteraction((Control)this))
            {
                // Unlike zoom and pan, orbit hides the form and refreshes the screen first.
                this.Hide();
                mdiActiveEditor.UpdateScreen();
                Autodesk.AutoCAD.Internal.Utils.Orbit();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the same help topic that the constructor set as HelpTopic.
            this.interfereHelpProvider.InvokeHelp("InterferenceCheckingDialog");
        }
    }

}
