/*
 * Shows the scale selected in ScaleListForm for editing and, only when OK passes every check,
 * hands the new name and unit ratio back through three public fields. The constructor fills the
 * boxes from ScaleListForm's parallel arrays at editIndex. ok_click checks that the name is
 * non-blank and unique among the other scales, and that both unit texts parse to positive values,
 * before storing the results. On a failed check it shows a message and keeps the dialog open.
 * Cancel closes the dialog with outString still empty.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
namespace Autodesk.AutoCAD.ScaleList
{
	/// <summary>
	/// Edits the scale at ScaleListForm.editIndex. A referenced scale keeps its units: only its
	/// name can change.
	/// </summary>
	public class ScaleListEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button EditCancelButton;
		private System.Windows.Forms.Label equalsLabel;

		/// <summary>
		/// Messages for a blank name and for bad unit values, loaded from ScaleListStrings in the
		/// constructor.
		/// </summary>
		private string mbox1;
		private string mbox3;
		// the following variables will be set by this dialog
		// and control flow will return to Edit_Click, which
		// called this dialog
		public string outString;
		/// <summary>
		/// Set only by a successful ok_click, so they stay at their defaults after Cancel.
		/// </summary>
		public double outNum, outDenom;

		private System.Windows.Forms.TextBox PaperUnitsTextBox;
		private System.Windows.Forms.TextBox DrawingUnitsTextBox;
		private System.Windows.Forms.GroupBox ScaleNameGroup;
		private System.Windows.Forms.GroupBox ScalePropertiesGroup;
		private System.Windows.Forms.Label DrawingLabel;
		private System.Windows.Forms.Label PaperLabel;
		private System.Windows.Forms.Label NameLabel;
		private System.Windows.Forms.TextBox ScaleNameTextBox;

		public ScaleListEdit(bool referenced)
		{
			InitializeComponent();

			ResourceManager resources =
				new ResourceManager(typeof(ScaleListStrings));
			mbox1 =
				resources.GetString("$this.mbox1");
			mbox3 =
				resources.GetString("$this.mbox3");

			// The three ScaleListForm arrays are parallel, so one index picks the name and both
			// unit values of the scale.
			int index = ScaleListForm.editIndex;
			ScaleNameTextBox.Text = ScaleListForm.scaleStr[index];
			PaperUnitsTextBox.Text = ScaleListForm.scaleNum[index].ToString(CultureInfo.InvariantCulture);
			DrawingUnitsTextBox.Text = ScaleListForm.scaleDenom[index].ToString(CultureInfo.InvariantCulture);
			// For a referenced scale only the name can be edited; the unit boxes are locked.
			PaperUnitsTextBox.ReadOnly = DrawingUnitsTextBox.ReadOnly = referenced;
			// outString becomes non-empty only in ok_click, after the name has passed the blank
			// check.
			outString = "";
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleListEdit));
			this.PaperUnitsTextBox = new System.Windows.Forms.TextBox();
			this.DrawingUnitsTextBox = new System.Windows.Forms.TextBox();
			this.ScaleNameGroup = new System.Windows.Forms.GroupBox();
			this.ScaleNameTextBox = new System.Windows.Forms.TextBox();
			this.NameLabel = new System.Windows.Forms.Label();
			this.ScalePropertiesGroup = new System.Windows.Forms.GroupBox();
			this.equalsLabel = new System.Windows.Forms.Label();
			this.DrawingLabel = new System.Windows.Forms.Label();
			this.PaperLabel = new System.Windows.Forms.Label();
			this.EditCancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.ScaleNameGroup.SuspendLayout();
			this.ScalePropertiesGroup.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.PaperUnitsTextBox, "PaperUnitsTextBox");
			this.PaperUnitsTextBox.Name = "PaperUnitsTextBox";
			resources.ApplyResources(this.DrawingUnitsTextBox, "DrawingUnitsTextBox");
			this.DrawingUnitsTextBox.Name = "DrawingUnitsTextBox";
			this.ScaleNameGroup.Controls.Add(this.ScaleNameTextBox);
			this.ScaleNameGroup.Controls.Add(this.NameLabel);
			resources.ApplyResources(this.ScaleNameGroup, "ScaleNameGroup");
			this.ScaleNameGroup.Name = "ScaleNameGroup";
			resources.ApplyResources(this.ScaleNameTextBox, "ScaleNameTextBox");
			this.ScaleNameTextBox.Name = "ScaleNameTextBox";
			resources.ApplyResources(this.NameLabel, "NameLabel");
			this.NameLabel.Name = "NameLabel";
			this.ScalePropertiesGroup.Controls.Add(this.equalsLabel);
			this.ScalePropertiesGroup.Controls.Add(this.DrawingLabel);
			this.ScalePropertiesGroup.Controls.Add(this.PaperLabel);
			this.ScalePropertiesGroup.Controls.Add(this.DrawingUnitsTextBox);
			this.ScalePropertiesGroup.Controls.Add(this.PaperUnitsTextBox);
			resources.ApplyResources(this.ScalePropertiesGroup, "ScalePropertiesGroup");
			this.ScalePropertiesGroup.Name = "ScalePropertiesGroup";
			resources.ApplyResources(this.equalsLabel, "equalsLabel");
			this.equalsLabel.Name = "equalsLabel";
			resources.ApplyResources(this.DrawingLabel, "DrawingLabel");
			this.DrawingLabel.Name = "DrawingLabel";
			resources.ApplyResources(this.PaperLabel, "PaperLabel");
			this.PaperLabel.Name = "PaperLabel";
			resources.ApplyResources(this.EditCancelButton, "EditCancelButton");
			this.EditCancelButton.Name = "EditCancelButton";
			this.EditCancelButton.Click += new System.EventHandler(this.cancelClick);
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.ok_click);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.EditCancelButton;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.EditCancelButton);
			this.Controls.Add(this.ScaleNameGroup);
			this.Controls.Add(this.ScalePropertiesGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScaleListEdit";
			this.ShowInTaskbar = false;
			this.ScaleNameGroup.ResumeLayout(false);
			this.ScaleNameGroup.PerformLayout();
			this.ScalePropertiesGroup.ResumeLayout(false);
			this.ScalePropertiesGroup.PerformLayout();
			this.ResumeLayout(false);
		}

		private void ok_click(Object sender, System.EventArgs e)
		{
			DBText entity = new DBText();
			// The name is trimmed, assigned to a DBText, and read back from its TextString; later
			// checks use that read-back value.
			entity.TextString = ScaleNameTextBox.Text.Trim();
			string name = entity.TextString;

			if (name.Length < 1)
			{
				MessageBox.Show(mbox1, HostApplicationServices.Current.Product);
				ScaleNameTextBox.Focus();
				return;
			}
			// Another scale of the same name, ignoring case, refuses the rename.
			for (int i = 0; i < ScaleListForm.scaleCount; i++)
			{
				// The edited scale's own slot is skipped, so keeping the same name or only
				// changing its case passes. Any other scale named "Custom" blocks "custom",
				// because the comparison ignores case.
				if (i != ScaleListForm.editIndex && String.Compare(ScaleListForm.scaleStr[i], name, true) == 0)
				{
					MessageBox.Show(ResourceUtil.FormatByLocale(typeof(ScaleListStrings), "scaleAlreadyExists", name),
						HostApplicationServices.Current.Product);
					ScaleNameTextBox.Focus();
					return;
				}
			}

			double num = ParseUnits(PaperUnitsTextBox.Text);
			double denom = ParseUnits(DrawingUnitsTextBox.Text);
			// ParseUnits returns -1 on failure, so a value below or equal to zero covers both
			// unparsable text and a parsed zero.
			if (num <= 0.0 || denom <= 0.0 ||
				ScaleListForm.fuzzyZero(num) || ScaleListForm.fuzzyZero(denom))
			{
				MessageBox.Show(mbox3, HostApplicationServices.Current.Product);
				PaperUnitsTextBox.Focus();
				return;
			}

			outString = name;
			outNum = num;
			outDenom = denom;
			Close();
		}

		/// <summary>
		/// As in ScaleListAdd: the formats from Scientific to Fractional are tried in turn and the
		/// first positive result wins; -1 when none parses.
		/// </summary>
		private static double ParseUnits(string text)
		{
			// This relies on Scientific through Fractional being consecutive enum values. A format
			// that throws or gives zero or less moves on to the next one. For example, "0" never
			// gives a positive value, so -1 comes back.
			for (DistanceUnitFormat unitType = DistanceUnitFormat.Scientific; unitType <= DistanceUnitFormat.Fractional; unitType++)
			{
				try
				{
					double value = Converter.StringToDistance(text, unitType);
					if (value > 0.0)
						return value;
				}
				catch (System.Exception)
				{
				}
			}
			return -1;
		}

		private void cancelClick(Object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
