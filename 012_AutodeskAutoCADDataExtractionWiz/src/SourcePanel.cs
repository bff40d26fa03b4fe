/*
 * A wizard page where the user picks either objects selected in the current drawing or a list of
 * drawing files and folders. InitPanel copies the shared SourcePanelData into the controls, and
 * the button handlers edit the selection or the list. TryNext writes the choice back, builds the
 * query drawing list, checks that its files exist and asks the extraction manager to fill the type
 * table. Returning false from TryNext keeps the user on this page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtraction;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// The drawings (files, folders and the current drawing) or the objects selected in the current
    /// drawing to extract from. Next discovers the object types.
    /// </summary>
    public class SourcePanel : WizardPage
    {
        /// <summary>
        /// The page sits between the Begin and Objects pages.
        /// </summary>
        public SourcePanel(WizardManager wManager)
            : base(wManager, PageNames.Source, PageNames.Begin, PageNames.Objects, false)
        {
            InitializeComponent();
        }

        private void selectButton_Click(object sender, EventArgs e)
        {
            // Picking objects implies the objects source, so the radio button switches before the
            // selection prompt.
            objectsRadio.Checked = true;
            ObjectIdCollection ids = ExtractionManager.SelectEntities();
            // The new selection replaces the old one rather than merging with it. A null result
            // leaves the selection empty.
            Data.SourcePanelData.SelectedObjects.Clear();
            if (ids != null)
                Data.SourcePanelData.SelectedObjects.AddRange(ids.Cast<ObjectId>().Select(id => id.Handle));
            selectedLabel.Text = string.Format(LocalResources.GetString("ObjectsSelected"), Data.SourcePanelData.SelectedObjects.Count);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // Trimmed text is added only when it is non-empty and not already listed, comparing
            // case-sensitively. The text box is cleared either way.
            if (addTextBox.Text.Trim().Length > 0 && !drawingsListBox.Items.Contains(addTextBox.Text.Trim()))
                drawingsListBox.Items.Add(addTextBox.Text.Trim());
            addTextBox.Text = "";
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so the click then does nothing.
            if (drawingsListBox.SelectedIndex >= 0)
                drawingsListBox.Items.RemoveAt(drawingsListBox.SelectedIndex);
        }

        /// <summary>
        /// Shows the source that the wizard data holds (new, or loaded from a settings file).
        /// </summary>
        public override void InitPanel()
        {
            SourcePanelData source = Data.SourcePanelData;
            drawingsRadio.Checked = source.DataSource == SourcePanelData.DataSourceEnum.Drawings;
            objectsRadio.Checked = !drawingsRadio.Checked;
            // An edited settings file tells by its drawing list whether it takes the current drawing.
            currentCheckBox.Checked = Data.IsEditMode ? source.IsCurrentDrawingInDrawingList() : source.IncludingCurrentDrawing;
            drawingsListBox.Items.Clear();
            // The current drawing is kept out of the list because the check box stands for it.
            // Each file is resolved against the root directory before being compared with the
            // current drawing.
            string current = WizardManager.CurrentDwgFileName;
            foreach (IDxFileReference file in source.QueryDrawingList.Files)
            {
                if (!Autodesk.AutoCAD.Internal.Utils.AreFilesSame(file.Resolve(Data.GetRootDirectory()), current))
                    drawingsListBox.Items.Add(file.ToString());
            }
            foreach (IDxFolder folder in source.QueryDrawingList.Folders)
                drawingsListBox.Items.Add(folder.Folder.ToString());
            selectedLabel.Text = string.Format(LocalResources.GetString("ObjectsSelected"), source.SelectedObjects.Count);
        }

        public override bool TryNext()
        {
            SourcePanelData source = Data.SourcePanelData;
            // These choices are stored before validation, so they stay in the data even when Next
            // fails.
            source.DataSource = objectsRadio.Checked ? SourcePanelData.DataSourceEnum.Objects : SourcePanelData.DataSourceEnum.Drawings;
            source.IncludingCurrentDrawing = currentCheckBox.Checked;
            List<IDxFileReference> files = new List<IDxFileReference>();
            List<IDxFolder> folders = new List<IDxFolder>();
            if (source.DataSource == SourcePanelData.DataSourceEnum.Objects)
            {
                if (source.SelectedObjects.Count == 0)
                {
                    Message(LocalResources.GetString("SelectObjects"));
                    return false;
                }
                // Objects mode extracts only from the current drawing, so the drawing list holds
                // just that file.
                files.Add(Data.NewFileReference(WizardManager.CurrentDwgFileName));
            }
            else
            {
                // Drawings mode drops any earlier object selection.
                source.SelectedObjects.Clear();
                if (source.IncludingCurrentDrawing)
                    files.Add(Data.NewFileReference(WizardManager.CurrentDwgFileName));
                foreach (string item in drawingsListBox.Items)
                {
                    // An item is a folder only if it exists as a directory under the root
                    // directory; Path.Combine leaves an absolute item unchanged. Anything else,
                    // including a path that does not exist, is treated as a file and is reported
                    // by the validation below.
                    if (Directory.Exists(Path.Combine(Data.GetRootDirectory(), item)))
                        folders.Add(new DxFolder(Data.NewFileReference(item), false));
                    else
                        files.Add(Data.NewFileReference(item));
                }
                // With the current drawing unchecked and the list empty, there is nothing to
                // extract from.
                if (files.Count + folders.Count == 0)
                {
                    Message(LocalResources.GetString("NoDrawings"));
                    return false;
                }
            }
            // The drawing list is replaced as a whole, not merged with the previous one.
            source.QueryDrawingList = new DxFileList { Files = files.ToArray(), Folders = folders.ToArray() };
            List<string> missing = Manager.ValidateDxDrawingList();
            if (missing.Count > 0)
            {
                // All missing names go into a single warning, joined like "a.dwg, b.dwg".
                Message(string.Format(LocalResources.GetString("FileNotFound"), string.Join(", ", missing.ToArray())));
                return false;
            }
            // If the object types cannot be collected, the page stays open, and this method shows
            // no message of its own.
            if (!Manager.PopulateTypeTable(false))
                return false;
            // The base TryNext marks the wizard as dirty and allows the move.
            return base.TryNext();
        }

        private System.Windows.Forms.RadioButton drawingsRadio;
        private System.Windows.Forms.RadioButton objectsRadio;
        private System.Windows.Forms.Button selectButton;
        private System.Windows.Forms.Label selectedLabel;
        private System.Windows.Forms.CheckBox currentCheckBox;
        private System.Windows.Forms.Label drawingsLabel;
        private System.Windows.Forms.ListBox drawingsListBox;
        private System.Windows.Forms.TextBox addTextBox;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourcePanel));
            this.drawingsRadio = new System.Windows.Forms.RadioButton();
            this.objectsRadio = new System.Windows.Forms.RadioButton();
            this.selectButton = new System.Windows.Forms.Button();
            this.selectedLabel = new System.Windows.Forms.Label();
            this.currentCheckBox = new System.Windows.Forms.CheckBox();
            this.drawingsLabel = new System.Windows.Forms.Label();
            this.drawingsListBox = new System.Windows.Forms.ListBox();
            this.addTextBox = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // drawingsRadio
            // 
            resources.ApplyResources(this.drawingsRadio, "drawingsRadio");
            this.drawingsRadio.Name = "drawingsRadio";
            // 
            // objectsRadio
            // 
            resources.ApplyResources(this.objectsRadio, "objectsRadio");
            this.objectsRadio.Name = "objectsRadio";
            // 
            // selectButton
            // 
            resources.ApplyResources(this.selectButton, "selectButton");
            this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
            this.selectButton.Name = "selectButton";
            // 
            // selectedLabel
            // 
            resources.ApplyResources(this.selectedLabel, "selectedLabel");
            this.selectedLabel.Name = "selectedLabel";
            // 
            // currentCheckBox
            // 
            resources.ApplyResources(this.currentCheckBox, "currentCheckBox");
            this.currentCheckBox.Name = "currentCheckBox";
            // 
            // drawingsLabel
            // 
            resources.ApplyResources(this.drawingsLabel, "drawingsLabel");
            this.drawingsLabel.Name = "drawingsLabel";
            // 
            // drawingsListBox
            // 
            resources.ApplyResources(this.drawingsListBox, "drawingsListBox");
            this.drawingsListBox.Name = "drawingsListBox";
            // 
            // addTextBox
            // 
            resources.ApplyResources(this.addTextBox, "addTextBox");
            this.addTextBox.Name = "addTextBox";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            this.addButton.Name = "addButton";
            // 
            // removeButton
            // 
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            this.removeButton.Name = "removeButton";
            // 
            // SourcePanel
            // 
            this.Controls.Add(this.drawingsRadio);
            this.Controls.Add(this.objectsRadio);
            this.Controls.Add(this.selectButton);
            this.Controls.Add(this.selectedLabel);
            this.Controls.Add(this.currentCheckBox);
            this.Controls.Add(this.drawingsLabel);
            this.Controls.Add(this.drawingsListBox);
            this.Controls.Add(this.addTextBox);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.removeButton);
            this.ResumeLayout(false);
        }
    }
}
