/*
 * Shows a modal dialog that edits the drawing's list of named scales, each stored as a name with a
 * paper-unit and drawing-unit pair. The current list, its last-saved names and a snapshot taken
 * when the data was loaded are held in static parallel arrays shared through scaleCount.
 * Construction loads the list through restoreData. Add, Edit, Delete, Up, Down, in-place rename
 * and Reset then change the arrays and rebuild or patch ScaleListBox. OK calls Write to commit the
 * list, while Cancel hands the snapshot back to saveScaleList. A message filter turns F2 and
 * Delete into rename and delete while the form has focus. OnSelectionChanged classifies the
 * selection to decide which buttons are enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Internal.Forms;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.EditorInput;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using System.Resources;
using Autodesk.AutoCAD.Runtime;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.ScaleList
{
	/// <summary>
	/// Serves as the dialog itself, as the application-wide key filter, and as the updater that the
	/// in-place edit control calls back to check and apply renamed text.
	/// </summary>
	public class ScaleListForm : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter, Autodesk.AutoCAD.Internal.Forms.IInPlaceEditUpdater
	{
		#region Initialization

		/// <summary>
		/// The steps run in a fixed order: controls must exist before restoreData fills the list
		/// box, and SetSelected(0) relies on restoreData leaving at least one item.
		/// </summary>
		public ScaleListForm()
		{
			InitializeComponent();

			// Indices 0, 1, 3 and 4 are read by GetScaleDetail. Read, reached through restoreData
			// below, passes this same array to loadScaleUnitStrings.
			statusLabels[0] = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusPaperSingle");
			statusLabels[1] = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusPaperPlural");
			statusLabels[2] = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusPaperLabel");
			statusLabels[3] = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusDrawingSingle");
			statusLabels[4] = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusDrawingPlural");
			statusLabels[5] = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusDrawingLabel");
			varies = ResourceUtil.GetString(typeof(ScaleListStrings), "$this.statusVaries");

			this.Closing += new System.ComponentModel.CancelEventHandler(this.ScaleListForm_Closing);

			restoreData(true);
			ScaleListBox.SetSelected(0, true);

			// The editor is added as a child of the list box, so the item rectangles from
			// GetItemRectangle can position it directly.
			iptextBox = new Autodesk.AutoCAD.Internal.Forms.InPlaceEditControl(this);
			iptextBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			ScaleListBox.Controls.Add(iptextBox);

			toolTip_ = new ListBoxToolTip();
			toolTip_.Initialize(ScaleListBox);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
                
		private void InitializeComponent()
		{
            ResourceManager resources = new System.Resources.ResourceManager(typeof(Autodesk.AutoCAD.ScaleList.ScaleListForm));
            this.ScaleGroup = new System.Windows.Forms.GroupBox();
            this.ScaleLabel = new System.Windows.Forms.Label();
            this.Down = new System.Windows.Forms.Button();
            this.Up = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.EditButton = new System.Windows.Forms.Button();
            this.Add = new System.Windows.Forms.Button();
            this.ScaleListBox = new System.Windows.Forms.ListBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Help = new System.Windows.Forms.Button();
            this.ScaleGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ScaleGroup
            // 
            this.ScaleGroup.AccessibleDescription = ((string)(resources.GetObject("ScaleGroup.AccessibleDescription")));
            this.ScaleGroup.AccessibleName = ((string)(resources.GetObject("ScaleGroup.AccessibleName")));
            this.ScaleGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ScaleGroup.Anchor")));
            this.ScaleGroup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ScaleGroup.BackgroundImage")));
            this.ScaleGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                     this.ScaleLabel,
                                                                                     this.Down,
                                                                                     this.Up,
                                                                                     this.ResetButton,
                                                                                     this.Delete,
                                                                                     this.EditButton,
                                                                                     this.Add,
                                                                                     this.ScaleListBox});
            this.ScaleGroup.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ScaleGroup.Dock")));
            this.ScaleGroup.Enabled = ((bool)(resources.GetObject("ScaleGroup.Enabled")));
            this.ScaleGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ScaleGroup.Font = ((System.Drawing.Font)(resources.GetObject("ScaleGroup.Font")));
            this.ScaleGroup.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ScaleGroup.ImeMode")));
            this.ScaleGroup.Location = ((System.Drawing.Point)(resources.GetObject("ScaleGroup.Location")));
            this.ScaleGroup.Name = "ScaleGroup";
            this.ScaleGroup.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ScaleGroup.RightToLeft")));
            this.ScaleGroup.Size = ((System.Drawing.Size)(resources.GetObject("ScaleGroup.Size")));
            this.ScaleGroup.TabIndex = ((int)(resources.GetObject("ScaleGroup.TabIndex")));
            this.ScaleGroup.TabStop = false;
            this.ScaleGroup.Text = resources.GetString("ScaleGroup.Text");
            this.ScaleGroup.Visible = ((bool)(resources.GetObject("ScaleGroup.Visible")));
            // 
            // ScaleLabel
            // 
            this.ScaleLabel.AccessibleDescription = ((string)(resources.GetObject("ScaleLabel.AccessibleDescription")));
            this.ScaleLabel.AccessibleName = ((string)(resources.GetObject("ScaleLabel.AccessibleName")));
            this.ScaleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ScaleLabel.Anchor")));
            this.ScaleLabel.AutoSize = ((bool)(resources.GetObject("ScaleLabel.AutoSize")));
            this.ScaleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ScaleLabel.Dock")));
            this.ScaleLabel.Enabled = ((bool)(resources.GetObject("ScaleLabel.Enabled")));
            this.ScaleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ScaleLabel.Font = ((System.Drawing.Font)(resources.GetObject("ScaleLabel.Font")));
            this.ScaleLabel.Image = ((System.Drawing.Image)(resources.GetObject("ScaleLabel.Image")));
            this.ScaleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ScaleLabel.ImageAlign")));
            this.ScaleLabel.ImageIndex = ((int)(resources.GetObject("ScaleLabel.ImageIndex")));
            this.ScaleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ScaleLabel.ImeMode")));
            this.ScaleLabel.Location = ((System.Drawing.Point)(resources.GetObject("ScaleLabel.Location")));
            this.ScaleLabel.Name = "ScaleLabel";
            this.ScaleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ScaleLabel.RightToLeft")));
            this.ScaleLabel.Size = ((System.Drawing.Size)(resources.GetObject("ScaleLabel.Size")));
            this.ScaleLabel.TabIndex = ((int)(resources.GetObject("ScaleLabel.TabIndex")));
            this.ScaleLabel.Text = resources.GetString("ScaleLabel.Text");
            this.ScaleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ScaleLabel.TextAlign")));
            this.ScaleLabel.Visible = ((bool)(resources.GetObject("ScaleLabel.Visible")));
            // 
            // Down
            // 
            this.Down.AccessibleDescription = ((string)(resources.GetObject("Down.AccessibleDescription")));
            this.Down.AccessibleName = ((string)(resources.GetObject("Down.AccessibleName")));
            this.Down.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Down.Anchor")));
            this.Down.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Down.BackgroundImage")));
            this.Down.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Down.Dock")));
            this.Down.Enabled = ((bool)(resources.GetObject("Down.Enabled")));
            this.Down.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Down.FlatStyle")));
            this.Down.Font = ((System.Drawing.Font)(resources.GetObject("Down.Font")));
            this.Down.Image = ((System.Drawing.Image)(resources.GetObject("Down.Image")));
            this.Down.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Down.ImageAlign")));
            this.Down.ImageIndex = ((int)(resources.GetObject("Down.ImageIndex")));
            this.Down.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Down.ImeMode")));
            this.Down.Location = ((System.Drawing.Point)(resources.GetObject("Down.Location")));
            this.Down.Name = "Down";
            this.Down.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Down.RightToLeft")));
            this.Down.Size = ((System.Drawing.Size)(resources.GetObject("Down.Size")));
            this.Down.TabIndex = ((int)(resources.GetObject("Down.TabIndex")));
            this.Down.Text = resources.GetString("Down.Text");
            this.Down.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Down.TextAlign")));
            this.Down.Visible = ((bool)(resources.GetObject("Down.Visible")));
            this.Down.Click += new System.EventHandler(this.Down_Click);
            this.Down.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // Up
            // 
            this.Up.AccessibleDescription = ((string)(resources.GetObject("Up.AccessibleDescription")));
            this.Up.AccessibleName = ((string)(resources.GetObject("Up.AccessibleName")));
            this.Up.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Up.Anchor")));
            this.Up.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Up.BackgroundImage")));
            this.Up.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Up.Dock")));
            this.Up.Enabled = ((bool)(resources.GetObject("Up.Enabled")));
            this.Up.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Up.FlatStyle")));
            this.Up.Font = ((System.Drawing.Font)(resources.GetObject("Up.Font")));
            this.Up.Image = ((System.Drawing.Image)(resources.GetObject("Up.Image")));
            this.Up.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Up.ImageAlign")));
            this.Up.ImageIndex = ((int)(resources.GetObject("Up.ImageIndex")));
            this.Up.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Up.ImeMode")));
            this.Up.Location = ((System.Drawing.Point)(resources.GetObject("Up.Location")));
            this.Up.Name = "Up";
            this.Up.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Up.RightToLeft")));
            this.Up.Size = ((System.Drawing.Size)(resources.GetObject("Up.Size")));
            this.Up.TabIndex = ((int)(resources.GetObject("Up.TabIndex")));
            this.Up.Text = resources.GetString("Up.Text");
            this.Up.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Up.TextAlign")));
            this.Up.Visible = ((bool)(resources.GetObject("Up.Visible")));
            this.Up.Click += new System.EventHandler(this.Up_Click);
            this.Up.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // ResetButton
            // 
            this.ResetButton.AccessibleDescription = ((string)(resources.GetObject("ResetButton.AccessibleDescription")));
            this.ResetButton.AccessibleName = ((string)(resources.GetObject("ResetButton.AccessibleName")));
            this.ResetButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ResetButton.Anchor")));
            this.ResetButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ResetButton.BackgroundImage")));
            this.ResetButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ResetButton.Dock")));
            this.ResetButton.Enabled = ((bool)(resources.GetObject("ResetButton.Enabled")));
            this.ResetButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ResetButton.FlatStyle")));
            this.ResetButton.Font = ((System.Drawing.Font)(resources.GetObject("ResetButton.Font")));
            this.ResetButton.Image = ((System.Drawing.Image)(resources.GetObject("ResetButton.Image")));
            this.ResetButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ResetButton.ImageAlign")));
            this.ResetButton.ImageIndex = ((int)(resources.GetObject("ResetButton.ImageIndex")));
            this.ResetButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ResetButton.ImeMode")));
            this.ResetButton.Location = ((System.Drawing.Point)(resources.GetObject("ResetButton.Location")));
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ResetButton.RightToLeft")));
            this.ResetButton.Size = ((System.Drawing.Size)(resources.GetObject("ResetButton.Size")));
            this.ResetButton.TabIndex = ((int)(resources.GetObject("ResetButton.TabIndex")));
            this.ResetButton.Text = resources.GetString("ResetButton.Text");
            this.ResetButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ResetButton.TextAlign")));
            this.ResetButton.Visible = ((bool)(resources.GetObject("ResetButton.Visible")));
            this.ResetButton.Click += new System.EventHandler(this.Reset_Click);
            this.ResetButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // Delete
            // 
            this.Delete.AccessibleDescription = ((string)(resources.GetObject("Delete.AccessibleDescription")));
            this.Delete.AccessibleName = ((string)(resources.GetObject("Delete.AccessibleName")));
            this.Delete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Delete.Anchor")));
            this.Delete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Delete.BackgroundImage")));
            this.Delete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Delete.Dock")));
            this.Delete.Enabled = ((bool)(resources.GetObject("Delete.Enabled")));
            this.Delete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Delete.FlatStyle")));
            this.Delete.Font = ((System.Drawing.Font)(resources.GetObject("Delete.Font")));
            this.Delete.Image = ((System.Drawing.Image)(resources.GetObject("Delete.Image")));
            this.Delete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Delete.ImageAlign")));
            this.Delete.ImageIndex = ((int)(resources.GetObject("Delete.ImageIndex")));
            this.Delete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Delete.ImeMode")));
            this.Delete.Location = ((System.Drawing.Point)(resources.GetObject("Delete.Location")));
            this.Delete.Name = "Delete";
            this.Delete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Delete.RightToLeft")));
            this.Delete.Size = ((System.Drawing.Size)(resources.GetObject("Delete.Size")));
            this.Delete.TabIndex = ((int)(resources.GetObject("Delete.TabIndex")));
            this.Delete.Text = resources.GetString("Delete.Text");
            this.Delete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Delete.TextAlign")));
            this.Delete.Visible = ((bool)(resources.GetObject("Delete.Visible")));
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            this.Delete.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // EditButton
            // 
            this.EditButton.AccessibleDescription = ((string)(resources.GetObject("EditButton.AccessibleDescription")));
            this.EditButton.AccessibleName = ((string)(resources.GetObject("EditButton.AccessibleName")));
            this.EditButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EditButton.Anchor")));
            this.EditButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EditButton.BackgroundImage")));
            this.EditButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EditButton.Dock")));
            this.EditButton.Enabled = ((bool)(resources.GetObject("EditButton.Enabled")));
            this.EditButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("EditButton.FlatStyle")));
            this.EditButton.Font = ((System.Drawing.Font)(resources.GetObject("EditButton.Font")));
            this.EditButton.Image = ((System.Drawing.Image)(resources.GetObject("EditButton.Image")));
            this.EditButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EditButton.ImageAlign")));
            this.EditButton.ImageIndex = ((int)(resources.GetObject("EditButton.ImageIndex")));
            this.EditButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EditButton.ImeMode")));
            this.EditButton.Location = ((System.Drawing.Point)(resources.GetObject("EditButton.Location")));
            this.EditButton.Name = "EditButton";
            this.EditButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EditButton.RightToLeft")));
            this.EditButton.Size = ((System.Drawing.Size)(resources.GetObject("EditButton.Size")));
            this.EditButton.TabIndex = ((int)(resources.GetObject("EditButton.TabIndex")));
            this.EditButton.Text = resources.GetString("EditButton.Text");
            this.EditButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EditButton.TextAlign")));
            this.EditButton.Visible = ((bool)(resources.GetObject("EditButton.Visible")));
            this.EditButton.Click += new System.EventHandler(this.Edit_Click);
            this.EditButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // Add
            // 
            this.Add.AccessibleDescription = ((string)(resources.GetObject("Add.AccessibleDescription")));
            this.Add.AccessibleName = ((string)(resources.GetObject("Add.AccessibleName")));
            this.Add.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Add.Anchor")));
            this.Add.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Add.BackgroundImage")));
            this.Add.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Add.Dock")));
            this.Add.Enabled = ((bool)(resources.GetObject("Add.Enabled")));
            this.Add.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Add.FlatStyle")));
            this.Add.Font = ((System.Drawing.Font)(resources.GetObject("Add.Font")));
            this.Add.Image = ((System.Drawing.Image)(resources.GetObject("Add.Image")));
            this.Add.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Add.ImageAlign")));
            this.Add.ImageIndex = ((int)(resources.GetObject("Add.ImageIndex")));
            this.Add.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Add.ImeMode")));
            this.Add.Location = ((System.Drawing.Point)(resources.GetObject("Add.Location")));
            this.Add.Name = "Add";
            this.Add.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Add.RightToLeft")));
            this.Add.Size = ((System.Drawing.Size)(resources.GetObject("Add.Size")));
            this.Add.TabIndex = ((int)(resources.GetObject("Add.TabIndex")));
            this.Add.Text = resources.GetString("Add.Text");
            this.Add.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Add.TextAlign")));
            this.Add.Visible = ((bool)(resources.GetObject("Add.Visible")));
            this.Add.Click += new System.EventHandler(this.Add_Click);
            this.Add.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // ScaleListBox
            // 
            this.ScaleListBox.AccessibleDescription = ((string)(resources.GetObject("ScaleListBox.AccessibleDescription")));
            this.ScaleListBox.AccessibleName = ((string)(resources.GetObject("ScaleListBox.AccessibleName")));
            this.ScaleListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ScaleListBox.Anchor")));
            this.ScaleListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ScaleListBox.BackgroundImage")));
            this.ScaleListBox.ColumnWidth = ((int)(resources.GetObject("ScaleListBox.ColumnWidth")));
            this.ScaleListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ScaleListBox.Dock")));
            this.ScaleListBox.Enabled = ((bool)(resources.GetObject("ScaleListBox.Enabled")));
            this.ScaleListBox.Font = ((System.Drawing.Font)(resources.GetObject("ScaleListBox.Font")));
            this.ScaleListBox.HorizontalExtent = ((int)(resources.GetObject("ScaleListBox.HorizontalExtent")));
            this.ScaleListBox.HorizontalScrollbar = ((bool)(resources.GetObject("ScaleListBox.HorizontalScrollbar")));
            this.ScaleListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ScaleListBox.ImeMode")));
            this.ScaleListBox.IntegralHeight = ((bool)(resources.GetObject("ScaleListBox.IntegralHeight")));
            this.ScaleListBox.ItemHeight = ((int)(resources.GetObject("ScaleListBox.ItemHeight")));
            this.ScaleListBox.Location = ((System.Drawing.Point)(resources.GetObject("ScaleListBox.Location")));
            this.ScaleListBox.Name = "ScaleListBox";
            this.ScaleListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ScaleListBox.RightToLeft")));
            this.ScaleListBox.ScrollAlwaysVisible = ((bool)(resources.GetObject("ScaleListBox.ScrollAlwaysVisible")));
            this.ScaleListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.ScaleListBox.Size = ((System.Drawing.Size)(resources.GetObject("ScaleListBox.Size")));
            this.ScaleListBox.TabIndex = ((int)(resources.GetObject("ScaleListBox.TabIndex")));
            this.ScaleListBox.Visible = ((bool)(resources.GetObject("ScaleListBox.Visible")));
            this.ScaleListBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.ScaleListBox.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.ScaleListBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectionChanged);
            // 
            // OK
            // 
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.AccessibleDescription = ((string)(resources.GetObject("OK.AccessibleDescription")));
            this.OK.AccessibleName = ((string)(resources.GetObject("OK.AccessibleName")));
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OK.Anchor")));
            this.OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK.BackgroundImage")));
            this.OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OK.Dock")));
            this.OK.Enabled = ((bool)(resources.GetObject("OK.Enabled")));
            this.OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("OK.FlatStyle")));
            this.OK.Font = ((System.Drawing.Font)(resources.GetObject("OK.Font")));
            this.OK.Image = ((System.Drawing.Image)(resources.GetObject("OK.Image")));
            this.OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.ImageAlign")));
            this.OK.ImageIndex = ((int)(resources.GetObject("OK.ImageIndex")));
            this.OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OK.ImeMode")));
            this.OK.Location = ((System.Drawing.Point)(resources.GetObject("OK.Location")));
            this.OK.Name = "OK";
            this.OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OK.RightToLeft")));
            this.OK.Size = ((System.Drawing.Size)(resources.GetObject("OK.Size")));
            this.OK.TabIndex = ((int)(resources.GetObject("OK.TabIndex")));
            this.OK.Text = resources.GetString("OK.Text");
            this.OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.TextAlign")));
            this.OK.Visible = ((bool)(resources.GetObject("OK.Visible")));
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.OK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // Cancel
            // 
            this.Cancel.AccessibleDescription = ((string)(resources.GetObject("Cancel.AccessibleDescription")));
            this.Cancel.AccessibleName = ((string)(resources.GetObject("Cancel.AccessibleName")));
            this.Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Cancel.Anchor")));
            this.Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Cancel.BackgroundImage")));
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Cancel.Dock")));
            this.Cancel.Enabled = ((bool)(resources.GetObject("Cancel.Enabled")));
            this.Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Cancel.FlatStyle")));
            this.Cancel.Font = ((System.Drawing.Font)(resources.GetObject("Cancel.Font")));
            this.Cancel.Image = ((System.Drawing.Image)(resources.GetObject("Cancel.Image")));
            this.Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.ImageAlign")));
            this.Cancel.ImageIndex = ((int)(resources.GetObject("Cancel.ImageIndex")));
            this.Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Cancel.ImeMode")));
            this.Cancel.Location = ((System.Drawing.Point)(resources.GetObject("Cancel.Location")));
            this.Cancel.Name = "Cancel";
            this.Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Cancel.RightToLeft")));
            this.Cancel.Size = ((System.Drawing.Size)(resources.GetObject("Cancel.Size")));
            this.Cancel.TabIndex = ((int)(resources.GetObject("Cancel.TabIndex")));
            this.Cancel.Text = resources.GetString("Cancel.Text");
            this.Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Cancel.TextAlign")));
            this.Cancel.Visible = ((bool)(resources.GetObject("Cancel.Visible")));
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.Cancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // Help
            // 
            this.Help.AccessibleDescription = ((string)(resources.GetObject("Help.AccessibleDescription")));
            this.Help.AccessibleName = ((string)(resources.GetObject("Help.AccessibleName")));
            this.Help.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Help.Anchor")));
            this.Help.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Help.BackgroundImage")));
            this.Help.Cursor = System.Windows.Forms.Cursors.Default;
            this.Help.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Help.Dock")));
            this.Help.Enabled = ((bool)(resources.GetObject("Help.Enabled")));
            this.Help.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Help.FlatStyle")));
            this.Help.Font = ((System.Drawing.Font)(resources.GetObject("Help.Font")));
            this.Help.Image = ((System.Drawing.Image)(resources.GetObject("Help.Image")));
            this.Help.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Help.ImageAlign")));
            this.Help.ImageIndex = ((int)(resources.GetObject("Help.ImageIndex")));
            this.Help.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Help.ImeMode")));
            this.Help.Location = ((System.Drawing.Point)(resources.GetObject("Help.Location")));
            this.Help.Name = "Help";
            this.Help.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Help.RightToLeft")));
            this.Help.Size = ((System.Drawing.Size)(resources.GetObject("Help.Size")));
            this.Help.TabIndex = ((int)(resources.GetObject("Help.TabIndex")));
            this.Help.Text = resources.GetString("Help.Text");
            this.Help.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Help.TextAlign")));
            this.Help.Visible = ((bool)(resources.GetObject("Help.Visible")));
            this.Help.Click += new System.EventHandler(this.Help_Click);
            this.Help.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // ScaleListForm
            // 
            this.AcceptButton = this.OK;
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.Cancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.Help,
                                                                          this.Cancel,
                                                                          this.OK,
                                                                          this.ScaleGroup});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ScaleListForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.Load += new System.EventHandler(this.ScaleListForm_Load);
            this.ScaleGroup.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#region ShowModalDialogHelper/MessageBoxHelper
		/// <summary>
		/// The form's key filter is removed for the length of the nested modal loop and re-added
		/// afterwards. F2 and Delete pressed in the child dialog therefore never reach
		/// HandleKeyDown.
		/// </summary>
		DialogResult ShowModalDialogHelper(System.Windows.Forms.Form dialog)
		{
			System.Windows.Forms.Application.RemoveMessageFilter(this);
			DialogResult res = acadApp.ShowModalDialog(this, dialog);
			System.Windows.Forms.Application.AddMessageFilter(this);
			return res;
		}

		/// <summary>
		/// Uses the host product name as the caption and removes the filter around the call, as
		/// ShowModalDialogHelper does.
		/// </summary>
		DialogResult MessageBoxHelper(String text, MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			System.Windows.Forms.Application.RemoveMessageFilter(this);
			DialogResult res = System.Windows.Forms.MessageBox.Show(text, Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.Product, buttons, icon);
			System.Windows.Forms.Application.AddMessageFilter(this);
			return res;
		}

        DialogResult MessageBoxHelper(String text)
        {
            System.Windows.Forms.Application.RemoveMessageFilter(this);
            DialogResult res = System.Windows.Forms.MessageBox.Show(text, Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.Product);
            System.Windows.Forms.Application.AddMessageFilter(this);
            return res;
        }

		#endregion

		#region Events
		/// <summary>
		/// Pairs with the removal in ScaleListForm_Closing, so the filter is only active while the
		/// form is open.
		/// </summary>
		private void ScaleListForm_Load(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Application.AddMessageFilter(this);
		}
		/// <summary>
		/// Refuses to close while an in-place rename is showing, and in that case leaves the filter
		/// registered.
		/// </summary>
		private void ScaleListForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (iptextBox.Visible)
			{
				e.Cancel = true;
				return;
			}
			System.Windows.Forms.Application.RemoveMessageFilter(this);
		}

		/// <summary>
		/// Returns true when the key was consumed, and PreFilterMessage passes that result back to
		/// stop dispatch.
		/// </summary>
		bool HandleKeyDown(System.Windows.Forms.Keys keyCode)
		{
			if (keyCode == Keys.F2)
			{
				StartInPlaceRename();
				return true;
			}
			else if (keyCode == Keys.Delete)
			{
				DeleteSelection();
				return true;
			}
			return false;
		}

		/// <returns>true to filter the message and stop it from being dispatched; false to allow the message to continue to the next filter or control.</returns>
		public bool PreFilterMessage(ref Message m)
		{
			// While the inline editor is open every key passes through, so F2 and Delete act on
			// the text being typed rather than on the list.
			if (iptextBox.Visible)
				return false;

			if (m.Msg == 0x0100) // WM_KEYDOWN
			{
				if (this.ContainsFocus)
				{
					// Masking with Keys.KeyCode strips the modifier bits, so Shift+Delete is also
					// handled as Delete.
					Keys keyCode = (Keys)((int)m.WParam & (int)Keys.KeyCode);
					return HandleKeyDown(keyCode);
				}
			}
			return false;
		}

		/// <summary>
		/// editting stays true for the whole dialog so that DeleteSelection cannot run meanwhile. A
		/// result is used only when the name is non-empty and both units are positive.
		/// </summary>
		private void Add_Click(object sender, System.EventArgs e)
		{
			editting = true;
			ScaleListAdd form = new ScaleListAdd( scaleReferencedStr, scaleReferencedCount[0], xrefScales);
			ShowModalDialogHelper(form);
			if ((form.outString.Length > 0) && 
				(form.outNum > 0.0) &&
				(form.outDenom > 0.0))
			{
				int index = -1;
				bool newItem = false;
				// A case-insensitive name match overwrites that row in place. In that branch
				// newItem is set to true, which means "found", and the insertion below is skipped.
				for (int i = 0; i < scaleCount && index == -1 ; i++)
				{
					if (String.Compare(scaleStr[i], form.outString, true) == 0)
					{
						index = i;
						newItem = true;
					}
				}
				if (newItem == false)
				{
					// A new row goes just after the current selection; with nothing selected
					// SelectedIndex is -1, giving index 0. Example: count 5, selection 2 gives
					// index 3, rows 3 and 4 shift to 4 and 5, and the new row lands at 3.
					index = ScaleListBox.SelectedIndex+1;
					if (index < 0 || index > scaleCount)
						index = scaleCount;
					scaleCount++;
					for (int i = scaleCount - 1; i > index; i--)
					{
						oldScaleStr[i] = oldScaleStr[i-1];
						scaleStr[i] = scaleStr[i-1];
						scaleNum[i] = scaleNum[i-1];
						scaleDenom[i] = scaleDenom[i-1];
					}
				}
				oldScaleStr[index] = scaleStr[index] = form.outString;
				scaleNum[index] = form.outNum;
				scaleDenom[index] = form.outDenom;
				ScaleListBox.Items.Clear();
				for (int j=0 ; j < scaleCount; j++)
				{
					ScaleListBox.Items.Add(scaleStr[j]);
				}
				ScaleListBox.SetSelected(index, true);
			}

			editting = false;
		}

		/// <summary>
		/// The button is enabled only for a single selection, so SelectedIndex is the one row being
		/// edited. The referenced flag is passed on to the edit dialog.
		/// </summary>
		private void Edit_Click(object sender, System.EventArgs e)
		{
			editting = true;
			editIndex = ScaleListBox.SelectedIndex;
			bool referenced = false;
			String name = scaleStr[editIndex];
			for (int i = 0; i < scaleReferencedCount[0]; i++)
			{
				if (String.Compare(scaleReferencedStr[i], name, true) == 0)
				{
					referenced = true;
				}
			}
			ScaleListEdit form = new ScaleListEdit(referenced);
			ShowModalDialogHelper(form);
			if ((form.outString.Length > 0) && 
				(form.outNum > 0.0) &&
				(form.outDenom > 0.0))
			{
				String s = scaleStr[editIndex];
				scaleStr[editIndex] = form.outString;
				scaleNum[editIndex] = form.outNum;
				scaleDenom[editIndex] = form.outDenom;
				// oldScaleStr is left unchanged, so Write can still pair the old name with the new
				// one. Referenced-name tracking follows the rename.
				UpdateReferencedScaleStrings(s, form.outString);
				ScaleListBox.Items.Clear();
				for (int i=0; i < scaleCount; i++)
				{
					ScaleListBox.Items.Add(scaleStr[i]);
				}
				ScaleListBox.SetSelected(editIndex, true);
			}
			editting = false;
		}
		/// <summary>
		/// These guards repeat the Delete button's enabling rules, because the Delete key reaches
		/// this method through the filter whether or not the button is enabled.
		/// </summary>
		private void DeleteSelection()
		{
			if (editting == true)
				return;
			else if (IsSelContains(ScaleType.Xref))
				return;
			else if (!IsSelContains(ScaleType.Normal))
				return;
			
			if (IsSelContains(ScaleType.Referenced))
			{
				DialogResult yn = MessageBoxHelper(
                            ResourceUtil.FormatByLocale(
                                    typeof(ScaleListStrings),
                                    "IDS_DEL_REFSCALE_MSG"
                                    ),
							MessageBoxButtons.YesNo,
							System.Windows.Forms.MessageBoxIcon.Exclamation
							);
				if (yn != DialogResult.Yes)
					return;
			}
			int nSel = ScaleListBox.SelectedIndices.Count;
			int i = 0;
			// Rows are removed from the highest selected index down, so earlier removals never
			// shift indices still waiting to be processed. Referenced rows are skipped even after
			// the confirmation.
			for (int j = nSel; j > 0; j--)
			{
				i = ScaleListBox.SelectedIndices[j - 1];
				if (IsReferencedScale(scaleStr[i]))
					continue;
				ScaleListBox.Items.RemoveAt(i);
				for (int ind = i; ind < scaleCount; ind++)
				{
					oldScaleStr[ind] = oldScaleStr[ind+1];
					scaleStr[ind] = scaleStr[ind+1];
					scaleNum[ind] = scaleNum[ind+1];
					scaleDenom[ind] = scaleDenom[ind+1];
				}
				scaleCount--;
			}

			// When nothing is left selected, the last deleted index is selected again, clamped to
			// the new end. Example: deleting row 3 of 4 leaves count 3, and row 2 is then
			// selected.
			if (ScaleListBox.SelectedIndices.Count < 1)
			{
				if (i > scaleCount - 1)
					i = scaleCount-1;
				ScaleListBox.SetSelected(i, true);
			}
		}
		private void Delete_Click(object sender, System.EventArgs e)
		{
			DeleteSelection();
			Delete.Focus();
		}

		/// <summary>
		/// Returns Yes without asking when the user has turned off this confirmation.
		/// </summary>
		private DialogResult ShowScaleListConfirmResetDialog()
		{
			if (!Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.getHideScaleListResetConfirmWarning())
			{
				ScaleListConfirmReset form = new ScaleListConfirmReset();
				return ShowModalDialogHelper(form);
			}
			return DialogResult.Yes;
		}

		private void Reset_Click(object sender, System.EventArgs e)
		{
			DialogResult result = ShowScaleListConfirmResetDialog();
			if (result == DialogResult.Yes)
			{
				Reset();
				// false stops an empty reload from triggering a second Reset. The call still
				// rebuilds the list box and refreshes the save snapshot and oldScaleStr.
				restoreData(false);
				ScaleListBox.SetSelected(0, true);
			}
		}
		/// <summary>
		/// Focus goes back to the button so repeated presses keep moving the same row.
		/// </summary>
		private void Up_Click(object sender, System.EventArgs e)
		{
			int indexSelect = ScaleListBox.SelectedIndex;
			int indexUp = indexSelect - 1;
			if (indexUp >=0)
				swapList(indexSelect,indexUp);
			Up.Focus();
		}
		private void Down_Click(object sender, System.EventArgs e)
		{
			int indexSelect = ScaleListBox.SelectedIndex;
			int indexDown = indexSelect + 1;
			if (indexDown < scaleCount)
				swapList(indexSelect,indexDown);
			Down.Focus();
		}

		/// <summary>
		/// All four parallel arrays are swapped, oldScaleStr included, so each row keeps its
		/// pairing of last-saved and current name. The selection follows the moved row.
		/// </summary>
		private void swapList(int index, int swap)
		{
			if (((swap < 0) || (swap >= scaleCount)) ||
				((index < 0) || (index >= scaleCount)))
				return;
			String tempStr = scaleStr[index];
			double tempNum = scaleNum[index];
			double tempDenom = scaleDenom[index];

			scaleStr[index] = scaleStr[swap];
			scaleNum[index] = scaleNum[swap];
			scaleDenom[index] = scaleDenom[swap];

			scaleStr[swap] = tempStr;
			scaleNum[swap] = tempNum;
			scaleDenom[swap] = tempDenom;

			tempStr = oldScaleStr[index];
			oldScaleStr[index] = oldScaleStr[swap];
			oldScaleStr[swap] = tempStr;

			ScaleListBox.Items[index] = scaleStr[index];
			ScaleListBox.Items[swap] = scaleStr[swap];
			ScaleListBox.SetSelected(swap,true);
			ScaleListBox.SetSelected(index,false);
		}

		/// <summary>
		/// Rewrites the snapshot taken by restoreData, discarding changes made since then.
		/// </summary>
		private void Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.saveScaleList(saveStr, saveNum, saveDenom, saveCount );
		}
		/// <summary>
		/// Commits through Write before closing. The button also carries DialogResult.OK.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			Write();
			Close();
		}
		private void Help_Click(object sender, System.EventArgs e)
		{
			acadApp.InvokeHelp(null, "ScaleListEditDialog");
		}

		/// <summary>
		/// Wired to every button and the list box, so Escape and F1 work wherever focus sits.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
			case Keys.Escape:
				Cancel_Click(sender, e);
				break;
			case Keys.F1:
				Help_Click(sender, e);
				break;
			}

			base.OnKeyDown (e);
		}

		/// <summary>
		/// Opens the editor over the first selected row. It does nothing when nothing is selected,
		/// and editIndex tells IpeUpdateText which row to change.
		/// </summary>
		private void StartInPlaceRename()
		{
			editIndex = ScaleListBox.SelectedIndex;
			if (editIndex != -1)
			{
				System.Drawing.Rectangle rect = ScaleListBox.GetItemRectangle(editIndex);
				iptextBox.BeginEdit(rect, ScaleListBox.Items[editIndex].ToString());

			}
		}


		private void OnDoubleClick(object sender, EventArgs e)
		{
			StartInPlaceRename();
		}

		/// <summary>
		/// Every control is first reset to disabled, and the label to blank, so an early return
		/// leaves them that way.
		/// </summary>
		private void OnSelectionChanged(object sender, System.EventArgs e)
		{
			Down.Enabled = false;
			Up.Enabled = false;
			Delete.Enabled = false;
			EditButton.Enabled = false;
			ScaleLabel.Text = " ";
			selectionType = ScaleType.Invalidity;
			if (ScaleListBox.SelectedIndices.Count < 1)
				return;

			int index = ScaleListBox.SelectedIndex;
			if (index < 0 || index >= scaleCount)
				return;

			// The flags are ORed across all selected rows. A name that is both an xref and a
			// referenced scale counts only as Xref. Example: one normal row plus one referenced
			// row gives Normal|Referenced.
			for (int i = 0; i < ScaleListBox.SelectedIndices.Count; i++)
			{
				string scaleName = scaleStr[ScaleListBox.SelectedIndices[i]];
				if (IsXrefScale(scaleName))
					selectionType |= ScaleType.Xref;
				else if (!IsReferencedScale(scaleName))
					selectionType |= ScaleType.Normal;
				else 
					selectionType |= ScaleType.Referenced;
			}
			// Deletion is allowed only when every selected row is Normal.
			if (!IsSelContains(ScaleType.Xref) && !IsSelContains(ScaleType.Referenced) && IsSelContains(ScaleType.Normal))
				Delete.Enabled = true;
			if (ScaleListBox.SelectedIndices.Count == 1)
			{
				ScaleLabel.Text = GetScaleDetail(index);
				if (index > 0)
					Up.Enabled = true;
				if (index < (scaleCount-1))
					Down.Enabled = true;
				// Edit is offered for a single row that is not an xref scale.
				if (IsSelContains(ScaleType.Normal) || IsSelContains(ScaleType.Referenced))
					EditButton.Enabled = true;
			}
			else
				ScaleLabel.Text = varies;
		}

		/// <summary>
		/// Compares names without regard to case.
		/// </summary>
		private bool IsXrefScale(string str)
		{
			if (xrefScales.Count > 0)
			{
				for (int i=0; i<xrefScales.Count; i++)
				{
					if (string.Compare(xrefScales[i], str, true) == 0)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The unit scale name always counts as referenced, alongside the names loaded into
		/// scaleReferencedStr. Comparison ignores case.
		/// </summary>
		private bool IsReferencedScale(string str)
		{
			if (String.Compare(unitScaleName, str, true) == 0)
				return true;

			for (int i = 0; i < scaleReferencedCount[0]; i++)
			{
				if (String.Compare(scaleReferencedStr[i], str, true) == 0)
					return true;
			}
			return false;
		}
		/// <summary>
		/// Builds text such as "1 &lt;paper singular&gt; = 50 &lt;drawing plural&gt;" for num 1 and
		/// denom 50. Invariant formatting keeps the decimal separator fixed, and a label is
		/// singular only when the value is exactly 1.0.
		/// </summary>
		private string GetScaleDetail(int selectIndex)
		{
			string a;
            string format = "{0} ";

            a = Autodesk.AutoCAD.Internal.ResourceUtil.FormatInvariant(format, scaleNum[selectIndex]);

            if (scaleNum[selectIndex] == 1.0)
                a += Autodesk.AutoCAD.Internal.ResourceUtil.FormatInvariant(statusLabels[0]); // paper units single
            else
                a += Autodesk.AutoCAD.Internal.ResourceUtil.FormatInvariant(statusLabels[1]); // paper units plural

            format = " = {0} ";

            a += Autodesk.AutoCAD.Internal.ResourceUtil.FormatInvariant(format, scaleDenom[selectIndex]);

            if (scaleDenom[selectIndex] == 1.0)
                a += Autodesk.AutoCAD.Internal.ResourceUtil.FormatInvariant(statusLabels[3]); // drawing units single
            else
                a += Autodesk.AutoCAD.Internal.ResourceUtil.FormatInvariant(statusLabels[4]); // drawing units plural

			return a;
		}	
		/// <summary>
		/// The unit scale name is matched without regard to case. Referenced names are matched by
		/// exact case, and only the first match is replaced.
		/// </summary>
		private void UpdateReferencedScaleStrings(string oldName, string newName)
		{
			if (String.Compare(unitScaleName, oldName,true) == 0)
				unitScaleName  = newName;

			for (int i = 0; i < scaleReferencedCount[0]; i++)
			{
				if (String.Compare(scaleReferencedStr[i], oldName) == 0)
				{
					scaleReferencedStr[i] = newName;
					return;
				}
			}
		}
		private void GiveFocus(object sender, System.EventArgs e)
		{
			ScaleListBox.Focus();
		}
		
		#endregion (Events)

		#region Helper Routines
		#region Referenced Scales
		/// <summary>
		/// Reads from the active document's database. The helper fills the shared arrays passed to
		/// it, and the count comes back through the one-element array.
		/// </summary>
		private static void InitReferencedScalesList()
		{
			Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.GetReferencedScaleNames(db, scaleReferencedStr, scaleReferencedCount);
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.GetUnitScaleName(db, ref unitScaleName);
		}

		/// <summary>
		/// Only temporary annotation scales are recorded as xref scales. Each call appends to
		/// xrefScales.
		/// </summary>
		private void InitXrefScalesList()
		{
			Database db = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Database;
			Autodesk.AutoCAD.DatabaseServices.ObjectContextManager ocm = db.ObjectContextManager;
			Autodesk.AutoCAD.DatabaseServices.ObjectContextCollection occ;
			occ = ocm.GetContextCollection("ACDB_ANNOTATIONSCALES");
			Autodesk.AutoCAD.DatabaseServices.AnnotationScale ascale;
			foreach (Autodesk.AutoCAD.DatabaseServices.ObjectContext oc in occ)
			{
				ascale = oc as Autodesk.AutoCAD.DatabaseServices.AnnotationScale;
				if (ascale != null)
				if (ascale.IsTemporaryScale)
					xrefScales.Add(ascale.Name);
			}
		}
		#endregion (Referenced Scales)

		#region Data Persistency
		/// <summary>
		/// After loading, the list is reset only when it is empty and the caller asks for it. The
		/// loop refreshes the Cancel snapshot and makes oldScaleStr equal to the current names.
		/// </summary>
		private void restoreData(bool bResetIfNoData)
		{
			Read();
			if (scaleCount < 1 && bResetIfNoData == true)
			{
				Reset();
			}
			InitReferencedScalesList();
			InitXrefScalesList();
			ScaleListBox.Items.Clear();
			for (int i = 0; i < scaleCount; i++)
			{
				ScaleListBox.Items.Add(scaleStr[i]);
				saveStr[i] = scaleStr[i];
				oldScaleStr[i] = scaleStr[i];
				saveNum[i] = scaleNum[i];
				saveDenom[i] = scaleDenom[i];
				saveCount = scaleCount;
			}
		}

		/// <summary>
		/// The count comes back through a one-element array because the helper fills caller-owned
		/// arrays.
		/// </summary>
		private static void Read()
		{
			int[] sc = new int[1];
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.loadScaleList(scaleStr, scaleNum, scaleDenom, sc);
			scaleCount = sc[0];
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.loadScaleUnitStrings(statusLabels);
		}

		/// <summary>
		/// Passes the last-saved and current names side by side so the helper can pair renamed
		/// rows. Afterwards the current names become the new baseline.
		/// </summary>
		private static void Write()
		{
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.updateScaleList(oldScaleStr, scaleStr, scaleNum, scaleDenom, scaleCount);
			//Record the save status
			for (int i = 0; i < scaleCount; i++)
				oldScaleStr[i] = scaleStr[i];
		}

		/// <summary>
		/// Fills the arrays with the helper's default list and makes those names the baseline in
		/// oldScaleStr.
		/// </summary>
		private static void Reset()
		{
			int[] sc = new int[1];
			Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.resetScaleList(scaleStr, scaleNum, scaleDenom, sc);
			scaleCount = sc[0];
			for (int i = 0; i < scaleCount; i++)
				oldScaleStr[i] = scaleStr[i];
		}
		#endregion (Data Persistency)

		#region Fuzzy Compare
		/// <summary>
		/// Both bounds are strict. Example: fuzzyEq(1.0, 1.0000005) is true, fuzzyEq(1.0, 1.00001)
		/// is false.
		/// </summary>
		public static bool fuzzyZero(double num)
		{
			return num < fuzz && num > -fuzz;
		}

		public static bool fuzzyEq(double x, double y)
		{
			return fuzzyZero(x - y);
		}
		#endregion (Fuzzy Compare)
		#endregion (Helper Routines)

		#region In-Place Edit
		/// <summary>
		/// The text is trimmed and passed through DBText.TextString, so it is checked in the same
		/// form IpeUpdateText will store. Empty text and text identical to the original are
		/// rejected silently. A case-insensitive duplicate shows a message; this includes the row
		/// itself, so renaming "Abc" to "ABC" is refused.
		/// </summary>
		public bool IpeIsValidText(Autodesk.AutoCAD.Internal.Forms.InPlaceEditControl edit, string text)
		{
			text = text.Trim();
			DBText dbText = new DBText();
			dbText.TextString = text;
			text = dbText.TextString;
			if (text.Length < 1 || text.Equals(edit.OriginalText))
				return false;

			for (int i = 0; i < scaleCount; i++)
			{
				if (String.Compare(scaleStr[i], text, true) == 0)
				{
					MessageBoxHelper(ResourceUtil.FormatByLocale(typeof(ScaleListStrings), "scaleAlreadyExists", text));
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Applies the same trimming and DBText pass to the row chosen by StartInPlaceRename.
		/// oldScaleStr is left unchanged, so Write still sees the rename.
		/// </summary>
		public void IpeUpdateText(Autodesk.AutoCAD.Internal.Forms.InPlaceEditControl edit, string text)
		{
			text = text.Trim();
			DBText dbText = new DBText();
			dbText.TextString = text;
			text = dbText.TextString;
			string oldName = scaleStr[editIndex];
			scaleStr[editIndex] = text;
			UpdateReferencedScaleStrings(oldName, text);
			ScaleListBox.Items[editIndex] = text;
		}
		#endregion (In-Place Edit)

		#region Data
		/// <summary>
		/// The static arrays are shared by every instance of the form and outlive it. The scale
		/// arrays are parallel, with rows 0 to scaleCount-1 valid and room for MaxScales.
		/// </summary>
		public static string[] statusLabels = new string[6];
		public static string[] oldScaleStr = new string[MaxScales];
		public static string[] scaleStr = new string[MaxScales];
		public static double[] scaleNum = new double[MaxScales];
		public static double[] scaleDenom = new double[MaxScales];
		public static string[] scaleReferencedStr = new string[MaxScales];
		/// <summary>
		/// Uses a one-element array so the helper can write the count.
		/// </summary>
		public static int[] scaleReferencedCount = new int[1];
		public static string[]  saveStr = new string[MaxScales];
		public static double[] saveNum = new double[MaxScales];
		public static double[] saveDenom = new double[MaxScales];
		#endregion (Data)

		#region Const
		private const int MaxScales = 1000;
		private const double fuzz = 0.000001;
		#endregion (Const)

		#region Data
		public static int scaleCount = 0;
		public static int saveCount = 0;
		public static int editIndex = 0;
		public static string unitScaleName;
		#endregion (Data)

        #region Member Variables

        /// <summary>
        /// These are bit flags combined by OnSelectionChanged. Invalidity is the empty set.
        /// </summary>
        [Flags]
        private enum ScaleType
        {
            Invalidity = 0,
            Normal = 0x0001,
            Referenced = 0x0002,
            Xref = 0x0004,
        }
        
        private ScaleType selectionType;
		private string varies;
		/// <summary>
		/// Is true only while the Add or Edit dialog is open, and DeleteSelection does nothing
		/// while it is set.
		/// </summary>
		private bool editting;
        private  List<string> xrefScales = new List<string>();
		private Autodesk.AutoCAD.Internal.Forms.InPlaceEditControl iptextBox;		

		/// <summary>
		/// Is true only when every bit of scaleType is present; for Invalidity (0) it is always
		/// true.
		/// </summary>
		private bool IsSelContains(ScaleType scaleType)
		{
			return (selectionType & scaleType) == scaleType;
		}
        #endregion (Member Variables)
		
        #region ToolTip 
        private ListBoxToolTip toolTip_;
        /// <summary>
        /// Shows an item's full text as a tooltip when the measured text is wider than the list
        /// box.
        /// </summary>
        public class ListBoxToolTip
        {
            private int oldIndex_ = -1;
            private ToolTip toolTip_;
            private ListBox listBox_;

            public void Initialize(ListBox listBox)
            {
                oldIndex_ = -1;
                toolTip_ = new ToolTip();
                toolTip_.InitialDelay = 500;
                toolTip_.ReshowDelay = 0;
                listBox_ = listBox;
                listBox_.MouseMove += new System.Windows.Forms.MouseEventHandler(ListBox_MouseMove);
            }
            /// <summary>
            /// The width is recalculated only when the pointer moves onto a different item. Leaving
            /// all items hides the tip, but oldIndex_ is kept.
            /// </summary>
            private void ListBox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                int index = listBox_.IndexFromPoint(e.X, e.Y);
                if (index != -1)
                {
                    if (index != oldIndex_)
                    {
                        oldIndex_ = index;
                        if (toolTip_.Active)
                            toolTip_.Active = false;
                        string str = listBox_.Items[index].ToString();
                        Graphics g = listBox_.CreateGraphics();
                        int width = (int)g.MeasureString(str,listBox_.Font).Width;
                        bool widthTruncated = width > listBox_.Width;
                        if (widthTruncated)
                        {
                            toolTip_.SetToolTip(listBox_,str);
                            toolTip_.Active = true;
                        }
                        else
                            toolTip_.Active = false;
                    }
                }
                else
                {
                    toolTip_.Active = false;
                }
            }
        }        
        #endregion
			
        #region Control Declarations

        private System.Windows.Forms.Button Down;
        private System.Windows.Forms.Button Up;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button Add;
        private System.Windows.Forms.Button ResetButton;
        private System.Windows.Forms.Button EditButton;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button Help;
		/// <summary>
		/// Is public, unlike the other controls.
		/// </summary>
		public  System.Windows.Forms.ListBox	ScaleListBox;
        private System.Windows.Forms.GroupBox ScaleGroup;
        private System.Windows.Forms.Label ScaleLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion (Control Declarations)

    }
}
