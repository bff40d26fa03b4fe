using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtractionWizard;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class DataExtractionTests : HostTest, IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        private readonly Timer messageBoxes = new Timer { Interval = 50 };
        private string messageAnswer;

        public DataExtractionTests()
        {
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(Path.Combine(Folder, "Drawings"))) File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Host.Open(Path.Combine(dir, "Blocks.dwg"));
            // Message boxes are noted and closed (Mono keeps their text in a field of its message box form).
            messageBoxes.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box));
                    Button answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == messageAnswer);
                    if (answer != null) answer.PerformClick(); else box.Close();
                }
            };
            messageBoxes.Start();
        }

        public new void Dispose()
        {
            messageBoxes.Dispose();
            base.Dispose();
        }

        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();
        private static void Click(Form wizard, string button) => Find<Button>(wizard, button).PerformClick();
        private static Control Page(Form wizard) => Find<Panel>(wizard, "uiRootPanel").Controls[0];

        /// <summary>Sets the check boxes of a page's grid: the rows whose named column holds one of the values are checked.</summary>
        private static void Check(Form wizard, string grid, string column, params string[] values)
        {
            foreach (DataRowView row in (DataView)Find<DataGridView>(wizard, grid).DataSource) row["CheckBox"] = values.Contains((string)row[column]);
        }

        /// <summary>The wizard goes to the given steps; other dialogs are closed.</summary>
        private static Action<Form> Wizard(Action<Form> steps) => form =>
        {
            if (form is WizardBase) steps(form);
            else form.Close();
        };

        /// <summary>Begin (new .dxe) and source (current drawing and Second.dwg) pages.</summary>
        private void ToObjects(Form wizard, string dxe)
        {
            Find<TextBox>(wizard, "saveTextBox").Text = dxe;
            Click(wizard, "nextButton");
            Find<TextBox>(wizard, "addTextBox").Text = Path.Combine(dir, "Second.dwg");
            Click(wizard, "addButton");
            Click(wizard, "nextButton");
        }

        /// <summary>The wizard, page by page: a new .dxe; the current drawing and Second.dwg; Door (after an empty
        /// selection is refused, and kept over Back and Next); NUMBER and WIDTH; a table titled Doors and the CSV.</summary>
        private void RunWizard(string dxe, string csv, Action<Form> refine = null)
        {
            Run(Wizard(wizard =>
            {
                ToObjects(wizard, dxe);
                Check(wizard, "objectsGrid", "Object");
                Click(wizard, "nextButton");
                Assert.IsType<ObjectPanel>(Page(wizard));
                Check(wizard, "objectsGrid", "Object", "Door");
                Click(wizard, "nextButton");
                Click(wizard, "previousButton");
                Assert.True(((DataView)Find<DataGridView>(wizard, "objectsGrid").DataSource).Cast<DataRowView>().All(r => (bool)r["CheckBox"] == ((string)r["Object"] == "Door")));
                Click(wizard, "nextButton");
                Check(wizard, "propertiesGrid", "GlobalName", "NUMBER", "WIDTH");
                Click(wizard, "nextButton");
                Assert.IsType<RefineDataPanel>(Page(wizard));
                refine?.Invoke(wizard);
                Click(wizard, "nextButton");
                Find<CheckBox>(wizard, "tableCheckBox").Checked = true;
                Find<CheckBox>(wizard, "fileCheckBox").Checked = true;
                Find<TextBox>(wizard, "fileTextBox").Text = csv;
                Click(wizard, "nextButton");
                Find<TextBox>(wizard, "titleTextBox").Text = "Doors";
                Click(wizard, "nextButton");
                Click(wizard, "finishButton");
            }), "DATAEXTRACTION", "5,5");
        }

        private static readonly string[] DoorRows = { "Count,Name,NUMBER,WIDTH", "2,Door,D1,90", "1,Door,D2,80", "1,Door,D3,100" };

        private static string[] TableRows(Table table, int first) =>
            Enumerable.Range(first, table.NumRows - first).Select(r => string.Join(",", Enumerable.Range(0, table.NumColumns).Select(c => table.TextString(r, c)))).ToArray();

        [Fact]
        public void WizardExtractsBlockAttributesFromTwoDrawingsToTableAndCsv()
        {
            string dxe = Path.Combine(dir, "doors.dxe"), csv = Path.Combine(dir, "doors.csv");
            RunWizard(dxe, csv);

            Assert.Contains("Select at least one object type to extract.", messages);
            Assert.Equal(DoorRows, File.ReadAllLines(csv));
            Table table = Db.Objects.Values.OfType<Table>().Single();
            Assert.Equal("Doors", table.TextString(0, 0));
            Assert.Equal(DoorRows, TableRows(table, 1));
            Assert.Contains("<Property>WIDTH</Property>", File.ReadAllText(dxe));
        }

        [Fact]
        public void CommandLineFormRunsTheSettingsFileAgainAndRefusesAMissingFile()
        {
            string dxe = Path.Combine(dir, "doors.dxe"), csv = Path.Combine(dir, "doors.csv");
            RunWizard(dxe, csv);
            File.Delete(csv);

            Run("-DATAEXTRACTION", Path.Combine(dir, "none.dxe"), "-DATAEXTRACTION", dxe, "5,5");

            Assert.Contains("File not found: " + Path.Combine(dir, "none.dxe"), Output);
            Assert.Contains("Drawing 2 of 2: Second.dwg", Output);
            Assert.Equal(DoorRows, File.ReadAllLines(csv));
            Assert.Equal(2, Db.Objects.Values.OfType<Table>().Count());
        }

        [Fact]
        public void ContextMenuUpgradesAnOldExtractionTableToALinkedTable()
        {
            Table old = new Table { TableStyle = Db.Tablestyle, NumRows = 2, NumColumns = 2, extractionTemplate = "BLOCK Door|FIELD NUMBER|FIELD WIDTH" };
            using (Transaction tr = Db.TransactionManager.StartTransaction())
            {
                ((BlockTableRecord)tr.GetObject(Db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(old);
                tr.Commit();
            }
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection(new[] { old.ObjectId });
            string dxe = Path.Combine(dir, "old.dxe");
            messageAnswer = "Yes";
            Run(form =>
            {
                Find<TextBox>(form, "fileName").Text = dxe;
                form.DialogResult = DialogResult.OK;
            });
            var upgrade = Autodesk.AutoCAD.ApplicationServices.Application.ShowObjectContextMenu(old.ObjectId).Single().MenuItems.Single();
            upgrade.PerformClick();

            Assert.True(File.Exists(dxe));
            Assert.Equal(dxe, ((DataLink)old.DataLink.GetObject(OpenMode.ForRead)).ConnectionString);
            Assert.Equal(new[] { "Count,Name,NUMBER,WIDTH", "2,Door,D1,90", "1,Door,D2,80" }, TableRows(old, 1));
            Assert.Null(old.extractionTemplate);
        }

        [Fact]
        public void NewDrawingFoundDialogReturnsTheCheckedDrawings()
        {
            NewDrawingFoundDialog dialog = new NewDrawingFoundDialog(new List<string> { Path.Combine(dir, "Blocks.dwg"), Path.Combine(dir, "Second.dwg") });
            Run(form =>
            {
                Find<ListView>(form, "newDrawinglistView").Items[1].Checked = true;
                Find<Button>(form, "okButton").PerformClick();
            });
            Assert.Equal(DialogResult.OK, Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(dialog));
            Assert.Equal(new[] { dir + "\\Second.dwg" }, dialog.SelectedFiles);
        }
    }
}
