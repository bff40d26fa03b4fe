/*
 * Drives INTERFERE on a drawing of three box solids and a line, answering its results and settings
 * dialogs through their named controls. A test passes a handler to Run, and Run hands it each
 * dialog the command shows. The tests check the overlap solid the command adds, its colour, and
 * when it is erased on Close. They also cover the pair counts, the highlighting and zoom while
 * stepping, and the messages for no solids or no overlap. The state of the drawing is read back
 * through Db.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Internal;
using HostStandIn;
using Xunit;

namespace Tests
{
    public class InterfereTests : HostTest
    {
        /// <summary>Three box solids: 20 and 21 overlap in (5,5,5)-(10,10,10), 22 stands apart; 23 is a line.</summary>
        private static void OpenDrawing() => Host.Open(Path.Combine(Folder, "Drawings", "Interfere.txt"));

        /// <summary>
        /// Searches nested controls too and takes the first match, so a missing name throws here.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Erased solids stay in Objects, so they are filtered out; the count then shows whether
        /// Close erased the added overlap.
        /// </summary>
        private static List<Solid3d> Solids => Db.Objects.Values.OfType<Solid3d>().Where(s => !s.IsErased).ToList();

        /// <summary>
        /// The command's new solid is the one whose handle is at or above 0x30, above the drawing's
        /// own solids. Single throws unless exactly one such solid exists.
        /// </summary>
        private static Solid3d Added => Solids.Single(s => s.handle >= 0x30);

        /// <summary>Answers the results dialog: zoom as given, the actions, then Close with the erase box as given.</summary>
        private static Action<Form> Results(bool erase, bool zoom, Action<Form> actions = null) => form =>
        {
            // The checkboxes are set before Close is clicked, because Close reads the erase box
            // when it runs.
            Find<CheckBox>(form, "zoomCheckBox").Checked = zoom;
            actions?.Invoke(form);
            Find<CheckBox>(form, "chkEraseOnClose").Checked = erase;
            Find<Button>(form, "btClose").PerformClick();
        };

        [Fact]
        public void InterfereAddsTheOverlapAndErasesItOnCloseWhenChecked()
        {
            OpenDrawing();
            string count = null;
            // The empty line ends the object selection. The handler copies the count label while
            // the dialog is still open.
            Run(Results(false, true, form => count = Find<Label>(form, "labelResultsCount").Text), "INTERFERE", "all", "");

            Assert.Equal("1", count);
            Assert.Contains("Interfering pairs: 1", Output);
            Assert.Equal(4, Solids.Count);
            Assert.Equal("((5,5,5),(10,10,10))", Added.GeometricExtents.ToString());
            Assert.Equal(Db.Interferecolor, Added.Color);

            // The second run's overlap is erased on Close, while the first one stays, so four
            // solids remain.
            Run(Results(true, true), "INTERFERE", "20 21", "");
            Assert.Equal(4, Solids.Count);
        }

        [Fact]
        public void OrbitHidesTheDialogForTheInteractionAndShowsItAgain()
        {
            OpenDrawing();
            int shown = 0;
            Run(form =>
            {
                // The first dialog presses Orbit. The dialog is shown again after the orbit, which
                // calls the handler a second time, and that call closes it.
                if (shown++ == 0) form.Controls.Find("buttonOrbit", true).Cast<Button>().Single().PerformClick();
                else Results(false, false)(form);
            }, "INTERFERE", "all", "");

            Assert.Equal(2, shown);
            Assert.Contains("Orbit", Output);
            Assert.Equal(4, Solids.Count);
        }

        [Fact]
        public void SettingsKeywordSetsTheColourAndStylesALaterRunUses()
        {
            OpenDrawing();
            var styles = new List<string>();
            Run(form =>
            {
                ComboBox objects = Find<ComboBox>(form, "comboBoxObjectsVisualStyle");
                styles.AddRange(objects.Items.Cast<string>());
                styles.Add(objects.Text);
                objects.SelectedItem = "Conceptual";
                // Picker index 2 is read back at the end as colour index 3 on the next run's
                // overlap.
                Find<TrueColorPicker>(form, "interfereColorPicker").SelectedIndex = 2;
                Find<Button>(form, "buttonOK").PerformClick();
            }, "INTERFERE", "S", "*cancel*");

            // The combo's items are listed first, and then its text before the change, so the last
            // entry is the style that was in effect before this run.
            Assert.Equal(new[] { "Wireframe", "Hidden", "Realistic", "Conceptual", "Realistic" }, styles);
            Assert.Equal(Utils.visualStyleId("Conceptual"), Db.Interfereobjvs);
            Run(Results(false, true), "INTERFERE", "all", "");
            Assert.Equal(3, Added.Color.ColorIndex);
        }

        [Fact]
        public void EachPairIsCheckedOnceAndNoSolidWithItself()
        {
            OpenDrawing();
            var counts = new List<string>();
            Action<Form> count = Results(true, false, form => counts.Add(Find<Label>(form, "labelResultsCount").Text + "/" + Find<Label>(form, "labelSecondCount").Text));
            // Three runs in one input list. Each run's Close erases its overlap, so three solids
            // remain. The third run gives one solid for both sets, and as a solid is not checked
            // against itself, it shows no dialog.
            Run(count, "INTERFERE", "20 21", "20 21", "INTERFERE", "20", "21 22", "INTERFERE", "21", "21");

            Assert.Equal(new[] { "1/2", "1/1" }, counts);
            Assert.Contains("Objects do not interfere.", Output);
            Assert.Equal(3, Solids.Count);
        }

        [Fact]
        public void NoOverlapOrNoSolidSaysSoAndAddsNothing()
        {
            OpenDrawing();
            // The first run selects only the line. The second adds the two solids that do not
            // touch.
            Run("INTERFERE", "23", "INTERFERE", "20 22 23", "");
            Assert.Contains("No solids selected.", Output);
            Assert.Contains("2 objects compared with each other.", Output);
            Assert.Contains("Objects do not interfere.", Output);
            Assert.Equal(3, Solids.Count);
        }

        [Fact]
        public void SteppingHighlightsAndZoomsToThePairAndClosingUnhighlights()
        {
            OpenDrawing();
            var seen = new List<string>();
            string view = null;
            Run(Results(false, true, form =>
            {
                Label index = Find<Label>(form, "labelCurrentIndex");
                foreach (string button in new[] { "btNext", "btNext", "btNext", "btBack", "btBack" })
                {
                    Find<Button>(form, button).PerformClick();
                    // An invisible index label means the dialog is showing all pairs. The handles
                    // of the highlighted solids are recorded after each click.
                    seen.Add((index.Visible ? index.Text : "all") + " " + string.Join(",", Solids.Where(s => s.highlighted).Select(s => s.Handle.ToString())));
                }
                ViewTableRecord current = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor.currentView;
                view = current.CenterPoint.X + " " + current.CenterPoint.Y + " " + current.Width;
            }), "INTERFERE", "all", "");

            // With one pair, Next and Back both alternate between that pair and the all-pairs
            // view.
            Assert.Equal(new[] { "1 of 1 20,21", "all ", "1 of 1 20,21", "all ", "1 of 1 20,21" }, seen);
            Assert.Equal("7.5 7.5 15", view);
            Assert.DoesNotContain(Solids, s => s.highlighted);
        }

        [Fact]
        public void EscapeKeepsTheEraseChoiceOfTheLastClose()
        {
            OpenDrawing();
            Run(Results(false, true), "INTERFERE", "all", "");
            // Closing without Close reuses the erase choice of the last Close, which was false, so
            // both overlap solids remain: five in all.
            Run(form => form.Close(), "INTERFERE", "20 21", "");
            Assert.Equal(5, Solids.Count);
        }
    }
}
