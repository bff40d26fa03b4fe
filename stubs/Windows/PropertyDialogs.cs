// Stand-in for the host CAD program's property dialogs (Autodesk.AutoCAD.Windows): colour, linetype, lineweight and
// plot style. Each is a plain form with a box of choices (typing a value also works) and OK/Cancel, shown as the
// host shows its dialogs; the choice comes back in the dialog's property.
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using HostStandIn;
using AcColor = Autodesk.AutoCAD.Colors.Color;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>The form of the property dialogs: a title, a box of choices and OK/Cancel.</summary>
    internal sealed class ChoiceForm : FieldsForm
    {
        internal ComboBox Choice => (ComboBox)Controls[0];

        internal ChoiceForm(string title, object[] choices, string current) : base(title, "OK", new ComboBox())
        {
            Choice.Items.AddRange(choices);
            Choice.Text = current ?? "";
        }

        /// <summary>Shows the form; the text chosen, or null when cancelled.</summary>
        internal string Ask() => Host.ShowDialog(Host.MainWindow, this) == DialogResult.OK ? Choice.Text.Trim() : null;
    }

    public partial class ColorDialog
    {
        [Flags]
        public enum ColorTabs { ACITab = 1, TrueColorTab = 2, ColorBookTab = 4 }

        public AcColor Color { get; set; } = new AcColor();
        public bool IncludeByBlockByLayer { get; set; }
        public void SetDialogTabs(ColorTabs tabs) { }

        /// <summary>Takes an index (1-255), a colour name, "r,g,b", and BYLAYER/BYBLOCK where included.</summary>
        public DialogResult ShowDialog()
        {
            string[] choices = IncludeByBlockByLayer ? AcColor.Names.Concat(new[] { "BYLAYER", "BYBLOCK" }).ToArray() : AcColor.Names;
            using (ChoiceForm form = new ChoiceForm("Select Color", choices, Color.ToString()))
            {
                AcColor color = null;
                // A text that names no colour is refused, and the dialog stays open.
                form.FormClosing += (s, e) =>
                {
                    if (form.DialogResult != DialogResult.OK) return;
                    try { color = AcColor.FromText(form.Choice.Text); }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        MessageBox.Show(form, "No such colour: " + form.Choice.Text, form.Text);
                        e.Cancel = true;
                    }
                };
                if (form.Ask() == null) return DialogResult.Cancel;
                if (!IncludeByBlockByLayer && (color.IsByLayer || color.IsByBlock)) return DialogResult.Cancel;
                Color = color;
                return DialogResult.OK;
            }
        }
    }

    public partial class LinetypeDialog
    {
        public ObjectId Linetype { get; set; }
        public bool IncludeByBlockByLayer { get; set; }

        /// <summary>Offers the linetypes of the working drawing.</summary>
        public DialogResult ShowDialog()
        {
            LinetypeTable table = (LinetypeTable)HostApplicationServices.WorkingDatabase.LinetypeTableId.Target;
            string[] names = table.Cast<ObjectId>().Select(id => ((SymbolTableRecord)id.Target).Name)
                .Where(n => IncludeByBlockByLayer || (n != "ByBlock" && n != "ByLayer")).ToArray();
            using (ChoiceForm form = new ChoiceForm("Select Linetype", names, Linetype.IsValid ? ((SymbolTableRecord)Linetype.Target).Name : null))
            {
                string name = form.Ask();
                if (name == null || !names.Contains(name, StringComparer.OrdinalIgnoreCase)) return DialogResult.Cancel;
                Linetype = table[name];
                return DialogResult.OK;
            }
        }
    }

    public partial class LineWeightDialog
    {
        public LineWeight LineWeight { get; set; }
        public bool IncludeByBlockByLayer { get; set; }

        /// <summary>Offers the lineweights by their names (LineWeight025 and so on).</summary>
        public DialogResult ShowDialog()
        {
            string[] names = Enum.GetNames(typeof(LineWeight)).Where(n => IncludeByBlockByLayer || (n != "ByBlock" && n != "ByLayer")).ToArray();
            using (ChoiceForm form = new ChoiceForm("Lineweight", names, LineWeight.ToString()))
            {
                string name = form.Ask();
                if (name == null || !names.Contains(name)) return DialogResult.Cancel;
                LineWeight = (LineWeight)Enum.Parse(typeof(LineWeight), name);
                return DialogResult.OK;
            }
        }
    }

    public partial class PlotStyleDialog
    {
        public string PlotStyle { get; set; }
        public bool IncludeByBlockByLayer { get; set; }

        /// <summary>Takes a plot style name.</summary>
        public DialogResult ShowDialog()
        {
            using (ChoiceForm form = new ChoiceForm("Select Plot Style", new object[] { "Normal" }, PlotStyle))
            {
                string name = form.Ask();
                if (string.IsNullOrEmpty(name)) return DialogResult.Cancel;
                PlotStyle = name;
                return DialogResult.OK;
            }
        }
    }
}
