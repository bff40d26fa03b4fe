using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Windows;
using HostStandIn;
using Xunit;

namespace Tests
{
    /// <summary>The layer dialog (LAYER), driven through its controls as a user would.</summary>
    public class LayerManagerTests : HostTest
    {
        public LayerManagerTests()
        {
            UserConfigurationManager.FileName = TempFile("profile.txt");
            OpenExample();
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
        private static DataGridView Grid(Form form) => Find<DataGridView>(form, "gridLayers_");
        private static System.Windows.Forms.MenuItem Item(Menu menu, string text) => menu.MenuItems.Cast<System.Windows.Forms.MenuItem>().First(m => m.Text == text);

        /// <summary>Sends a key to the control as the keyboard would.</summary>
        private static void Key(Control control, Keys key)
        {
            MethodInfo process = control.GetType().GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
            process.Invoke(control, new object[] { new Message(), key });
        }

        private static int Row(DataGridView grid, string layer) =>
            Enumerable.Range(0, grid.RowCount).First(i => (string)grid["Name", i].Value == layer);

        /// <summary>Makes the cell current and presses F2: text cells start editing, others open their editor.</summary>
        private static void Edit(DataGridView grid, string layer, string column)
        {
            grid.CurrentCell = grid[column, Row(grid, layer)];
            Key(grid, Keys.F2);
        }

        /// <summary>Types the name into the open name editor and presses Enter.</summary>
        private static void Type(DataGridView grid, string text)
        {
            TextBox box = (TextBox)grid.EditingControl;
            box.Text = text;
            box.Modified = true;
            Key(box, Keys.Return);
        }

        /// <summary>Answers the host's property dialogs with the given choice.</summary>
        private static void Choose(Form form, string choice)
        {
            ChoiceForm dialog = (ChoiceForm)form;
            dialog.Choice.Text = choice;
            dialog.AcceptButton.PerformClick();
        }

        /// <summary>Collects the texts of the message boxes shown while the action runs, answering each with the given button.</summary>
        private static string Messages(Action action, DialogResult answer = DialogResult.OK)
        {
            string texts = "";
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts += box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box) + "\n";
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        private static LayerTableRecord Layer(string name)
        {
            LayerTable table = (LayerTable)Db.LayerTableId.GetObject(OpenMode.ForRead);
            return table.Has(name) ? (LayerTableRecord)table[name].GetObject(OpenMode.ForRead) : null;
        }

        /// <summary>A new layer named Walls, A blue, B thawed and A frozen, then the given button.</summary>
        private void EditLayers(string button)
        {
            Run(form =>
            {
                if (form is ChoiceForm) { Choose(form, "blue"); return; }
                DataGridView grid = Grid(form);
                Assert.Equal(new[] { "0", "A", "B" }, Enumerable.Range(0, grid.RowCount).Select(i => (string)grid["Name", i].Value));
                Item(((MainForm)form).ListContextMenu, "New Layer").PerformClick();
                Type(grid, "Walls");
                Edit(grid, "A", "Color");
                Edit(grid, "A", "IsFrozen");
                Edit(grid, "B", "IsFrozen");
                Find<Button>(form, button).PerformClick();
            }, "LAYER");
        }

        [Fact]
        public void LayerEditsAppliedWithOkAreInTheDrawingAndItsFile()
        {
            EditLayers("btnOK_");

            Assert.NotNull(Layer("Walls"));
            Assert.Equal("5", Layer("A").Color.ToString());
            Assert.True(Layer("A").IsFrozen);
            Assert.False(Layer("B").IsFrozen);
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
            string before = string.Join("\n", Db.Objects.Values.Select(DrawingFile.Fields));
            EditLayers("btnCancel_");

            Assert.Null(Layer("Walls"));
            Assert.Equal(before, string.Join("\n", Db.Objects.Values.Select(DrawingFile.Fields)));
        }

        [Fact]
        public void LayerRefusesBadNamesAndProtectedDeletes()
        {
            string names = "", deletes = "";
            Run(form =>
            {
                DataGridView grid = Grid(form);
                names = Messages(() =>
                {
                    foreach (string bad in new[] { "  ", "b", "A<B" })
                    {
                        Edit(grid, "A", "Name");
                        Type(grid, bad);
                        Key(grid.EditingControl, Keys.Escape);
                    }
                });
                deletes = Messages(() =>
                {
                    foreach (string layer in new[] { "0", "A" })
                    {
                        grid.ClearSelection();
                        grid.CurrentCell = grid["Name", Row(grid, layer)];
                        grid.CurrentRow.Selected = true;
                        Key(grid, Keys.Delete);
                    }
                });
                Find<Button>(form, "btnOK_").PerformClick();
            }, "LAYER");

            Assert.Equal("A layer name must hold at least one character.\nA layer of this name already exists.\n" +
                "A layer name cannot hold these characters: < > / \\ \" : ; ? * | , = `\n", names);
            Assert.Equal(2, deletes.Split(new[] { "The selected layer was not deleted." }, StringSplitOptions.None).Length - 1);
            Assert.NotNull(Layer("0"));
            Assert.NotNull(Layer("A"));
        }
    }
}
