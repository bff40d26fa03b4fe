/*
 * Shows a list of drawing files in a checkable list view and returns the checked ones. The
 * list-taking constructor turns each path into a row with an empty first cell, the file name and
 * its folder. The context menu checks, unchecks or inverts every row. Pressing OK rebuilds
 * SelectedFiles from the checked rows and closes with DialogResult.OK, while the Cancel button
 * closes with Cancel. MouseDown and MouseUp share bListViewCheckState, so a click made while Shift
 * or Ctrl is down has its check-box changes undone.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;

using Autodesk.AutoCAD.Internal.Forms;
using Autodesk.AutoCAD.Windows;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Form with widget to confirm new content found in various drawings within the selected folder.
    /// </summary>
    public class NewDrawingFoundDialog : System.Windows.Forms.Form
    {
        private List<string> m_selectedFiles;
        private const string DEXT_HIDC_NEWDRAWING_LISTVIEW = "DEXT_HIDC_NEWDRAWING_LISTVIEW";
        private const string DEXT_HIDC_CANCEL_BTN = "DEXT_HIDC_CANCEL_BTN";
        private const string DEXT_HIDC_OK_BTN = "DEXT_HIDC_OK_BTN";
        /// <summary>
        /// Virtual-key codes for the left and right Shift and Ctrl keys, polled through GetKeyState
        /// in the MouseUp handler.
        /// </summary>
        protected const int VK_LSHIFT = 0xA0;
        protected const int VK_RSHIFT = 0xA1;
        protected const int VK_LCONTROL = 0xA2;
        protected const int VK_RCONTROL = 0xA3;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private Autodesk.AutoCAD.Internal.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem checkAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem unCheckAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem invertSelectionToolStripMenuItem;
        private System.Windows.Forms.ListView newDrawinglistView;
        private System.Windows.Forms.ColumnHeader drawingNameHeader;
        private System.Windows.Forms.ColumnHeader drawingFolderHeader;
        private System.Windows.Forms.ColumnHeader columnCheckBox;

        /// <summary>
        /// Builds the controls only: no rows are added and no help ids are mapped.
        /// </summary>
        protected NewDrawingFoundDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A constructor taking the drawing list as input.
        /// </summary>
        /// <param name="filelist"></param>
        public NewDrawingFoundDialog(List<string> filelist)
        {
            InitializeComponent();

            // Initialize the helpProvider
            helpProvider = new Autodesk.AutoCAD.Internal.Forms.HelpProvider();
            // Maps each control to its own help id under one help topic.
            helpProvider.HelpTopic = "NewDrawingFoundDialog";
            helpProvider.Add(newDrawinglistView, DEXT_HIDC_NEWDRAWING_LISTVIEW);
            helpProvider.Add(okButton, DEXT_HIDC_OK_BTN);
            helpProvider.Add(cancelButton, DEXT_HIDC_CANCEL_BTN);

            FileInfo info;
            foreach (string file in filelist)
            {
                info = new FileInfo(file);

                
                // The first cell stays empty because the check box sits in the first column; the
                // name and folder become sub-items 1 and 2, which okButton_Click reads back. For
                // C:\Work\a.dwg the row holds a.dwg and C:\Work.
                string[] s = {
                    "",    //g_check
                    info.Name,       //g_NEW_DWG_NAME 
                    info.DirectoryName   //g_NEW_DWG_FOLDER
                };

                ListViewItem itm = new ListViewItem(s);
                itm.Checked = false;
                this.newDrawinglistView.Items.Add(itm);

            }           
        }

        /// <summary>
        /// The getter creates an empty list on first use, so it never returns null; the setter may
        /// still store null, which the next get replaces.
        /// </summary>
        public List<string> SelectedFiles
        {
            get
            {
                if (m_selectedFiles == null)
                {
                    m_selectedFiles = new List<string>();
                }
                return m_selectedFiles;
            }
            set
            {
                m_selectedFiles = value;
            }
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            // Clearing through the property makes sure m_selectedFiles exists before the loop adds
            // to the field directly.
            SelectedFiles.Clear();

            string filepath;
            foreach (ListViewItem itm in this.newDrawinglistView.Items)
            {
                if(itm.Checked == true)
                {
                    // Rebuilds the full path from the folder and name cells, e.g. C:\Work plus
                    // a.dwg gives C:\Work\a.dwg.
                    filepath = itm.SubItems[2].Text + "\\" + itm.SubItems[1].Text;
                    m_selectedFiles.Add(filepath);
                }    
            }
            DialogResult = DialogResult.OK;
        }

        private void checkAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itm in this.newDrawinglistView.Items)
            {
                itm.Checked = true;
            }
        }

        private void unCheckAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itm in this.newDrawinglistView.Items)
            {
                itm.Checked = false;
            }
        }

        private void invertSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem itm in this.newDrawinglistView.Items)
            {
                itm.Checked = !itm.Checked;
            }
        }

        List<bool> bListViewCheckState = new List<bool>();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        protected static extern int GetKeyState(int nVirtKey);

        private void newDrawinglistView_MouseUp(object sender, MouseEventArgs e)
        {
            // GetKeyState returns a negative value while the key is held down. With Shift or Ctrl
            // pressed the click is taken as a selection gesture, so every row gets back the check
            // state saved at MouseDown.
            if ((GetKeyState(VK_LSHIFT) < 0) ||
                (GetKeyState(VK_RSHIFT) < 0) ||
                (GetKeyState(VK_LCONTROL) < 0) ||
                (GetKeyState(VK_RCONTROL) < 0))
            {

                for (int index = 0; index < newDrawinglistView.Items.Count; index++)
                {
                    newDrawinglistView.Items[index].Checked = bListViewCheckState[index];
                }

            }

        }

        private void newDrawinglistView_MouseDown(object sender, MouseEventArgs e)
        {
            // Snapshots each row's check state in list order so MouseUp can restore it by the same
            // index.
            bListViewCheckState.Clear();

            for (int index = 0; index < newDrawinglistView.Items.Count; index++)
            {
                bListViewCheckState.Add(newDrawinglistView.Items[index].Checked);
            }

        }

        /// <summary>
        /// The components container also owns the context menu, which was created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewDrawingFoundDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.checkAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.unCheckAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.invertSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newDrawinglistView = new System.Windows.Forms.ListView();
            this.columnCheckBox = new System.Windows.Forms.ColumnHeader();
            this.drawingNameHeader = new System.Windows.Forms.ColumnHeader();
            this.drawingFolderHeader = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.checkAllToolStripMenuItem,
                this.unCheckAllToolStripMenuItem,
                this.toolStripSeparator1,
                this.invertSelectionToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // checkAllToolStripMenuItem
            // 
            this.checkAllToolStripMenuItem.Name = "checkAllToolStripMenuItem";
            resources.ApplyResources(this.checkAllToolStripMenuItem, "checkAllToolStripMenuItem");
            this.checkAllToolStripMenuItem.Click += new System.EventHandler(this.checkAllToolStripMenuItem_Click);
            // 
            // unCheckAllToolStripMenuItem
            // 
            this.unCheckAllToolStripMenuItem.Name = "unCheckAllToolStripMenuItem";
            resources.ApplyResources(this.unCheckAllToolStripMenuItem, "unCheckAllToolStripMenuItem");
            this.unCheckAllToolStripMenuItem.Click += new System.EventHandler(this.unCheckAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // invertSelectionToolStripMenuItem
            // 
            this.invertSelectionToolStripMenuItem.Name = "invertSelectionToolStripMenuItem";
            resources.ApplyResources(this.invertSelectionToolStripMenuItem, "invertSelectionToolStripMenuItem");
            this.invertSelectionToolStripMenuItem.Click += new System.EventHandler(this.invertSelectionToolStripMenuItem_Click);
            // 
            // newDrawinglistView
            // 
            resources.ApplyResources(this.newDrawinglistView, "newDrawinglistView");
            this.newDrawinglistView.CheckBoxes = true;
            this.newDrawinglistView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnCheckBox,
                this.drawingNameHeader,
                this.drawingFolderHeader});
            this.newDrawinglistView.ContextMenuStrip = this.contextMenuStrip;
            this.newDrawinglistView.FullRowSelect = true;
            this.newDrawinglistView.Name = "newDrawinglistView";
            this.newDrawinglistView.UseCompatibleStateImageBehavior = false;
            this.newDrawinglistView.View = System.Windows.Forms.View.Details;
            this.newDrawinglistView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.newDrawinglistView_MouseUp);
            this.newDrawinglistView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.newDrawinglistView_MouseDown);
            // 
            // columnCheckBox
            // 
            resources.ApplyResources(this.columnCheckBox, "columnCheckBox");
            // 
            // drawingNameHeader
            // 
            resources.ApplyResources(this.drawingNameHeader, "drawingNameHeader");
            // 
            // drawingFolderHeader
            // 
            resources.ApplyResources(this.drawingFolderHeader, "drawingFolderHeader");
            // 
            // NewDrawingFoundDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.newDrawinglistView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewDrawingFoundDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}

#pragma warning restore 1591
