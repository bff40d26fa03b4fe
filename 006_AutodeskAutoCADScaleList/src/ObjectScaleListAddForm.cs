using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Autodesk.AutoCAD.ScaleList
{
    /// <summary>
    /// ObjectScaleListAddForm: UI Dialog for showing which Drawing View scales are available for addition to Object Scale List.
    /// </summary>
    public partial class ObjectScaleListAddForm : Form
    {
        // Selected Scales from user.
        public List<string> selectedScales = new List<string>();

        /// <summary>
        /// Constructor given a list of scales to initialize the form.
        /// </summary>
        /// <param name="scales">
        /// Scales used to initialize Object Scale List Add Form should include the available Drawing View Scales not already in Object Scale List.
        /// </param>
        public ObjectScaleListAddForm(List<string> scales)
        {
            InitializeComponent();

            // A null list would throw here. An empty list leaves the box empty, and OK then
            // returns no scales.
            if (scales.Count > 0)
            {
                foreach (string s in scales)
                {
                    AddObjectScalesListBox.Items.Add(s);
                }
            }
        }//Closes Constructor

        // Event Handlers

        private void ObjectScaleListAddDlg_Load(object sender, EventArgs e)
        {

        }//Closes ObjectScaleListAddDlg_Load

        private void ObjectScalesListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
        }//Closes ObjectScalesListBox_SelectedIndexChanged

        /// <summary>
        /// Handle Ok button selected by user.  Selected Scales are stored and made available for query.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Zero out the selected scales list.  If user picks OK, we'll store everything found to be selected.
            selectedScales.Clear();
            // This runs before the dialog closes, since OK carries DialogResult.OK. The list box
            // allows extended multi-selection, so any number of scales, including none, is copied
            // in list order. Cancel leaves the list untouched.
            foreach (string s in AddObjectScalesListBox.SelectedItems)
            {
                selectedScales.Add(s);
            }
        }//Closes okButton_Click

        private void cancelButton_Click(object sender, EventArgs e)
        {
        }//Closes cancelButton_Click

        private void helpButton_Click(object sender, EventArgs e)
        {
            // "AddScalesToObjectDialog" is the help topic key opened for this dialog.
            Autodesk.AutoCAD.ApplicationServices.Application.InvokeHelp(null, "AddScalesToObjectDialog");
        }//Closes helpButton_Click
    }//Closes class ObjectScaleListAddForm
}//Closes namespace Autodesk.AutoCAD.ScaleList
