using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.DataExtraction;
using Autodesk.AutoCAD.DataExtractionWizard;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class DataExtractionTests : HostTest, IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test works in its own temporary
        /// folder on fresh copies of the drawings.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on the UI thread's message loop, so it still fires while a modal
        /// message box pumps messages, and every 50 ms it can find and close that box.
        /// </summary>
        private readonly Timer messageBoxes = new Timer { Interval = 50 };
        /// <summary>
        /// Text of the button to click on each message box; while it is null or matches no button,
        /// the box is just closed.
        /// </summary>
        private string messageAnswer;

        public DataExtractionTests()
        {
            Directory.CreateDirectory(dir);
            // The drawings are copied so that tests can change and save them without touching the
            // originals under Folder.
            foreach (string file in Directory.GetFiles(Path.Combine(Folder, "Drawings"))) File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            Host.Open(Path.Combine(dir, "Blocks.dwg"));
            // Message boxes are noted and closed (Mono keeps their text in a field of its message box form).
            messageBoxes.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    // The shown text is read from the private field msgbox_text of Mono's form; on
                    // another runtime the form type or field may not be there.
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    Button answer = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text == messageAnswer);
                    if (answer != null) answer.PerformClick(); else box.Close();
                }
            };
            messageBoxes.Start();
        }

        /// <summary>
        /// The class lists IDisposable again, so the interface call reaches this method, which
        /// stops the timer before the base disposes the host.
        /// </summary>
        public new void Dispose()
        {
            messageBoxes.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Controls.Find searches all descendants; Single throws when the name is missing or used
        /// twice, so a renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();
        private static void Click(Form wizard, string button) => Find<Button>(wizard, button).PerformClick();
        /// <summary>
        /// The current wizard page is the first child of uiRootPanel.
        /// </summary>
        private static Control Page(Form wizard) => Find<Panel>(wizard, "uiRootPanel").Controls[0];

        /// <summary>Sets the check boxes of a page's grid: the rows whose named column holds one of the values are checked.</summary>
        private static void Check(Form wizard, string grid, string column, params string[] values)
        {
            // Each row is set, not only the listed ones: with no values every row is unchecked, as
            // RunWizard does to test the refusal.
            foreach (DataRowView row in (DataView)Find<DataGridView>(wizard, grid).DataSource) row["CheckBox"] = values.Contains((string)row[column]);
        }

        /// <summary>The dialogs that the wizard's pages open go here; without one they are closed.</summary>
        private Action<Form> dialogs;
        /// <summary>
        /// Exception thrown inside a wizard script; the modal wizard is closed so that Run returns,
        /// and the test rethrows it afterwards.
        /// </summary>
        private Exception failure;

        /// <summary>The wizard goes to the given steps; the dialogs it opens go to the dialogs handler.</summary>
        private Action<Form> Wizard(Action<Form> steps) => form =>
        {
            // Only the wizard itself gets the steps; any other form goes to dialogs, or is closed
            // so that no test hangs on an unhandled dialog.
            if (form is WizardBase)
            {
                try { steps(form); }
                catch (Exception e) { failure = e; messageAnswer = "Yes"; form.Close(); }
            }
            else if (dialogs != null) dialogs(form);
            else form.Close();
        };

        private static DataGridView Grid(Form wizard) => Find<DataGridView>(wizard, "dataGridView");

        /// <summary>A right click on the refine page's column header: the context menu opens there, then its item, which must be
        /// enabled, is clicked.</summary>
        private static void Menu(Form wizard, string column, string item)
        {
            DataGridView grid = Grid(wizard);
            // Row index -1 in GetCellDisplayRectangle gives the column header cell, found by its
            // header text, which changes when a column is renamed.
            Rectangle header = grid.GetCellDisplayRectangle(grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == column).Index, -1, false);
            Point at = new Point(header.X + header.Width / 2, header.Y + header.Height / 2);
            Cursor.Position = grid.PointToScreen(at);
            // Sends WM_RBUTTONDOWN, with MK_RBUTTON in wParam, then WM_RBUTTONUP; lParam packs
            // client y into the high 16 bits and x into the low ones, so a centre at (120, 10)
            // gives 10 << 16 | 120 = 655480.
            Send(grid, 0x204, 2, at.Y << 16 | at.X);
            Send(grid, 0x205, 0, at.Y << 16 | at.X);
            // The item is read from the page's private field of that name, so item must match a
            // field of RefineDataPanel; the Enabled check fails the test when the menu opened on
            // this column disables the item.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)typeof(RefineDataPanel).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page(wizard));
            Assert.True(menuItem.Enabled, item);
            menuItem.PerformClick();
            grid.ContextMenuStrip.Close();
        }

        /// <summary>The grid's rows as shown: the visible columns' formatted values, apart by commas.</summary>
        private static string[] GridRows(Form wizard)
        {
            DataGridView grid = Grid(wizard);
            // Hidden columns are left out and the rest follow DisplayIndex, so the rows read as
            // the user sees them, e.g. "2,90" once NUMBER and Name are hidden.
            List<DataGridViewColumn> shown = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            return grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", shown.Select(c => Convert.ToString(r.Cells[c.Index].FormattedValue)))).ToArray();
        }

        /// <summary>Begin (new .dxe) and source (the current drawing unless left out, and Second.dwg) pages.</summary>
        private void ToObjects(Form wizard, string dxe, bool current)
        {
            // Begin page: typing a new .dxe path; the next page is the source page with its
            // current-drawing box and list of added drawings.
            Find<TextBox>(wizard, "saveTextBox").Text = dxe;
            Click(wizard, "nextButton");
            Find<CheckBox>(wizard, "currentCheckBox").Checked = current;
            Find<TextBox>(wizard, "addTextBox").Text = Path.Combine(dir, "Second.dwg");
            Click(wizard, "addButton");
            Click(wizard, "nextButton");
        }

        /// <summary>The wizard, page by page: a new .dxe; the current drawing (unless left out) and Second.dwg; Door (after an empty
        /// selection is refused, and kept over Back and Next); NUMBER and WIDTH; a table titled Doors and the CSV.</summary>
        private void RunWizard(string dxe, string csv, Action<Form> refine = null, bool current = true)
        {
            Run(Wizard(wizard =>
            {
                ToObjects(wizard, dxe, current);
                // Clearing every object type and pressing Next must be refused: the page stays an
                // ObjectPanel, and the timer notes the refusal message that the first test
                // asserts.
                Check(wizard, "objectsGrid", "Object");
                Click(wizard, "nextButton");
                Assert.IsType<ObjectPanel>(Page(wizard));
                Check(wizard, "objectsGrid", "Object", "Door");
                Click(wizard, "nextButton");
                // Back from the properties page and forward again must keep Door as the only
                // checked type, which the next line asserts row by row.
                Click(wizard, "previousButton");
                Assert.True(((DataView)Find<DataGridView>(wizard, "objectsGrid").DataSource).Cast<DataRowView>().All(r => (bool)r["CheckBox"] == ((string)r["Object"] == "Door")));
                Click(wizard, "nextButton");
                Check(wizard, "propertiesGrid", "GlobalName", "NUMBER", "WIDTH");
                Click(wizard, "nextButton");
                Assert.IsType<RefineDataPanel>(Page(wizard));
                // Refine page: the caller's steps run here, before the output page.
                refine?.Invoke(wizard);
                Click(wizard, "nextButton");
                // Output page: both a table in the drawing and a CSV at csv; the page after it
                // takes the table title, then Next and Finish end the wizard.
                Find<CheckBox>(wizard, "tableCheckBox").Checked = true;
                Find<CheckBox>(wizard, "fileCheckBox").Checked = true;
                Find<TextBox>(wizard, "fileTextBox").Text = csv;
                Click(wizard, "nextButton");
                Find<TextBox>(wizard, "titleTextBox").Text = "Doors";
                Click(wizard, "nextButton");
                Click(wizard, "finishButton");
            }), "DATAEXTRACTION", "5,5");
            // The kept exception is wrapped so that the test fails with it as the inner exception.
            if (failure != null) throw new Exception("wizard step failed", failure);
        }

        /// <summary>
        /// Identical rows combine with their count: D1 with width 90 is found once in each drawing,
        /// so it shows as one row with Count 2.
        /// </summary>
        private static readonly string[] DoorRows = { "Count,Name,NUMBER,WIDTH", "2,Door,D1,90", "1,Door,D2,80", "1,Door,D3,100" };

        private static string[] TableRows(Table table, int first) =>
            Enumerable.Range(first, table.NumRows - first).Select(r => string.Join(",", Enumerable.Range(0, table.NumColumns).Select(c => table.TextString(r, c)))).ToArray();

        [Fact]
        public void WizardExtractsBlockAttributesFromTwoDrawingsToTableAndCsv()
        {
            string dxe = Path.Combine(dir, "doors.dxe"), csv = Path.Combine(dir, "doors.csv");
            RunWizard(dxe, csv);

            Assert.Contains("Select at least one object type to extract.", messages);
            Assert.DoesNotContain("Quit the data extraction wizard?", messages);
            Assert.Equal(DoorRows, File.ReadAllLines(csv));
            // Single also proves that the wizard placed exactly one table.
            Table table = Db.Objects.Values.OfType<Table>().Single();
            Assert.Equal("Doors", table.TextString(0, 0));
            Assert.Equal(DoorRows, TableRows(table, 1));
            Assert.Contains("<Property>WIDTH</Property>", File.ReadAllText(dxe));
        }

        [Fact]
        public void RefineSortsByTheDialogAndByAnAttributeAndFiltersRowsForGridTableAndCsv()
        {
            string csv = Path.Combine(dir, "doors.csv");
            // byDialog holds the rows after the sort dialog (NUMBER descending: D3, D2, D1);
            // sorted holds them after the header menu sorts WIDTH descending (100, 90, 80).
            string[] byDialog = null, sorted = null;
            dialogs = form =>
            {
                if (form is SortColumnsDialog)
                {
                    Find<ComboBox>(form, "column0").SelectedItem = "NUMBER";
                    Find<ComboBox>(form, "order0").SelectedItem = "Descending";
                }
                else
                {
                    // Any other dialog here is the filter dialog: unchecking 80 drops D2's row
                    // from the grid, the CSV and the table.
                    CheckedListBox values = Find<CheckedListBox>(form, "valuesListBox");
                    values.SetItemChecked(values.Items.IndexOf("80"), false);
                }
                Find<Button>(form, "okButton").PerformClick();
            };
            RunWizard(Path.Combine(dir, "doors.dxe"), csv, wizard =>
            {
                Find<Button>(wizard, "sortButton").PerformClick();
                byDialog = GridRows(wizard);
                Menu(wizard, "WIDTH", "sortDescendingMenuItem");
                sorted = GridRows(wizard);
                Menu(wizard, "WIDTH", "filterOptionsMenuItem");
            });

            Assert.Equal(new[] { "1,Door,D3,100", "1,Door,D2,80", "2,Door,D1,90" }, byDialog);
            Assert.Equal(new[] { "1,Door,D3,100", "2,Door,D1,90", "1,Door,D2,80" }, sorted);
            string[] rows = { "Count,Name,NUMBER,WIDTH", "1,Door,D3,100", "2,Door,D1,90" };
            // The output keeps the last sort, WIDTH descending, and lacks the filtered row.
            Assert.Equal(rows, File.ReadAllLines(csv));
            Assert.Equal(rows, TableRows(Db.Objects.Values.OfType<Table>().Single(), 1));
        }

        [Fact]
        public void RefineHidesAndRenamesColumns()
        {
            string csv = Path.Combine(dir, "doors.csv");
            string[] shown = null;
            RunWizard(Path.Combine(dir, "doors.dxe"), csv, wizard =>
            {
                Menu(wizard, "NUMBER", "hideColumnMenuItem");
                // Unchecking showNameCheckBox hides Name, so with NUMBER hidden by the menu only
                // Count and WIDTH stay.
                Find<CheckBox>(wizard, "showNameCheckBox").Checked = false;
                Menu(wizard, "WIDTH", "renameColumnMenuItem");
                TextBox header = Page(wizard).Controls.OfType<TextBox>().Single();
                header.Text = "Door width";
                // OnKeyDown is protected, so it is called by reflection; Return on the header's
                // edit box commits the new name, which then reaches the CSV header.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(header, new object[] { new KeyEventArgs(Keys.Return) });
                shown = GridRows(wizard);
            });

            Assert.Equal(new[] { "2,90", "1,80", "1,100" }, shown);
            Assert.Equal(new[] { "Count,Door width", "2,90", "1,80", "1,100" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void RefineCellFormatPreviewAndCopyShowTheOutputTable()
        {
            string csv = Path.Combine(dir, "doors.csv");
            string[] preview = null, headers = null;
            string copied = null;
            bool escaped = false;
            dialogs = form =>
            {
                if (form is FullDxPreviewDialog dialog)
                {
                    preview = dialog.DataGridView.Rows.Cast<DataGridViewRow>().Select(r => string.Join(",", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToArray();
                    headers = dialog.DataGridView.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();
                    // Escape, as the message loop hands a key press to the focused grid.
                    Message escape = Message.Create(dialog.DataGridView.Handle, 0x100, (IntPtr)Keys.Escape, IntPtr.Zero);
                    escaped = dialog.DataGridView.PreProcessMessage(ref escape);
                    if (!escaped) form.Close();
                    return;
                }
                // Any other dialog here is the cell format dialog; setting DialogResult on a modal
                // form closes it as OK.
                Find<TextBox>(form, "format").Text = "0.00";
                form.DialogResult = DialogResult.OK;
            };
            RunWizard(Path.Combine(dir, "doors.dxe"), csv, wizard =>
            {
                Menu(wizard, "WIDTH", "setDataFormatMenuItem");
                Find<Button>(wizard, "previewButton").PerformClick();
                Menu(wizard, "WIDTH", "copyMenuItem");
                copied = Clipboard.GetText();
            });

            Assert.Equal(new[] { "2,Door,D1,90.00", "1,Door,D2,80.00", "1,Door,D3,100.00" }, preview);
            Assert.Equal(new[] { "Count", "Name", "NUMBER", "WIDTH" }, headers);
            Assert.True(escaped);
            // The copy menu puts the whole grid on the clipboard as tab-separated rows ending in
            // CRLF, header first, with the 0.00 format applied.
            Assert.Equal("Count\tName\tNUMBER\tWIDTH\r\n2\tDoor\tD1\t90.00\r\n1\tDoor\tD2\t80.00\r\n1\tDoor\tD3\t100.00\r\n", copied);
            Assert.Equal("2,Door,D1,90.00", File.ReadAllLines(csv)[1]);
        }

        [Fact]
        public void RefineLinksExternalDataByAKeyColumnAndRefusesAKeyTheFileLacks()
        {
            string csv = Path.Combine(dir, "doors.csv"), makers = Path.Combine(dir, "makers.csv");
            File.WriteAllLines(makers, new[] { "Number,Maker", "D1,Acme", "D3,Cora" });
            string[] shown = null;
            dialogs = form =>
            {
                // The first try names a key column, Numbr, that makers.csv lacks: OK is refused
                // with a message and the dialog stays open, so the same dialog then takes Number.
                Find<TextBox>(form, "fileTextBox").Text = makers;
                Find<ComboBox>(form, "columnComboBox").SelectedItem = "NUMBER";
                Find<TextBox>(form, "keyTextBox").Text = "Numbr";
                Find<Button>(form, "okButton").PerformClick();
                Find<TextBox>(form, "keyTextBox").Text = "Number";
                Find<Button>(form, "okButton").PerformClick();
            };
            RunWizard(Path.Combine(dir, "doors.dxe"), csv, wizard =>
            {
                Find<Button>(wizard, "linkButton").PerformClick();
                shown = GridRows(wizard);
            });

            Assert.Contains("Name an existing file, a report column and the file's key column.", messages);
            // D2 has no row in makers.csv, so its Maker cell is empty.
            Assert.Equal(new[] { "2,Door,D1,90,Acme", "1,Door,D2,80,", "1,Door,D3,100,Cora" }, shown);
            string[] rows = { "Count,Name,NUMBER,WIDTH,Maker", "2,Door,D1,90,Acme", "1,Door,D2,80,", "1,Door,D3,100,Cora" };
            Assert.Equal(rows, File.ReadAllLines(csv));
            Assert.Equal(rows, TableRows(Db.Objects.Values.OfType<Table>().Single(), 1));
        }

        [Fact]
        public void RefineFormulaColumnDoublesAndRefusesAnInvalidFormula()
        {
            string csv = Path.Combine(dir, "doors.csv");
            string[] shown = null;
            dialogs = form =>
            {
                Find<TextBox>(form, "nameTextBox").Text = "Double";
                // "[WIDTH]*" lacks an operand and must be refused with a message; the dialog stays
                // open for the valid "[WIDTH]*2".
                Find<TextBox>(form, "formulaTextBox").Text = "[WIDTH]*";
                Find<Button>(form, "okButton").PerformClick();
                Find<TextBox>(form, "formulaTextBox").Text = "[WIDTH]*2";
                Find<Button>(form, "okButton").PerformClick();
            };
            RunWizard(Path.Combine(dir, "doors.dxe"), csv, wizard =>
            {
                Menu(wizard, "WIDTH", "insertFormulaMenuItem");
                shown = GridRows(wizard);
            });

            Assert.Contains("The formula is not valid.", messages);
            Assert.Equal(new[] { "2,Door,D1,90,180", "1,Door,D2,80,160", "1,Door,D3,100,200" }, shown);
            Assert.Equal("Count,Name,NUMBER,WIDTH,Double", File.ReadAllLines(csv)[0]);
            Assert.Equal("1,Door,D3,100,200", File.ReadAllLines(csv)[3]);
        }

        [Fact]
        public void RefineCombinesIdenticalRowsWithTheirCountAndTotalsAColumn()
        {
            string csv = Path.Combine(dir, "doors.csv");
            string[] separate = null, combined = null;
            RunWizard(Path.Combine(dir, "doors.dxe"), csv, wizard =>
            {
                Find<CheckBox>(wizard, "groupCheckBox").Checked = false;
                separate = GridRows(wizard);
                Find<CheckBox>(wizard, "groupCheckBox").Checked = true;
                combined = GridRows(wizard);
                Menu(wizard, "WIDTH", "sumToolStripMenuItem");
            });

            // Without grouping, each block is its own row with Count 1; D1 at 90 appears twice,
            // once for each drawing.
            Assert.Equal(new[] { "1,Door,D1,90", "1,Door,D2,80", "1,Door,D1,90", "1,Door,D3,100" }, separate);
            Assert.Equal(new[] { "2,Door,D1,90", "1,Door,D2,80", "1,Door,D3,100" }, combined);
            // The total sums WIDTH over the combined rows, not weighted by Count: 90 + 80 + 100 =
            // 270, where 2 × 90 + 80 + 100 would give 360.
            Assert.Equal(",,,270", File.ReadAllLines(csv).Last());
        }

        [Fact]
        public void AnUntitledDrawingIsSavedFirstAndTheWizardStartsAgain()
        {
            // An untitled drawing: the wizard must ask to save first, the timer answers Yes, and
            // the drawing is to be found at saved afterwards.
            Host.Open(null);
            string saved = Path.Combine(dir, "New.dwg");
            messageAnswer = "Yes";
            bool shown = false;
            Run(form => { shown = form is WizardBase; form.Close(); }, "DATAEXTRACTION", saved);

            Assert.Contains("The drawing must be saved before data extraction. Save it now?", messages);
            Assert.True(File.Exists(saved));
            Assert.True(shown);
        }

        [Fact]
        public void EditingASettingsFileKeepsItsChoicesAndPlacesNoNewTable()
        {
            string dxe = Path.Combine(dir, "doors.dxe"), csv = Path.Combine(dir, "doors.csv");
            // The first run leaves out the current drawing, so the .dxe names only Second.dwg; the
            // CSV is deleted so that the edit run's output can be told apart.
            RunWizard(dxe, csv, current: false);
            File.Delete(csv);
            string[] checkedTypes = null, checkedProperties = null;
            Run(Wizard(wizard =>
            {
                Find<RadioButton>(wizard, "editRadio").Checked = true;
                Find<TextBox>(wizard, "editTextBox").Text = dxe;
                Click(wizard, "nextButton");
                Assert.False(Find<CheckBox>(wizard, "currentCheckBox").Checked);
                Assert.Equal(new[] { Path.Combine(dir, "Second.dwg") }, Find<ListBox>(wizard, "drawingsListBox").Items.Cast<string>());
                Click(wizard, "nextButton");
                checkedTypes = ((DataView)Find<DataGridView>(wizard, "objectsGrid").DataSource).Cast<DataRowView>().Where(r => (bool)r["CheckBox"]).Select(r => (string)r["Object"]).ToArray();
                // Choosing blocks only is stored in the .dxe's DisplayOptions, which the last
                // assertion reads back.
                Find<RadioButton>(wizard, "blocksRadio").PerformClick();
                Click(wizard, "nextButton");
                checkedProperties = ((DataView)Find<DataGridView>(wizard, "propertiesGrid").DataSource).Cast<DataRowView>().Where(r => (bool)r["CheckBox"]).Select(r => (string)r["GlobalName"]).ToArray();
                // Four more Next presses pass the remaining pages, whose choices come from the
                // .dxe unchanged.
                for (int page = 0; page < 4; page++) Click(wizard, "nextButton");
                Click(wizard, "finishButton");
            }), "DATAEXTRACTION");
            if (failure != null) throw failure;

            Assert.Equal(new[] { "Door" }, checkedTypes);
            Assert.Equal(new[] { "NUMBER", "WIDTH" }, checkedProperties);
            Assert.Equal(new[] { "Count,Name,NUMBER,WIDTH", "1,Door,D3,100" }, File.ReadAllLines(csv));
            // Editing keeps the table output, yet no second table is placed in the drawing.
            Assert.Single(Db.Objects.Values.OfType<Table>());
            DisplayOptions shown = DxExtractionSettings.FromFile(dxe).WizardSettings.DisplayOptions;
            // The mask keeps just the two display flags: BlockTypeOnly set and NonBlockTypeOnly
            // clear.
            Assert.Equal(DisplayOptions.BlockTypeOnly, shown & (DisplayOptions.BlockTypeOnly | DisplayOptions.NonBlockTypeOnly));
        }

        [Fact]
        public void CommandLineFormRunsTheSettingsFileAgainAndRefusesAMissingFile()
        {
            string dxe = Path.Combine(dir, "doors.dxe"), csv = Path.Combine(dir, "doors.csv");
            RunWizard(dxe, csv);
            File.Delete(csv);

            // The first run names a .dxe that does not exist and must be refused with a message in
            // Output; the second one reruns doors.dxe over both drawings without the wizard.
            Run("-DATAEXTRACTION", Path.Combine(dir, "none.dxe"), "-DATAEXTRACTION", dxe, "5,5");

            Assert.Contains("File not found: " + Path.Combine(dir, "none.dxe"), Output);
            Assert.Contains("Drawing 2 of 2: Second.dwg", Output);
            Assert.Equal(DoorRows, File.ReadAllLines(csv));
            // The wizard run placed one table and the command-line run a second.
            Assert.Equal(2, Db.Objects.Values.OfType<Table>().Count());
        }

        [Fact]
        public void ContextMenuUpgradesAnOldExtractionTableToALinkedTable()
        {
            // A table from the older extraction, marked only by its extractionTemplate; the
            // context menu command must replace that with a data link.
            Table old = new Table { TableStyle = Db.Tablestyle, NumRows = 2, NumColumns = 2, extractionTemplate = "BLOCK Door|FIELD NUMBER|FIELD WIDTH" };
            using (Transaction tr = Db.TransactionManager.StartTransaction())
            {
                ((BlockTableRecord)tr.GetObject(Db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(old);
                tr.Commit();
            }
            string dxe = Path.Combine(dir, "old.dxe");
            messageAnswer = "Yes";
            Run(form =>
            {
                // The save dialog asks for the .dxe path in its fileName box; setting DialogResult
                // closes it as OK.
                Find<TextBox>(form, "fileName").Text = dxe;
                form.DialogResult = DialogResult.OK;
            }, "CONTEXTMENU", old.Handle.ToString(), "1");

            Assert.True(File.Exists(dxe));
            Assert.Equal(dxe, ((DataLink)old.dataLink.GetObject(OpenMode.ForRead)).ConnectionString);
            // The rows are rebuilt from the template's block and fields with a header row; only D1
            // and D2 appear.
            Assert.Equal(new[] { "Count,Name,NUMBER,WIDTH", "2,Door,D1,90", "1,Door,D2,80" }, TableRows(old, 1));
            Assert.Null(old.extractionTemplate);
        }

        [Fact]
        public void NewDrawingFoundDialogReturnsTheCheckedDrawings()
        {
            NewDrawingFoundDialog dialog = new NewDrawingFoundDialog(new List<string> { Path.Combine(dir, "Blocks.dwg"), Path.Combine(dir, "Second.dwg") });
            // Run gets only the handler: it is meant to receive the dialog that ShowModalDialog
            // opens below, where item 1, Second.dwg, is checked.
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
