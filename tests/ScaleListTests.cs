/*
 * Drives the SCALELISTEDIT dialog and the object scale picker through their controls. It checks
 * the drawing's scale lists, where names, paper units and drawing units are parallel lists, and
 * the messages shown. A WinForms timer answers each message box as it opens and records its text,
 * so a box raised inside a dialog does not block the test. Run is handed one Action<Form> per
 * dialog, and Dialogs chains several handlers so that the main dialog and the add or edit dialogs
 * it opens are answered in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using Application = System.Windows.Forms.Application;
using Autodesk.AutoCAD.ScaleList;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class ScaleListTests : HostTest, IDisposable
    {
        /// <summary>
        /// The default list in its shown order; the first test confirms that a fresh drawing shows
        /// exactly this.
        /// </summary>
        private static readonly string[] Defaults = { "1:1", "1:2", "1:4", "1:5", "1:8", "1:10", "1:16", "1:20", "1:30", "1:40", "1:50", "1:100", "2:1", "4:1", "8:1", "10:1", "100:1" };

        // Message boxes are answered as they open: the text is kept, the reply is Yes (or the one given).
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// A test changes this between clicks to answer the next message box differently.
        /// </summary>
        private DialogResult reply = DialogResult.Yes;
        /// <summary>
        /// A WinForms timer ticks on the UI thread, so it still fires while a modal dialog's
        /// message loop runs.
        /// </summary>
        private readonly Timer watch = new Timer { Interval = 50 };

        public ScaleListTests()
        {
            watch.Tick += (s, e) =>
            {
                // Boxes are matched by type name and read through the private msgbox_text field.
                // ToList copies the open forms first, because setting DialogResult closes a modal
                // box and would change OpenForms during the loop.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    box.DialogResult = reply;
                }
            };
            watch.Start();
            OpenExample();
            // Each test starts with the reset confirmation shown, since the reset test turns it
            // off.
            ScaleListHelpers.setHideScaleListResetConfirmWarning(false);
        }

        /// <summary>
        /// Disposes the timer, then calls the Dispose the class inherits.
        /// </summary>
        void IDisposable.Dispose()
        {
            watch.Dispose();
            Dispose();
        }

        /// <summary>Each dialog shown gets the next handler, in order.</summary>
        private static Action<Form> Dialogs(params Action<Form>[] handlers)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(handlers);
            // A dialog beyond the number of handlers makes Dequeue throw, so an unexpected dialog
            // fails the test.
            return form => queue.Dequeue()(form);
        }

        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
        private static void Click(Form form, string button) => Find<Button>(form, button).PerformClick();
        private static ListBox List(Form form) => Find<ListBox>(form, "ScaleListBox");
        private static string[] Items(Form form) => List(form).Items.Cast<string>().ToArray();

        private static void Select(Form form, params string[] names)
        {
            ListBox list = List(form);
            list.ClearSelected();
            // IndexOf gives -1 for a name that is not listed, and SetSelected then throws.
            foreach (string name in names) list.SetSelected(list.Items.IndexOf(name), true);
        }

        private static Action<Form> Scale(string name, string paper, string drawing) => form =>
        {
            // Uses the name combo box when the dialog has one, otherwise the name text box.
            Control nameBox = form.Controls.Find("ScaleNameComboBox", true).FirstOrDefault() ?? Find<TextBox>(form, "ScaleNameTextBox");
            nameBox.Text = name;
            Find<TextBox>(form, "PaperUnitsTextBox").Text = paper;
            Find<TextBox>(form, "DrawingUnitsTextBox").Text = drawing;
            Click(form, "okButton");
        };

        [Fact]
        public void ScaleListEditChangesTheListAndOkSavesItInTheDrawing()
        {
            string[] shown = null;
            // The main dialog's Add and Edit clicks open dialogs answered by the two Scale
            // handlers, in that order.
            Run(Dialogs(form =>
            {
                shown = Items(form);
                Select(form, "1:2");
                Click(form, "Add");
                Select(form, "1:4");
                Click(form, "EditButton");
                Select(form, "1:5");
                Click(form, "Delete");
                Select(form, "1:1");
                Click(form, "Down");
                Select(form, "100:1");
                Click(form, "Up");
                Click(form, "OK");
            }, Scale("1:3", "1", "3"), Scale("1:4 detail", "1", "4.5")), "SCALELISTEDIT");

            Assert.Equal(Defaults, shown);
            // Add inserts 1:3 after the selected 1:2, Edit turns 1:4 into 1:4 detail, 1:5 is
            // deleted, 1:1 moves below 1:2, and 100:1 moves above 10:1.
            string[] expected = { "1:2", "1:1", "1:3", "1:4 detail", "1:8", "1:10", "1:16", "1:20", "1:30", "1:40", "1:50", "1:100", "2:1", "4:1", "8:1", "100:1", "10:1" };
            Assert.Equal(expected, Db.scaleNames);
            // Index 3 is 1:4 detail; its units come from the edit dialog's 1 and 4.5.
            Assert.Equal(new[] { 1, 4.5 }, new[] { Db.scalePaperUnits[3], Db.scaleDrawingUnits[3] });

            // Closing without OK only reads the list back; SAVEAS then shows the list is written
            // to the file.
            Run(Dialogs(form => { shown = Items(form); form.Close(); }), "SCALELISTEDIT");
            Assert.Equal(expected, shown);
            string file = TempFile("scales.txt");
            Run("SAVEAS", file);
            Assert.Equal(expected, DrawingFile.Read(file).scaleNames);
        }

        [Fact]
        public void ObjectScaleListAddFormReturnsThePickedScales()
        {
            ObjectScaleListAddForm picker = new ObjectScaleListAddForm(new List<string> { "1:2", "1:5", "1:10" });
            // Answers the dialog that the caller opens next.
            Run(form =>
            {
                ListBox list = Find<ListBox>(form, "AddObjectScalesListBox");
                list.SetSelected(2, true);
                list.SetSelected(0, true);
                Click(form, "OK");
            });
            Assert.Equal(DialogResult.OK, AcApplication.ShowModalDialog(AcApplication.MainWindow, picker));
            // Selection order does not matter: selectedScales comes back in list order.
            Assert.Equal(new[] { "1:2", "1:10" }, picker.selectedScales);
        }

        /// <summary>The default scales and an xref's scale 1:2_XREF in the drawing; the current annotation scale 1:50 is in use.</summary>
        private void DefaultsWithXrefScaleAndCurrentScale()
        {
            // OK on an untouched dialog stores the default list in the drawing before the xref
            // scale is appended.
            Run(Dialogs(form => Click(form, "OK")), "SCALELISTEDIT");
            Db.scaleNames.Add("1:2_XREF");
            Db.scalePaperUnits.Add(1);
            Db.scaleDrawingUnits.Add(2);
            Db.xrefScaleNames.Add("1:2_XREF");
            // Making 1:50 the current annotation scale puts it in use.
            AcApplication.SetSystemVariable("CANNOSCALE", "1:50");
        }

        private static void Key(Form form, Keys key)
        {
            List(form).Focus();
            // 0x100 is the Windows key-down message, handed straight to the form's message filter
            // as a key press would be.
            Message m = Message.Create(form.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            ((IMessageFilter)form).PreFilterMessage(ref m);
        }

        [Fact]
        public void DeleteRemovesOnlyScalesNotInUse()
        {
            DefaultsWithXrefScaleAndCurrentScale();
            var enabled = new List<string>();
            Run(Dialogs(form =>
            {
                foreach (string[] selection in new[] { new[] { "1:2" }, new[] { "1:50" }, new[] { "1:1" }, new[] { "1:2_XREF" }, new[] { "1:2", "1:50" } })
                {
                    Select(form, selection);
                    enabled.Add(Find<Button>(form, "Delete").Enabled + " " + Find<Button>(form, "EditButton").Enabled);
                }
                // Deleting 1:2 and 1:50 together asks once, and the Yes reply removes only 1:2;
                // the Delete key press that follows adds no message.
                Click(form, "Delete");
                Key(form, Keys.Delete);
                Click(form, "OK");
            }), "SCALELISTEDIT");

            // Only 1:2 can be deleted; Edit turns off for the xref scale and for a two-scale
            // selection.
            Assert.Equal(new[] { "True True", "False True", "False True", "False False", "False False" }, enabled);
            Assert.Equal(new[] { "Some of the selected scales are in use and will not be deleted. Delete the others?" }, messages);
            // The defaults without 1:2, with 1:2_XREF still last.
            Assert.Equal(Defaults.Where(n => n != "1:2").Concat(new[] { "1:2_XREF" }), Db.scaleNames);
        }

        [Fact]
        public void AddSaysWhyItRefusesANameOrUnitsAndReplacesAScaleOnYes()
        {
            DefaultsWithXrefScaleAndCurrentScale();
            // The second handler works on one open add dialog: each refused try leaves it open, so
            // the next Scale call fills it again.
            Run(Dialogs(form => { Click(form, "Add"); Click(form, "OK"); }, form =>
            {
                Scale("", "1", "3")(form);
                Scale("1:50", "1", "3")(form);
                Scale("1:2_xref", "1", "3")(form);
                // No declines the replace, keeping the dialog open.
                reply = DialogResult.No;
                Scale("1:2", "1", "2.5")(form);
                reply = DialogResult.Yes;
                // The replace is agreed, but none fails the units check, so the final try asks
                // about replacing again.
                Scale("1:2", "1", "none")(form);
                Scale("1:2", "1", "2.5")(form);
            }), "SCALELISTEDIT");

            string replace = "A scale named \"1:2\" already exists. Do you want to replace it?";
            Assert.Equal(new[] { "Enter a name for the scale.", "The scale \"1:50\" is in use and cannot be redefined.",
                "The scale \"1:2_xref\" comes from an external reference and cannot be redefined.", replace, replace,
                "Paper units and drawing units must be numbers greater than zero.", replace }, messages);
            // Only the final replace took effect, so the count is still the 17 defaults plus
            // 1:2_XREF.
            Assert.Equal(Defaults.Length + 1, Db.scaleNames.Count);
            Assert.Equal(2.5, Db.scaleDrawingUnits[Db.scaleNames.IndexOf("1:2")]);
        }

        [Fact]
        public void EditRenamesAScaleInUseButKeepsItsUnits()
        {
            DefaultsWithXrefScaleAndCurrentScale();
            bool unitsLocked = false;
            Run(Dialogs(form =>
            {
                Select(form, "1:50");
                Click(form, "EditButton");
                Click(form, "OK");
            }, form =>
            {
                // For a scale in use, the edit dialog locks the units; the name can still change.
                unitsLocked = Find<TextBox>(form, "PaperUnitsTextBox").ReadOnly;
                Scale("1:2", "1", "50")(form);
                Scale("Detail", "1", "50")(form);
            }), "SCALELISTEDIT");

            Assert.True(unitsLocked);
            Assert.Equal(new[] { "A scale named \"1:2\" already exists." }, messages);
            // Index 10 is where 1:50 stood in the defaults. The rename keeps that place, and
            // CANNOSCALE follows the new name.
            Assert.Equal("Detail", Db.scaleNames[10]);
            Assert.Equal("Detail", AcApplication.GetSystemVariable("CANNOSCALE"));
        }

        [Fact]
        public void ResetAsksThenRestoresTheDefaultsKeepingScalesInUse()
        {
            DefaultsWithXrefScaleAndCurrentScale();
            Run(Dialogs(form =>
            {
                Click(form, "Add");
                Select(form, "1:5");
                Click(form, "Delete");
                Click(form, "OK");
            }, Scale("1:7", "1", "7")), "SCALELISTEDIT");
            // Making 1:7 current puts the newly added scale in use.
            AcApplication.SetSystemVariable("CANNOSCALE", "1:7");
            string[] before = Db.scaleNames.ToArray();

            Run(Dialogs(form =>
            {
                // The first Reset is answered No and changes nothing. The second is answered Yes
                // with the hide box ticked, and the third resets without a question, since only
                // two confirmation handlers follow.
                Click(form, "ResetButton");
                Assert.Equal(before, Items(form));
                Click(form, "ResetButton");
                Click(form, "ResetButton");
                Click(form, "Cancel");
            }, form => Click(form, "noButton"), form =>
            {
                Find<CheckBox>(form, "hideCheckBox").Checked = true;
                Click(form, "yesButton");
            }), "SCALELISTEDIT");

            // All defaults come back, including the deleted 1:5, with 1:7 and the xref scale kept
            // at the end.
            Assert.Equal(Defaults.Concat(new[] { "1:7", "1:2_XREF" }), Db.scaleNames);
            Assert.True(ScaleListHelpers.getHideScaleListResetConfirmWarning());
        }

        [Fact]
        public void CancelPutsBackTheListAsOpened()
        {
            // Stores the defaults first, so the list as opened is the default list.
            Run(Dialogs(form => Click(form, "OK")), "SCALELISTEDIT");
            Run(Dialogs(form =>
            {
                Click(form, "Add");
                Select(form, "1:2");
                Click(form, "Delete");
                Select(form, "1:4");
                Click(form, "Up");
                Click(form, "Cancel");
            }, Scale("1:3", "1", "3")), "SCALELISTEDIT");

            // Cancel undoes the add, the delete and the move.
            Assert.Equal(Defaults, Db.scaleNames);
        }

        [Fact]
        public void AddOffersTheDefaultScalesThatWereDeleted()
        {
            string[] offered = null;
            Run(Dialogs(form =>
            {
                // Deleting two defaults makes them the names that the add dialog's combo box
                // offers. Index 1 then picks 1:20, and its default units, 1 and 20, are filled in.
                Select(form, "1:4", "1:20");
                Click(form, "Delete");
                Click(form, "Add");
                Click(form, "OK");
            }, form =>
            {
                ComboBox names = Find<ComboBox>(form, "ScaleNameComboBox");
                offered = names.Items.Cast<string>().ToArray();
                names.SelectedIndex = 1;
                Click(form, "okButton");
            }), "SCALELISTEDIT");

            Assert.Equal(new[] { "1:4", "1:20" }, offered);
            int at = Db.scaleNames.IndexOf("1:20");
            Assert.Equal(new[] { 1.0, 20 }, new[] { Db.scalePaperUnits[at], Db.scaleDrawingUnits[at] });
        }

        [Fact]
        public void RenameInPlaceRefusesANameInUseByAnotherScale()
        {
            Run(Dialogs(form =>
            {
                // F2 opens an in-place text box over the list, and moving focus to OK commits it.
                // The name 1:4 is refused because another scale has it; Half then renames 1:2 at
                // index 1.
                foreach (string name in new[] { "1:4", "Half" })
                {
                    Select(form, "1:2");
                    Key(form, Keys.F2);
                    TextBox edit = List(form).Controls.OfType<TextBox>().Single();
                    edit.Text = name;
                    Find<Button>(form, "OK").Focus();
                }
                Click(form, "OK");
            }), "SCALELISTEDIT");

            Assert.Equal(new[] { "A scale named \"1:4\" already exists." }, messages);
            Assert.Equal("Half", Db.scaleNames[1]);
        }
    }
}
