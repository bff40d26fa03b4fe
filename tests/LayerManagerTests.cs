/*
 * Drives the LAYER dialog through its grid, menus, buttons and keys, and checks the drawing
 * afterwards. Window messages go through Send, the host's property dialogs are answered by Choose,
 * and message boxes and directly shown forms are answered by a timer in WhenOpen. A static
 * constructor compiles and registers a layer extension before any test runs. Each instance gives
 * itself a fresh profile file and reopens the example drawing, so the tests start from the layers
 * 0, A and B. The results are read from the layer table, from system variables, or from a file
 * written with SAVEAS and read back.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Windows;
using HostStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The layer dialog (LAYER), driven through its controls as a user would.</summary>
    public class LayerManagerTests : HostTest
    {
        /// <summary>
        /// A layer extension, built here and named in a registry of the tests' own before the first
        /// LAYER of the run loads the extensions: it adds a menu item and a toolbar button to each
        /// dialog; its item prints the layer in focus.
        /// </summary>
        static LayerManagerTests()
        {
            // A fresh folder holds both the compiled extension and the registry, so runs do not
            // share either.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(folder, "registry"));
            // The references are the framework assemblies plus the assemblies of MainForm and
            // Host, which the extension source uses.
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll",
                typeof(MainForm).Assembly.Location, typeof(Host).Assembly.Location }, Path.Combine(folder, "LayerExtension.dll"));
            // The source hooks MainForm.LoadForm in Initialize, so every dialog opened afterwards
            // gets the menu item and the toolbar button whose Tag is that item.
            CompilerResults built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, @"
                using System;
                using Autodesk.AutoCAD.LayerManager;
                public class LayerExtension : Autodesk.AutoCAD.Runtime.IExtensionApplication
                {
                    public void Initialize() { MainForm.LoadForm += OnLoadForm; }
                    public void Terminate() { }
                    static void OnLoadForm(object sender, EventArgs e)
                    {
                        MenuItem item = new MenuItem();
                        item.Text = ""Extension command"";
                        item.Click += (s, a) => HostStandIn.Host.WriteLine(""Layer in focus: "" + MainForm.CurrentForm.GetLayerInFocus().Name);
                        MainForm.CurrentForm.ListContextMenu.MenuItems.Add(item);
                        ToolBarButton button = new ToolBarButton();
                        button.Tag = item;
                        MainForm.CurrentForm.ListToolBar.Buttons.Add(button);
                    }
                }");
            // Compiler errors become the assertion message, one per line.
            Assert.False(built.Errors.HasErrors, string.Join("\n", built.Errors.Cast<CompilerError>()));
            // The extension is entered under the product's root key, where the dialog looks it up.
            // The value is the compiled assembly's path.
            string extensions = HostApplicationServices.Current.RegistryProductRootKey + @"\Applications\AcLayer\Extensions";
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(extensions))
                key.SetValue("LayerExtension", built.PathToAssembly);
            // The key is removed when the process exits, so later runs do not load an assembly
            // from a folder that may be gone.
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(extensions, false);
        }

        public LayerManagerTests()
        {
            // A new profile for each test means settings changed in one test do not reach another;
            // the two rounds inside one test still share it.
            UserConfigurationManager.FileName = TempFile("profile.txt");
            OpenExample();
        }

        /// <summary>
        /// Single throws unless exactly one control has the name, which catches duplicates that a
        /// lookup taking the first match would hide.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
        private static DataGridView Grid(Form form) => Find<DataGridView>(form, "gridLayers_");
        private static System.Windows.Forms.MenuItem Item(Menu menu, string text) => menu.MenuItems.Cast<System.Windows.Forms.MenuItem>().First(m => m.Text == text);

        /// <summary>Presses the key in the control that has the keyboard (Mono leaves it with the grid while a cell is edited).</summary>
        private static void Key(Control control, Keys key) => Send(control, 0x100, (int)key);

        /// <summary>Clicks the control with the left button.</summary>
        private static void Click(Control control)
        {
            // Press and then release of the left button at client point (1,1); the lParam holds y
            // in the high 16 bits and x in the low ones.
            Send(control, 0x201, 1, 0x10001);
            Send(control, 0x202, 0, 0x10001);
        }

        /// <summary>Presses the right button on the cell, as for the grid's menu (whose item the test then clicks).</summary>
        private static void RightPress(DataGridView grid, string layer, string column)
        {
            // The point is placed 2 pixels inside the cell's top-left corner, so the press falls
            // within that cell.
            System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, Row(grid, layer), false);
            // The lParam packs y above x, as in Click, and the wParam 2 marks the right button.
            Send(grid, 0x204, 2, (cell.Y + 2) << 16 | (cell.X + 2));
        }

        /// <summary>
        /// Matches the Name cell exactly and returns the first row; First throws if the layer is
        /// not listed.
        /// </summary>
        private static int Row(DataGridView grid, string layer) =>
            Enumerable.Range(0, grid.RowCount).First(i => (string)grid["Name", i].Value == layer);

        /// <summary>Makes the cell current and presses F2: text cells start editing, others open their editor.</summary>
        private static void Edit(DataGridView grid, string layer, string column)
        {
            // The cell must be current before the key, because F2 acts on the current cell.
            grid.CurrentCell = grid[column, Row(grid, layer)];
            Key(grid, Keys.F2);
        }

        /// <summary>Types the text, each key with its character, and presses Enter.</summary>
        private static void Type(Control control, string text)
        {
            // Each character is sent twice: as a key press, whose Keys value is the upper-case
            // code (true for letters and digits), and as a character message that carries the
            // actual character.
            foreach (char c in text)
            {
                Key(control, (Keys)char.ToUpperInvariant(c));
                Send(control, 0x102, c);
            }
            // Enter commits the edit, and this is the point where the dialog checks the name.
            Key(control, Keys.Return);
        }

        /// <summary>Answers the host's property dialogs with the given choice.</summary>
        private static void Choose(Form form, string choice)
        {
            // The cast fails if any other form reaches this method.
            ChoiceForm dialog = (ChoiceForm)form;
            dialog.Choice.Text = choice;
            dialog.AcceptButton.PerformClick();
        }

        /// <summary>Runs the action; each form it opens that matches (shown directly, not through the host) goes to the answer.</summary>
        private static void WhenOpen(Func<Form, bool> match, Action<Form> answer, Action action)
        {
            // Forms already answered are remembered, because a form stays in OpenForms until it
            // closes, and a later tick would answer it again.
            List<Form> answered = new List<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                // A Windows Forms timer ticks on the UI thread, and only while a message loop
                // runs. The modal loop inside the action therefore lets the tick find the forms
                // that loop shows.
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot first, because answering can close forms and change
                    // OpenForms during the loop.
                    foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible && match(f) && !answered.Contains(f)).ToList())
                    {
                        answered.Add(form);
                        answer(form);
                    }
                };
                timer.Start();
                // The timer stops when the using block disposes it after the action returns, so
                // forms opened later are not answered.
                action();
            }
        }

        /// <summary>Collects the texts of the message boxes shown while the action runs, answering each by a click on the given button.</summary>
        private static string Messages(Action action, DialogResult answer = DialogResult.OK)
        {
            string texts = "";
            // Message boxes are recognised by their type name, and their text is read from a
            // private field by reflection. Each text is followed by a newline, which the callers'
            // expected strings contain.
            WhenOpen(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                texts += box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box) + "\n";
                // The button is found by text, so answer's name (OK, No, and so on) must equal the
                // button's caption.
                Click(box.Controls.OfType<Button>().First(b => b.Text == answer.ToString()));
            }, action);
            return texts;
        }

        private static LayerTableRecord Layer(string name)
        {
            LayerTable table = (LayerTable)Db.LayerTableId.GetObject(OpenMode.ForRead);
            // Returns null for a layer that does not exist, which the cancel and delete tests
            // assert.
            return table.Has(name) ? (LayerTableRecord)table[name].GetObject(OpenMode.ForRead) : null;
        }

        /// <summary>
        /// A new layer named Walls made current, A blue (after purple, which the colour dialog refuses), B thawed and A
        /// frozen, then the given button; gives the colour dialog's refusal.
        /// </summary>
        private string EditLayers(string button)
        {
            string refused = null;
            Run(form =>
            {
                // The colour dialog is answered purple first. Its refusal box is caught by
                // Messages, and the dialog is then answered blue, which the caller reads as colour
                // 5.
                if (form is ChoiceForm) { refused = Messages(() => Choose(form, "purple")); Choose(form, "blue"); return; }
                DataGridView grid = Grid(form);
                // The dialog must open on the example's three layers in this order; the edits
                // below find rows by name.
                Assert.Equal(new[] { "0", "A", "B" }, Enumerable.Range(0, grid.RowCount).Select(i => (string)grid["Name", i].Value));
                // New Layer leaves the new row's name in editing, so Type enters Walls and Enter
                // commits it. Set current then acts on that row.
                Item(((MainForm)form).ListContextMenu, "New Layer").PerformClick();
                Type(grid, "Walls");
                Item(((MainForm)form).ListContextMenu, "Set current").PerformClick();
                // F2 on the colour cell opens the colour dialog through the host, which the
                // ChoiceForm branch above answers. F2 on the frozen cells toggles them: A becomes
                // frozen and B thawed.
                Edit(grid, "A", "Color");
                Edit(grid, "A", "IsFrozen");
                Edit(grid, "B", "IsFrozen");
                Find<Button>(form, button).PerformClick();
            }, "LAYER");
            return refused;
        }

        [Fact]
        public void LayerEditsAppliedWithOkAreInTheDrawingAndItsFile()
        {
            // OK keeps every edit, and the one refusal seen is the purple choice.
            Assert.Equal("No such colour: purple\n", EditLayers("btnOK_"));

            Assert.Equal(Layer("Walls").ObjectId, Db.Clayer);
            Assert.Equal("5", Layer("A").Color.ToString());
            Assert.True(Layer("A").IsFrozen);
            Assert.False(Layer("B").IsFrozen);
            // SAVEAS and a fresh read show that the edits reach the file as well as the open
            // drawing.
            string file = TempFile("layers.txt");
            Run("SAVEAS", file);
            Database saved = DrawingFile.Read(file);
            LayerTableRecord[] layers = saved.Objects.Values.OfType<LayerTableRecord>().ToArray();
            Assert.Contains(layers, l => l.Name == "Walls");
            Assert.Contains(layers, l => l.Name == "A" && l.IsFrozen && l.Color.ToString() == "5");
        }

        [Fact]
        public void LayerEditsClosedWithCancelLeaveTheDrawingUnchanged()
        {
            // A snapshot of the database's fields and of each object's fields. Any change that
            // Cancel failed to undo would make the strings differ.
            string before = DrawingFile.Fields(Db) + string.Join("\n", Db.Objects.Values.Select(DrawingFile.Fields));
            EditLayers("btnCancel_");

            Assert.Null(Layer("Walls"));
            Assert.Equal(before, DrawingFile.Fields(Db) + string.Join("\n", Db.Objects.Values.Select(DrawingFile.Fields)));
        }

        [Fact]
        public void LayerSetsCurrentAndEditsTheOtherPropertiesWithApply()
        {
            // A DASHED linetype is added first so that the linetype dialog can offer it.
            using (Transaction tr = Db.TransactionManager.StartTransaction())
            {
                ((LinetypeTable)Db.LinetypeTableId.GetObject(OpenMode.ForWrite)).Add(new LinetypeTableRecord { Name = "DASHED" });
                tr.Commit();
            }
            SystemVariables.Set(Db, "PSTYLEMODE", 0);
            // The queue's order follows the F2 presses below: linetype, then lineweight, then plot
            // style.
            Queue<string> choices = new Queue<string>(new[] { "DASHED", "LineWeight030", "Thick" });
            string question = "";
            Run(form =>
            {
                if (form is ChoiceForm) { Choose(form, choices.Dequeue()); return; }
                DataGridView grid = Grid(form);
                grid.CurrentCell = grid["Name", Row(grid, "A")];
                Item(((MainForm)form).ListContextMenu, "Set current").PerformClick();
                // Turning off the current layer asks a question, and the answer is No. The layer
                // still ends off, as asserted below.
                question = Messages(() => Edit(grid, "A", "IsOn"), DialogResult.No);
                Edit(grid, "A", "IsLocked");
                Edit(grid, "A", "LinetypeName");
                Edit(grid, "A", "LineWeight");
                Edit(grid, "A", "PlotStyleName");
                // The right press on A opens the grid's menu. Change Description then puts an
                // editor on that row, and the editor must lie inside the grid.
                RightPress(grid, "A", "PlotStyleName");
                Item(((MainForm)form).ListContextMenu, "Change Description").PerformClick();
                Assert.True(grid.ClientRectangle.Contains(grid.EditingControl.Bounds));
                Type(grid, "outer walls");
                // Apply commits the edits so far and disables itself, as nothing is left pending.
                Find<Button>(form, "btnApply_").PerformClick();
                Assert.False(Find<Button>(form, "btnApply_").Enabled);
                // The second lock toggle is made after Apply, so Cancel discards only that toggle,
                // and A stays locked.
                Edit(grid, "A", "IsLocked");
                Find<Button>(form, "btnCancel_").PerformClick();
            }, "LAYER");

            LayerTableRecord a = Layer("A");
            Assert.Equal(a.ObjectId, Db.Clayer);
            Assert.Equal("The current layer is turned off. Do you want it on?\n", question);
            Assert.True(a.IsOff && a.IsLocked);
            Assert.Equal("DASHED", ((SymbolTableRecord)a.LinetypeObjectId.GetObject(OpenMode.ForRead)).Name);
            Assert.Equal(LineWeight.LineWeight030, a.LineWeight);
            Assert.Equal("Thick", a.PlotStyleName);
            Assert.Equal("outer walls", a.Description);
        }

        [Fact]
        public void LayerSettingsAreKept()
        {
            // The values are recorded in both rounds. The second round's values show what the
            // first round stored.
            bool[] shown = null;
            for (int round = 0; round < 2; round++)
                Run(form => WhenOpen(f => f is LayerSettingDialog, settings =>
                {
                    string[] boxes = { "evaNewLyAddChkBtn_", "notityNewLyPresChkBtn_", "notifyOnSaveChkBtn_", "notifyOnOpenChkBtn_" };
                    // Four checkboxes plus the radio button give the five values asserted below.
                    // Only the first three boxes are set, so the fourth keeps its earlier state.
                    shown = boxes.Select(b => Find<CheckBox>(settings, b).Checked).Concat(new[] { Find<RadioButton>(settings, "evaAllNewLyRadBtn_").Checked }).ToArray();
                    foreach (string box in boxes.Take(3)) Find<CheckBox>(settings, box).Checked = true;
                    Find<RadioButton>(settings, "evaAllNewLyRadBtn_").Checked = true;
                    ComboBox color = Find<ComboBox>(settings, "vpOverrideBgColorComboCtrl_");
                    color.SelectedIndex = 0;
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // the protected handler is called by reflection to make the choice count.
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(color, new object[] { EventArgs.Empty });
                    Find<Button>(settings, "okBtn_").PerformClick();
                }, () =>
                {
                    // The settings dialog runs modally inside this click and is answered by
                    // WhenOpen's timer. Cancel on the main dialog then shows that the settings are
                    // kept regardless.
                    Find<Button>(form, "settings_").PerformClick();
                    Find<Button>(form, "btnCancel_").PerformClick();
                }), "LAYER");

            Assert.Equal(new[] { true, true, true, false, true }, shown);
            // The settings chosen in the dialog end up as these system variable values and as the
            // stored background colour.
            Assert.Equal((short)2, Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("LAYEREVAL"));
            Assert.Equal((short)16, Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("LAYERNOTIFY"));
            Assert.Equal("1", LayerUtilities.VpOverrideBackgroundColor.ToString());
        }

        [Fact]
        public void LayerExtensionsNamedInTheRegistryReachTheDialog()
        {
            string[] added = null;
            Run(form =>
            {
                MainForm dialog = (MainForm)form;
                // CurrentForm is the form that the extension's handlers use, so it must be this
                // dialog.
                Assert.Same(dialog, MainForm.CurrentForm);
                // The extension's additions come after the dialog's own items, so they are the
                // last menu item and the last toolbar button.
                added = new[] { dialog.ListContextMenu.MenuItems.Cast<System.Windows.Forms.MenuItem>().Last().Text,
                    dialog.ListToolBar.Buttons.Cast<System.Windows.Forms.ToolBarButton>().Last().GetType().Name };
                Item(dialog.ListContextMenu, "Extension command").PerformClick();
                Find<Button>(form, "btnCancel_").PerformClick();
            }, "LAYER");

            Assert.Equal(new[] { "Extension command", "ToolBarButton" }, added);
            // The extension's item wrote the layer in focus, which is 0 when the dialog opens.
            Assert.Contains("Layer in focus: 0", Output);
        }

        /// <summary>
        /// Lists the names in row order, which is the order the grid shows after any filter.
        /// </summary>
        private static string[] Names(DataGridView grid) => Enumerable.Range(0, grid.RowCount).Select(i => (string)grid["Name", i].Value).ToArray();
        private static TreeView Tree(Form form) => Find<TreeView>(form, "tvFilters_");

        [Fact]
        public void LayerPropertyFilterListsTheMatchingLayersAndIsStored()
        {
            string[] preview = null, listed = null;
            Run(form =>
            {
                // The filter-properties dialog is told apart from the main dialog by its title.
                // Both reach this handler through the host.
                if (form.Text == "Layer Filter Properties")
                {
                    Find<TextBox>(form, "name_").Text = "Red layers";
                    DataGridView definition = Find<DataGridView>(form, "definition_");
                    definition.CurrentCell = definition["Color", 0];
                    // Typing red in the Color cell of the definition's first row makes the preview
                    // list the matching layers, read before OK.
                    Type(definition, "red");
                    preview = Names(Find<DataGridView>(form, "preview_"));
                    form.AcceptButton.PerformClick();
                    return;
                }
                // The properties dialog runs inside this menu click, answered by the branch above.
                // The new filter is then selected, and the grid lists only its layers.
                Item(((MainForm)form).TreeContextMenu, "New Properties Filter...").PerformClick();
                Assert.Equal("Red layers", Tree(form).SelectedNode.Text);
                listed = Names(Grid(form));
                Find<Button>(form, "btnOK_").PerformClick();
            }, "LAYER");

            Assert.Equal(new[] { "A" }, preview);
            Assert.Equal(new[] { "A" }, listed);
            string file = TempFile("filters.txt");
            Run("SAVEAS", file);
            // The new filter is the last nested filter under the root, and its colour is stored in
            // the expression as a number.
            LayerFilter stored = DrawingFile.Read(file).LayerFilters.Root.NestedFilters.Cast<LayerFilter>().Last();
            Assert.Equal("Red layers", stored.Name);
            Assert.Equal("(COLOR==\"1\")", stored.FilterExpression);
        }

        [Fact]
        public void LayerGroupFilterTakesTheLayersOfTheSelectedObjectsAndPlusLayerOpensOnIt()
        {
            // A single handler serves two dialogs; the first dialog leaves listed set, which
            // switches the handler to the else branch.
            string[] listed = null, reopened = null, tree = null;
            Run(form =>
            {
                MainForm dialog = (MainForm)form;
                if (listed == null)
                {
                    Item(dialog.TreeContextMenu, "New Group Filter").PerformClick();
                    // EndEdit(true) cancels the label edit, so the filter keeps its default name,
                    // Group Filter1.
                    Tree(form).SelectedNode.EndEdit(true);
                    // Each Select Layers item prompts for objects. Replace takes the first handle
                    // from the input and Add the next, and the filter gets their layers.
                    Item(Item(dialog.TreeContextMenu, "Select Layers"), "Replace").PerformClick();
                    Item(Item(dialog.TreeContextMenu, "Select Layers"), "Add").PerformClick();
                    listed = Names(Grid(form));
                }
                else
                {
                    // +LAYER with the filter's name in lower case opens on that filter, so the
                    // name match ignores case.
                    reopened = new[] { Tree(form).SelectedNode.Text }.Concat(Names(Grid(form))).ToArray();
                    Item(dialog.TreeContextMenu, "Delete").PerformClick();
                    // After Delete, the root keeps only its fixed filter.
                    tree = Tree(form).Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                }
                Find<Button>(form, "btnOK_").PerformClick();
            }, "LAYER", "10", "13", "+LAYER", "group filter1", "+LAYER", "nosuch");

            Assert.Equal(new[] { "A", "B" }, listed);
            Assert.Equal(new[] { "Group Filter1", "A", "B" }, reopened);
            Assert.Equal(new[] { "All Used Layers" }, tree);
            Assert.Contains("Enter a layer filter name [All/All Used Layers/Unreconciled New Layers/Viewport Overrides/Group Filter1] <All>", Output);
            Assert.Contains("No layer filter of that name.", Output);
        }

        [Fact]
        public void LayerQuickFilterAndInvert()
        {
            string[] quick = null, inverted = null;
            Run(form =>
            {
                // A comma separates the quick filter's patterns; Invert then lists only the layers
                // that do not match.
                Find<TextBox>(form, "editQuickFilter_").Text = "A,B";
                quick = Names(Grid(form));
                Find<CheckBox>(form, "checkBoxInvert_").Checked = true;
                inverted = Names(Grid(form));
                Find<Button>(form, "btnCancel_").PerformClick();
            }, "LAYER");

            Assert.Equal(new[] { "A", "B" }, quick);
            Assert.Equal(new[] { "0" }, inverted);
        }

        [Fact]
        public void LayerChecksNamesAndDeletesOnlyUnusedLayers()
        {
            string names = "", deletes = "";
            Run(form =>
            {
                DataGridView grid = Grid(form);
                names = Messages(() =>
                {
                    // b clashes with B regardless of case, the blank name is refused as empty, and
                    // A<B is refused for its characters. Escape cancels each edit, so A keeps its
                    // name.
                    foreach (string bad in new[] { "b", "  ", "A<B" })
                    {
                        Edit(grid, "A", "Name");
                        Type(grid, bad);
                        // Refused again by a click in the search box, the editor stays open with the keyboard.
                        if (bad == "b") { Click(Find<TextBox>(form, "editQuickFilter_")); Assert.True(grid.Focused); }
                        Key(grid, Keys.Escape);
                    }
                });
                // Each delete goes through the right-click menu on the row. Layer 0 and A are
                // kept, which the asserts below check.
                deletes = Messages(() =>
                {
                    // Temp is made once usage is shown; deleted, restored, deleted.
                    foreach (string layer in new[] { "0", "A", "Temp", "Temp", "Temp" })
                    {
                        // A Temp row is added whenever the grid is back to its three rows, so each
                        // Temp pass has a layer to delete.
                        if (layer == "Temp" && grid.RowCount == 3) { Item(((MainForm)form).ListContextMenu, "New Layer").PerformClick(); Type(grid, "Temp"); }
                        RightPress(grid, layer, "LinetypeName");
                        Item(((MainForm)form).ListContextMenu, "Delete Layer").PerformClick();
                    }
                });
                // Escape on the open menu closes only the menu.
                using (Timer timer = new Timer { Interval = 100 })
                {
                    // The menu blocks while it is open, so this one-shot timer sends Escape from
                    // inside the menu's loop. The right-button release that follows opens the
                    // menu.
                    timer.Tick += (s, e) => { timer.Stop(); Key(grid, Keys.Escape); };
                    timer.Start();
                    RightPress(grid, "A", "LinetypeName");
                    Send(grid, 0x205, 0, 0x10001);
                }
                // None means Escape closed only the menu and left the dialog open.
                Assert.Equal(DialogResult.None, form.DialogResult);
                Find<Button>(form, "btnOK_").PerformClick();
            }, "LAYER");

            Assert.Equal("A layer of this name already exists.\nA layer of this name already exists.\nA layer name must hold at least one character.\n" +
                "A layer name cannot hold these characters: < > / \\ \" : ; ? * | , = `\n", names);
            Assert.DoesNotContain("error", Output);
            // Splitting on the message gives one piece more than it has occurrences, so the
            // subtraction counts the refusals.
            Assert.Equal(2, deletes.Split(new[] { "The selected layer was not deleted." }, StringSplitOptions.None).Length - 1);
            Assert.NotNull(Layer("0"));
            Assert.NotNull(Layer("A"));
            Assert.Null(Layer("Temp"));
        }
    }
}
