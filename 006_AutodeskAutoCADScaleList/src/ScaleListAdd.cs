/*
 * Shows a dialog for adding one named scale, made of paper units over drawing units, to the scale
 * list. The constructor fills the name combo box with default scales missing from
 * ScaleListForm.scaleStr. It also stores the referenced and xref name lists that ok_click checks
 * against. ok_click validates the name and parses both unit fields. It then leaves the result in
 * outString, outNum and outDenom for the caller to read after the dialog closes. cancelClick
 * resets those fields to an empty name and zeros.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Resources;
using System.Globalization;
namespace Autodesk.AutoCAD.ScaleList
{
	/// <summary>
	/// Summary description for ScaleListAdd.
	/// </summary>
	public class ScaleListAdd : System.Windows.Forms.Form
	{

		/// <summary>
		/// Size of every scale array here, including the buffers that getDefaultScaleList fills.
		/// </summary>
		const int MaxScales = 1000;
	
		/// <summary>
		/// Parallel static arrays: index i in all three describes one scale. They are shared by
		/// every instance and rebuilt by each new dialog, and only the first scaleCountDeleted
		/// entries are valid.
		/// </summary>
		public static string[] scaleStrDeleted = new string[MaxScales];
		public static double[] scaleNumDeleted = new double[MaxScales];
		public static double[] scaleDenomDeleted = new double[MaxScales];
		public static int scaleCountDeleted = 0;


		private System.Windows.Forms.Button okButton;
		
		private System.Windows.Forms.Label equalsLabel;
		private System.Windows.Forms.Button AddCancelButton;
        
		/// <summary>
		/// mbox1 is shown for an empty name and mbox3 for invalid unit values.
		/// </summary>
		private string mbox1;
		private string mbox3;
		// the following variables will be set by this dialog
		// and control flow will return to addButtonPressed, which
		// called this dialog
		public string outString;
		/// <summary>
		/// After a successful OK both values are positive; after cancel both are 0.0.
		/// </summary>
		public double outNum, outDenom;
		
		/// <summary>
		/// Stays null unless refScalesCount is above zero, and only the first refScaleListCount
		/// entries are compared.
		/// </summary>
		protected string[] refScaleList;
		protected int refScaleListCount;
		
		/// <summary>
		/// Replaced by the caller's list only when that list is non-empty; otherwise it stays an
		/// empty list, so the xref check is skipped.
		/// </summary>
		private List<string> xrefScaleList = new List<string>();

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.Windows.Forms.TextBox PaperUnitsTextBox;
        private System.Windows.Forms.TextBox DrawingUnitsTextBox;
        private System.Windows.Forms.GroupBox ScaleNameGroup;
        private System.Windows.Forms.GroupBox ScalePropertiesGroup;
        private System.Windows.Forms.Label DrawingLabel;
        private System.Windows.Forms.Label PaperLabel;
        private System.Windows.Forms.Label NameLabel;
        private System.Windows.Forms.ComboBox ScaleNameComboBox;
        private System.Windows.Forms.Button Help;
        private System.ComponentModel.Container components = null;

		public ScaleListAdd(
			string[] refScales,
			int refScalesCount,
			List<string> xrefScales)
		{
			//
			// Required for Win Form Designer support
			InitializeComponent();

            // Load the localized error strings used throughout this dialog.
			ResourceManager resources =
				new ResourceManager(typeof(ScaleListStrings));

			mbox1 =
				resources.GetString("$this.mbox1");
			mbox3 =
				resources.GetString("$this.mbox3");
			// Must follow InitializeComponent, because it adds items to ScaleNameComboBox.
			AddDeletedScalesToComboBox();

			outString = "";
			outNum = 0.0;
			outDenom = 0.0;
			refScaleList = null;

			if( refScalesCount > 0)
			{
				refScaleListCount = refScalesCount;
                 refScaleList = refScales;
			}

			if (xrefScales.Count > 0)
			{
				xrefScaleList = xrefScales;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScaleListAdd));
            this.PaperUnitsTextBox = new System.Windows.Forms.TextBox();
            this.DrawingUnitsTextBox = new System.Windows.Forms.TextBox();
            this.ScaleNameGroup = new System.Windows.Forms.GroupBox();
            this.ScaleNameComboBox = new System.Windows.Forms.ComboBox();
            this.NameLabel = new System.Windows.Forms.Label();
            this.ScalePropertiesGroup = new System.Windows.Forms.GroupBox();
            this.equalsLabel = new System.Windows.Forms.Label();
            this.DrawingLabel = new System.Windows.Forms.Label();
            this.PaperLabel = new System.Windows.Forms.Label();
            this.Help = new System.Windows.Forms.Button();
            this.AddCancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.ScaleNameGroup.SuspendLayout();
            this.ScalePropertiesGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // PaperUnitsTextBox
            // 
            resources.ApplyResources(this.PaperUnitsTextBox, "PaperUnitsTextBox");
            this.PaperUnitsTextBox.Name = "PaperUnitsTextBox";
            this.PaperUnitsTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // DrawingUnitsTextBox
            // 
            resources.ApplyResources(this.DrawingUnitsTextBox, "DrawingUnitsTextBox");
            this.DrawingUnitsTextBox.Name = "DrawingUnitsTextBox";
            this.DrawingUnitsTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // ScaleNameGroup
            // 
            this.ScaleNameGroup.Controls.Add(this.ScaleNameComboBox);
            this.ScaleNameGroup.Controls.Add(this.NameLabel);
            this.ScaleNameGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.ScaleNameGroup, "ScaleNameGroup");
            this.ScaleNameGroup.Name = "ScaleNameGroup";
            this.ScaleNameGroup.TabStop = false;
            // 
            // ScaleNameComboBox
            // 
            resources.ApplyResources(this.ScaleNameComboBox, "ScaleNameComboBox");
            this.ScaleNameComboBox.Name = "ScaleNameComboBox";
            this.ScaleNameComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.ScaleNameComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // NameLabel
            // 
            this.NameLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.NameLabel, "NameLabel");
            this.NameLabel.Name = "NameLabel";
            // 
            // ScalePropertiesGroup
            // 
            this.ScalePropertiesGroup.Controls.Add(this.equalsLabel);
            this.ScalePropertiesGroup.Controls.Add(this.DrawingLabel);
            this.ScalePropertiesGroup.Controls.Add(this.PaperLabel);
            this.ScalePropertiesGroup.Controls.Add(this.DrawingUnitsTextBox);
            this.ScalePropertiesGroup.Controls.Add(this.PaperUnitsTextBox);
            this.ScalePropertiesGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.ScalePropertiesGroup, "ScalePropertiesGroup");
            this.ScalePropertiesGroup.Name = "ScalePropertiesGroup";
            this.ScalePropertiesGroup.TabStop = false;
            // 
            // equalsLabel
            // 
            this.equalsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.equalsLabel, "equalsLabel");
            this.equalsLabel.Name = "equalsLabel";
            // 
            // DrawingLabel
            // 
            this.DrawingLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.DrawingLabel, "DrawingLabel");
            this.DrawingLabel.Name = "DrawingLabel";
            // 
            // PaperLabel
            // 
            this.PaperLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.PaperLabel, "PaperLabel");
            this.PaperLabel.Name = "PaperLabel";
            // 
            // Help
            // 
            resources.ApplyResources(this.Help, "Help");
            this.Help.Name = "Help";
            this.Help.Click += new System.EventHandler(this.OnHelp);
            this.Help.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // AddCancelButton
            // 
            resources.ApplyResources(this.AddCancelButton, "AddCancelButton");
            this.AddCancelButton.Name = "AddCancelButton";
            this.AddCancelButton.Click += new System.EventHandler(this.cancelClick);
            this.AddCancelButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.ok_click);
            this.okButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // ScaleListAdd
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.AddCancelButton);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.ScaleNameGroup);
            this.Controls.Add(this.ScalePropertiesGroup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScaleListAdd";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.ScaleNameGroup.ResumeLayout(false);
            this.ScalePropertiesGroup.ResumeLayout(false);
            this.ScalePropertiesGroup.PerformLayout();
            this.ResumeLayout(false);
        }//End of Method Initialize Component

		#endregion
		/// <summary>
		/// Combo items were added in array order, so the selected index reads the matching
		/// numerator and denominator. The invariant culture keeps a '.' decimal separator.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = ScaleNameComboBox.SelectedIndex;
			PaperUnitsTextBox.Text    = (scaleNumDeleted[index]).ToString(CultureInfo.InvariantCulture);
			DrawingUnitsTextBox.Text  = (scaleDenomDeleted[index]).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Example: if the defaults are "1:1", "1:2" and "1:4" and the current list holds "1:1" and
		/// "1:4", only "1:2" lands at index 0. This match is case-sensitive, unlike the checks in
		/// ok_click.
		/// </summary>
		private void AddDeletedScalesToComboBox()
		{
			scaleCountDeleted = 0;
			String[] defScaleStr = new string[MaxScales];
			double[] defScaleNum = new double[MaxScales];
			double[] defScaleDenom = new double[MaxScales];
			int defScaleCount;

            // One-element array that receives the number of default scales written.
            int[] count = new int[1];
            Autodesk.AutoCAD.ApplicationServices.ScaleListHelpers.getDefaultScaleList(defScaleStr, defScaleNum, defScaleDenom, count);

            defScaleCount = count[0];
			for (int i = 0; i < defScaleCount; ++i)
			{
				int k = 0;
				for (k = 0; k < ScaleListForm.scaleCount; ++k)
				{
					if (defScaleStr[i].Equals(ScaleListForm.scaleStr[k]))
					{
						break;
					}
				}
				// k reaches scaleCount only when no current scale had this name.
				if (k == ScaleListForm.scaleCount)
				{
						
					scaleStrDeleted[scaleCountDeleted] = defScaleStr[i];
					scaleNumDeleted[scaleCountDeleted] = defScaleNum[i];
					scaleDenomDeleted[scaleCountDeleted] = defScaleDenom[i];
					scaleCountDeleted = scaleCountDeleted + 1;
				}
			}

			for (int i = 0; i < scaleCountDeleted; ++i)
			{
				ScaleNameComboBox.Items.Add( scaleStrDeleted[i] );
			}
		}//End of Method AddDeletedScalesToComboBox

		private void ok_click(Object sender, System.EventArgs e)
		{
			outString = ScaleNameComboBox.Text.Trim();
			DBText entity = new DBText();
			//Sanitize the outString...
            entity.TextString = outString;
            // Reading TextString back from a DBText keeps whatever form the entity stores the
            // assigned text in.
            outString = entity.TextString;

			// A name made only of spaces is empty after Trim and is rejected here.
			if (outString.Length < 1)
			{
				MessageBox.Show(mbox1, HostApplicationServices.Current.Product);
				ScaleNameComboBox.Focus();
				return;
			}

			if (xrefScaleList.Count > 0)
			{
				for (int i = 0; i < xrefScaleList.Count; i++)
				{
					// Case-insensitive, so "Xref 1:2" matches "XREF 1:2".
					if (String.Compare(xrefScaleList[i], outString, true) == 0)
					{
						MessageBox.Show(ResourceUtil.FormatByLocale(typeof(ScaleListStrings), 
                            "IDS_XREF_SCALE_MSG", new object[] { outString }), HostApplicationServices.Current.Product,
								   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						ScaleNameComboBox.Focus();
						// Selects the name text so the user can type over it.
						ScaleNameComboBox.Select(0, 99);
						return;
					}
				}
			}

			if (refScaleList != null)
			{
				for (int i = 0; i < refScaleListCount; i++)
				{
					if (String.Compare(refScaleList[i], outString, true) == 0)
					{
						MessageBox.Show(ResourceUtil.FormatByLocale(typeof(ScaleListStrings),
                            "IDS_REFERENCED_SCALE_MSG", new object[] { outString }), HostApplicationServices.Current.Product,
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						ScaleNameComboBox.Focus();
						ScaleNameComboBox.Select(0, 99);
						return;
					}
				}
			}
			// check if you are trying to overwrite a scale
			for (int i = 0; i < ScaleListForm.scaleCount; i++)
			{
				if (String.Compare(ScaleListForm.scaleStr[i], outString, true) == 0)
				{
					DialogResult msgResult = MessageBox.Show(
                        ResourceUtil.FormatByLocale(typeof(ScaleListStrings),
                                    "$this.mbox2", new object[] { outString }), 
                        HostApplicationServices.Current.Product,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					if (msgResult == DialogResult.Yes)
					{
						break;
					}
					else
					{
						ScaleNameComboBox.Focus();
						ScaleNameComboBox.Select(0, 99);
						// select the text to overwrite the scale
						return;
					}
				}
			}

			// -1 acts as a failure marker in case no unit format parses the text.
			outNum = outDenom = -1;

			// Tries each unit format in enum order from Scientific to Fractional, and the first
			// positive result wins. Parse exceptions are swallowed so the next format gets a try.
			for(DistanceUnitFormat currentUnitType = DistanceUnitFormat.Scientific; currentUnitType <= DistanceUnitFormat.Fractional;
				currentUnitType++)
			{
				try
				{
					outNum = Converter.StringToDistance(PaperUnitsTextBox.Text, currentUnitType);
				}
				catch(System.Exception)
				{
				}				
				
				if(outNum> 0.0)
				{
					break;
				}
			}

			for(DistanceUnitFormat currentUnitType = DistanceUnitFormat.Scientific; currentUnitType <= DistanceUnitFormat.Fractional; currentUnitType++)
			{
				try
				{
					outDenom = Converter.StringToDistance(DrawingUnitsTextBox.Text, currentUnitType);
				}
				catch(System.Exception)
				{
				}				
				
				if(outDenom > 0.0)
				{
					break;
				}
			}

			// fuzzyZero also rejects positive values too small to use as a ratio.
			if (outNum <= 0.0 || outDenom <= 0.0 ||
				ScaleListForm.fuzzyZero(outNum) || ScaleListForm.fuzzyZero(outDenom))
			{
				MessageBox.Show(mbox3, HostApplicationServices.Current.Product);
				PaperUnitsTextBox.Focus();
				return;
			}

			// No DialogResult is set here; the caller reads the out fields.
			Close();
		}//End of Method ok_click

		private void cancelClick(Object sender, System.EventArgs e)
		{
			// Clearing the fields lets the caller treat an empty outString as a cancel.
			outString = "";
			outNum = 0.0;
			outDenom = 0.0;
			Close();
        }//End of Method cancelClick

        /// <summary>
        /// Wired to the form and to most of its controls, so Escape cancels and F1 opens help
        /// wherever focus is.
        /// </summary>
        private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    cancelClick(sender, e);
                    break;
                case Keys.F1:
                    OnHelp(sender, e);
                    break;
            }
        }//End of Method OnKeyDown

		private void OnHelp(object sender, System.EventArgs e)
		{
			// Opens the help topic keyed for this dialog.
			Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "AddScaleDialog");
        }//End of Method OnHelp
	}
}
