using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Names of the wizard pages; each page names its previous and next page.
    /// </summary>
    public static class PageNames
    {
        public const string Begin = "Begin";
        public const string Source = "Define Data Source";
        public const string Objects = "Select Objects";
        public const string Properties = "Select Properties";
        public const string Refine = "Refine Data";
        public const string Output = "Choose Output";
        public const string TableStyle = "Table Style";
        public const string Finish = "Finish";
    }

    /// <summary>
    /// A wizard page: its controls come from InitializeComponent and the .resx beside it; the
    /// shared wizard data at hand.
    /// </summary>
    public class WizardPage : WizardPanelWithNavigation
    {
        public WizardPage(WizardManager wManager, string name, string previous, string next, bool finish)
            : base(wManager, name, previous, next, finish)
        {
            Size = new System.Drawing.Size(700, 440);
        }

        protected ExtractionManager Manager
        {
            get { return wizardManager.DataExtractionManager; }
        }

        protected WizardData Data
        {
            get { return Manager.WizardData; }
        }

        /// <summary>
        /// A check box in a grid takes effect at once, not when the cell is left.
        /// </summary>
        protected void grid_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            if (grid.IsCurrentCellDirty)
                grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// The global names of the grid's checked rows become the selection.
        /// </summary>
        protected static void ReadChecked(DataGridView grid, DataView view, List<string> selection)
        {
            grid.EndEdit();
            selection.Clear();
            foreach (DataRowView row in view)
            {
                if ((bool)row["CheckBox"])
                    selection.Add((string)row["GlobalName"]);
            }
        }

        protected void Message(string text)
        {
            MessageBox.Show(text, LocalResources.GetString("ExtractAlert"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public override bool TryNext()
        {
            wizardManager.Dirty = true;
            return true;
        }
    }
}
