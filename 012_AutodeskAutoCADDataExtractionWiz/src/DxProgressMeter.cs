/*
 * Builds a small fixed progress window in code, and a factory for its two titled variants. A
 * caller sets owner and range with SetProgressPara, then updates FileName, ProgressText and
 * CurrentValue while the work runs. The caller polls canceled, which only the Cancel button sets
 * to true and only SetProgressPara resets.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.DataExtractionWizard
{
    /// <summary>
    /// Modeless window that shows which drawing the extraction is reading; its Cancel button sets
    /// canceled, which the progress handler turns into a cancelled export.
    /// </summary>
    public class DxProgressMeter : Form
    {
        /// <summary>
        /// This flag survives between runs unless SetProgressPara is called again, so a reused
        /// meter would report an earlier cancel.
        /// </summary>
        public bool canceled;
        public ProgressBar DxprogressBar = new ProgressBar();
        private Label fileLabel = new Label();
        private Label progressLabel = new Label();
        private Button cancelButton = new Button();

        public DxProgressMeter(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Without a control box the user cannot close the window. The code that shows it must
            // close it, and Cancel only raises the flag.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            fileLabel.SetBounds(10, 8, 340, 18);
            progressLabel.SetBounds(10, 28, 340, 18);
            DxprogressBar.SetBounds(10, 50, 340, 18);
            cancelButton.SetBounds(270, 76, 80, 25);
            cancelButton.Text = "Cancel";
            cancelButton.Click += delegate { canceled = true; };
            Controls.AddRange(new Control[] { fileLabel, progressLabel, DxprogressBar, cancelButton });
        }

        public string FileName
        {
            get { return fileLabel.Text; }
            set { fileLabel.Text = value; }
        }

        public string ProgressText
        {
            get { return progressLabel.Text; }
            set { progressLabel.Text = value; }
        }

        public int CurrentValue
        {
            get { return DxprogressBar.Value; }
            // The value is clamped because ProgressBar.Value throws outside Minimum..Maximum. With
            // a range of 0..10, 12 shows as 10 and -1 shows as 0.
            set { DxprogressBar.Value = Math.Min(Math.Max(value, DxprogressBar.Minimum), DxprogressBar.Maximum); }
        }

        /// <summary>
        /// Ties the meter to the wizard form and sets the bar's range.
        /// </summary>
        public void SetProgressPara(Form owner, int minimum, int maximum)
        {
            Owner = owner;
            DxprogressBar.Minimum = minimum;
            DxprogressBar.Maximum = maximum;
            // This clears a cancel left over from an earlier use of the same meter.
            canceled = false;
        }
    }

    public static class ProgressMeterFactory
    {
        public static DxProgressMeter CreateLoadMeter()
        {
            // Titles are fixed English strings, unlike the resource-based text elsewhere in the
            // wizard.
            return new DxProgressMeter("Reading drawings");
        }

        public static DxProgressMeter CreateUpdateMeter()
        {
            return new DxProgressMeter("Extracting data");
        }
    }
}
