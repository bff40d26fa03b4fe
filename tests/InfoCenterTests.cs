/*
 * Drives the info center toolbar and palette in the host's main window from xunit facts, faking
 * user input by invoking the protected event methods of controls through reflection and reading
 * results back from the controls, the registry and the log file. Each test starts from a freshly
 * created registry key whose search and communication center addresses point at a web service
 * started once for the class. Served feeds live in a shared dictionary that is locked while
 * changed, and subscriptions to them are written under the RSSFeeds key. Settings dialogs are
 * handled by a callback handed to Run before the Settings button's mouse-up is raised, and a timer
 * closes message boxes while collecting their texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.InfoCenter;
using HostStandIn;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class InfoCenterTests : HostTest
    {
        /// <summary>
        /// A static initializer runs once per type, so every test in the class talks to the same
        /// service and base address.
        /// </summary>
        private static readonly string Url = WebServices.Start();

        public InfoCenterTests()
        {
            // Passing false means a missing key on the first run is not an error; deleting the
            // whole tree keeps favorites, feeds and settings written by one test from reaching the
            // next.
            Registry.CurrentUser.DeleteSubKeyTree(PaletteMgr.RootKey, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey))
            {
                // The search service sits under "/search" of the base address; the RSS test reuses
                // this address as one that serves no feed.
                key.SetValue("SearchServiceUrl", Url + "/search");
                key.SetValue("CommCenterUrl", Url);
            }
            Toolbar.CleanUp();
        }

        /// <summary>
        /// Searches the whole control tree of the main window, and Single throws unless exactly one
        /// toolbar is found.
        /// </summary>
        private static InfoToolbar Toolbar => All<InfoToolbar>(Host.MainWindow).Single();
        private static InfoPalette Palette => PaletteMgr.mManager.Palette;

        /// <summary>
        /// Depth first, each control before its own descendants and in Controls order; the root
        /// itself is never included.
        /// </summary>
        private static IEnumerable<T> All<T>(Control root) where T : Control =>
            root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        private static PanelCtrl Panel => Palette.Controls.OfType<PanelCtrl>().Single();

        private static List<LinkItemCtrl> Links => All<LinkItemCtrl>(Palette).ToList();

        /// <summary>
        /// The method is looked up on Control, but since it is virtual, Invoke runs the override of
        /// the control's actual type; an exception thrown inside it arrives wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static void Raise(Control control, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        private static void Click(Control control, Point at) => Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));

        /// <summary>
        /// Index 0 is the one search button found anywhere in the toolbar; any other index is a
        /// direct child in Controls order, where the tests use 1 for the communication center and 2
        /// for favorites. The point (5, 5) falls inside the button.
        /// </summary>
        private static void ClickButton(int index) => Click(index == 0 ? All<InfoToolbarButtonEx>(Toolbar).Single() : Toolbar.Controls[index], new Point(5, 5));

        private static void Search(string text)
        {
            All<InfoTextBox>(Toolbar).Single().Text = text;
            ClickButton(0);
        }

        /// <summary>A new feed with its first item, taken as the user's RSS feed.</summary>
        private static void AddFeed(string name, string item)
        {
            // The whole list is replaced, so a reused name restarts the feed with this one item.
            lock (WebServices.Feeds) WebServices.Feeds[name] = new List<string> { item };
            // The subscription always goes to slot 0, so a second call in the same test replaces
            // the first one in the registry.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey + @"\RSSFeeds\0"))
            {
                key.SetValue("Name", name);
                key.SetValue("Url", WebServices.FeedUrl(name));
                key.SetValue("Checked", "True");
            }
        }

        /// <summary>
        /// Balloon is null when no balloon is visible, so pressing then throws instead of silently
        /// doing nothing.
        /// </summary>
        private static void Press(string button) => ((Button)Balloon.Controls[button]).PerformClick();

        /// <summary>The colour on screen at the point: that of the window in front there.</summary>
        private static Color ScreenColor(Point at)
        {
            using (Bitmap pixel = new Bitmap(1, 1))
            {
                // Copies one screen pixel at the given point into the bitmap's origin.
                using (Graphics g = Graphics.FromImage(pixel)) g.CopyFromScreen(at, Point.Empty, pixel.Size);
                return pixel.GetPixel(0, 0);
            }
        }

        /// <summary>True when the control draws something dark, such as its text, on its light background.</summary>
        private static bool ShowsText(Control control)
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                // Walks the pixels row by row: for a width of 20, i = 45 gives x = 5 and y = 2.
                // Any stops at the first pixel whose brightness is under 0.5.
                return Enumerable.Range(0, bitmap.Width * bitmap.Height).Any(i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).GetBrightness() < 0.5f);
            }
        }

        /// <summary>
        /// Null when no balloon is visible; throws if two are visible at once.
        /// </summary>
        private static InfoBalloon Balloon => Application.OpenForms.OfType<InfoBalloon>().SingleOrDefault(b => b.Visible);

        [Fact]
        public void SearchFavoritesAndLinksThroughTheToolbar()
        {
            Search("layers");
            Assert.Equal(PaletteType.Search, Palette.Type);
            LinkItemCtrl link = Links.Single();
            Assert.Equal("Creating layers", link.Title);
            Assert.Equal("Documentation", link.LinkItemNode.ResultItem.Category);

            // A click 2 pixels inside the tail rectangle's corner toggles the favorite, while the
            // next click near the top middle opens the link; the log is deleted in between so that
            // only this opening can produce the address.
            Click(link, new Point(link.GetTailRect().X + 2, link.GetTailRect().Y + 2));
            Assert.True(link.LinkItemNode.IsFavorite);
            File.Delete(InfoLog.FileName);
            Click(link, new Point(link.Width / 2, 2));
            Assert.Contains(Url + "/docs/0", File.ReadAllText(InfoLog.FileName));

            // A query of nothing but blanks yields a single error item. Clicking its tail must not
            // make it a favorite, as the favorites list checked below holds only the earlier link.
            Search("   ");
            LinkItemCtrl error = Links.Single();
            Assert.Equal(ResultType.Error, error.LinkItemNode.Type);
            Assert.Contains("No results found", error.Title);
            Click(error, new Point(error.GetTailRect().X + 2, error.GetTailRect().Y + 2));

            ClickButton(2);
            Assert.Equal(PaletteType.Favorite, Palette.Type);
            Assert.Equal("Creating layers", Links.Single().Title);
        }

        [Fact]
        public void NewFeedItemsShowBalloonsThatStepAndCloseAndListUnderTheCommCenter()
        {
            // A fresh name per run keeps this feed apart from those of other tests in the shared
            // dictionary.
            string feed = Guid.NewGuid().ToString("N"), first = "Update " + feed;
            string[] titles = { first + " 1", first + " 2" };
            AddFeed(feed, titles[0]);
            lock (WebServices.Feeds) WebServices.Feeds[feed].Add(titles[1]);

            ClickButton(1);
            // Pumps pending window messages so that the balloon can appear before it is looked up.
            Application.DoEvents();
            Assert.NotNull(Balloon);
            // The pixel 2 in from the left and 3 up from the bottom must show the balloon's own
            // background, so the balloon has to be the front window there.
            Assert.Equal(Balloon.BackColor.ToArgb(), ScreenColor(Balloon.PointToScreen(new Point(2, Balloon.Height - 3))).ToArgb());
            Assert.All(new[] { "mFavButton", "mPrevButton", "mNextButton", "mCloseButton" }, name => Assert.True(ShowsText(Balloon.Controls[name])));
            while (!titles.Contains(Balloon.ResultItem.Title)) Press("mNextButton");
            int index = Balloon.BalloonIdx;
            Press("mNextButton");
            Assert.Equal(titles[1], Balloon.ResultItem.Title);
            Assert.Equal(index + 1, Balloon.BalloonIdx);
            Press("mPrevButton");
            Assert.Equal(titles[0], Balloon.ResultItem.Title);
            Press("mCloseButton");
            Assert.Null(Balloon);

            Assert.Equal(PaletteType.CommCenter, Palette.Type);
            // Only this feed's links are compared, and they must be listed in feed order.
            Assert.Equal(titles, Links.Where(l => titles.Contains(l.Title)).Select(l => l.Title));
        }

        [Fact]
        public void CategoriesPageByFiveAndFoldOnTheirTail()
        {
            string feed = Guid.NewGuid().ToString("N");
            AddFeed(feed, "item 0");
            // Seven items in all, numbered 0 to 6, so five pages as 0 to 4 and the second page
            // holds 5 and 6.
            lock (WebServices.Feeds) WebServices.Feeds[feed].AddRange(Enumerable.Range(1, 6).Select(i => "item " + i));
            // Written before the palette opens, so it is in the registry when the categories are
            // built.
            Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey + @"\General").SetValue("AnimateEffect", "False");
            ClickButton(1);
            CategoryCtrl category = All<CategoryCtrl>(Palette).Single(c => c.InfoNode.Title == feed);
            HeaderCtrl header = category.Header;
            // Queries the control tree afresh on every call, so it reflects the current page and
            // fold state.
            Func<string[]> shown = () => All<LinkItemCtrl>(category).Select(l => l.Title).ToArray();

            Assert.Equal(new[] { "item 0", "item 1", "item 2", "item 3", "item 4" }, shown());
            Assert.Equal(Autodesk.InfoCenter.ButtonState.Disabled, header.PreviousButtonState);
            Click(header, Center(header.GetNextRect()));
            Assert.Equal(new[] { "item 5", "item 6" }, shown());
            Assert.Equal(Autodesk.InfoCenter.ButtonState.Disabled, header.NextButtonState);
            Click(header, Center(header.GetPreviousRect()));
            Assert.Equal("item 0", shown()[0]);

            // The center of a square at the header's right end whose side is the header height:
            // for a 200 by 20 header that is (190, 10).
            Click(header, new Point(header.Width - header.Height / 2, header.Height / 2));
            Assert.False(category.IsExpanded);
            Assert.Empty(shown());
            Click(header, new Point(header.Width - header.Height / 2, header.Height / 2));
            Assert.Equal(5, shown().Length);
        }

        [Fact]
        public void ACategoryDroppedOnAnotherGroupsCategoryMovesNothing()
        {
            string feed = Guid.NewGuid().ToString("N");
            AddFeed(feed, "item 0");
            // A signed-up support feed makes the Product Support group appear; the finally block
            // clears it even if opening fails, so other tests do not see it.
            lock (WebServices.Feeds) WebServices.SignedUp.Add(WebServices.FeedUrl("support"));
            try { ClickButton(1); }
            finally { lock (WebServices.Feeds) WebServices.SignedUp.Clear(); }
            Func<string[]> titles = () => All<CategoryCtrl>(Palette).Select(c => c.InfoNode.Title).ToArray();
            string[] before = titles();
            HeaderCtrl target = All<CategoryCtrl>(Palette).Single(c => c.InfoNode.Title == feed).Header;
            CategoryCtrl dragged = All<CategoryCtrl>(Palette).Single(c => c.InfoNode.Title == "Product Support");
            // A header's parent is its category and that category's parent is its group, so this
            // checks that the two categories sit in different groups.
            Assert.NotSame(target.Parent.Parent, dragged.Parent);

            // The target's header was pressed before, so its group holds a drag source of its own.
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            // Presses go to the target first, then to the dragged header, and releases come in
            // reverse order, so both groups hold a pressed header while the drop happens.
            Raise(target, "OnMouseDown", press);
            Raise(dragged.Header, "OnMouseDown", press);
            Raise(target, "OnDragDrop", new DragEventArgs(new DataObject(dragged), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Raise(dragged.Header, "OnMouseUp", press);
            Raise(target, "OnMouseUp", press);
            // The category titles, read in tree order, must come out exactly as before the drop.
            Assert.Equal(before, titles());
        }

        private static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        /// <summary>
        /// Searches all descendants; Single demands exactly one control of that name and the cast
        /// throws if it has another type.
        /// </summary>
        private static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        /// <summary>Types the text into the grid's cell, as after a double click on it.</summary>
        private static void TypeInto(DataGridView grid, DataGridViewCell cell, string text)
        {
            grid.CurrentCell = cell;
            // Passing true selects the cell's whole content so the new text replaces it; the
            // assertion fails if editing cannot start, as on a read-only cell.
            Assert.True(grid.BeginEdit(true));
            grid.EditingControl.Text = text;
            // Committing the edit is what moves the typed text into the cell's value.
            grid.EndEdit();
        }

        private static void Select(Form dlg, string panel)
        {
            TreeView tree = Find<TreeView>(dlg, "mTreeView");
            // Finds the node by key at any depth of the tree.
            tree.SelectedNode = tree.Nodes.Find(panel, true).Single();
        }

        /// <summary>Opens the communication center palette, then the settings dialog from its Settings button.</summary>
        private void OpenSettings(Action<Form> dialogs)
        {
            ClickButton(1);
            // The first such button in the footer is taken to be Settings.
            Control settings = Panel.Footer.Controls.OfType<GradientBackButton>().First();
            // The callback must be in place before the mouse-up below opens the settings dialog.
            Run(dialogs);
            Raise(settings, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        /// <summary>Runs the action, closing the message boxes shown meanwhile; returns their texts (Mono keeps them in a field of its message box form).</summary>
        private static List<string> AnswerMessageBoxes(Action action)
        {
            List<string> texts = new List<string>();
            // A Windows Forms timer ticks through the message loop, so the boxes are only closed
            // while the action pumps messages, as a modal dialog does; the list is copied before
            // closing so that OpenForms is not changed while it is enumerated.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                // Leaving the using block disposes the timer, which stops the ticks once the
                // action has returned.
                action();
            }
            return texts;
        }

        [Fact]
        public void ABalloonTimeChangedInTheSettingsSurvivesReopening()
        {
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelBalloonNotifyName);
                Find<TextBox>(dlg, "mBalloonSecondsTextBox").Text = "7";
                Find<Button>(dlg, "mOkButton").PerformClick();
            });
            // Compared with the int 7, so the value must be stored as a number, not as text.
            Assert.Equal(7, Registry.CurrentUser.OpenSubKey(PaletteMgr.RootKey + @"\Balloon").GetValue("DisplaySecond"));

            string shown = null;
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelBalloonNotifyName);
                shown = Find<TextBox>(dlg, "mBalloonSecondsTextBox").Text;
                // Cancelling only reads the value back and leaves the stored settings unchanged.
                Find<Button>(dlg, "mCancelButton").PerformClick();
            });
            Assert.Equal("7", shown);
        }

        [Fact]
        public void RssFeedsAreValidatedAgainstTheFeedBeforeTheyAreAdded()
        {
            string bad = Url + "/search", good = WebServices.FeedUrl("news");
            int tries = 0;
            List<string> messages = AnswerMessageBoxes(() => OpenSettings(dlg =>
            {
                if (dlg is AddRSSSubscriptionDlg)
                {
                    // The first add dialog gets the address that serves no feed and the next one a
                    // real feed; a dialog still visible after Add has refused the address and is
                    // cancelled.
                    Find<TextBox>(dlg, "txtRssLocation").Text = tries++ == 0 ? bad : good;
                    Find<Button>(dlg, "btnAdd").PerformClick();
                    if (dlg.Visible) Find<Button>(dlg, "btnCancel").PerformClick();
                }
                else if (dlg is ConfirmDlg) Find<Button>(dlg, "btnOk").PerformClick();
                else
                {
                    Select(dlg, InfoCenterSettingsDlg.PanelRSSFeedsName);
                    // Pressed twice: the first press tries the bad address and the second the good
                    // one.
                    Find<Button>(dlg, "mNewButton").PerformClick();
                    Find<Button>(dlg, "mNewButton").PerformClick();
                    DataGridView grid = Find<DataGridView>(dlg, "mRSSSubscriptionListView");
                    // The value typed into column 4 of the last row is checked below as the
                    // subscription's DisplayNum.
                    TypeInto(grid, grid.Rows[grid.RowCount - 1].Cells[4], "7");
                    Find<Button>(dlg, "mOkButton").PerformClick();
                }
            }));
            Assert.Contains(messages, m => m.Contains("No RSS feed found at " + bad));

            List<string> listed = null;
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelRSSFeedsName);
                // Joins the name and address columns of every row; exactly one row, for the good
                // feed, must remain.
                listed = Find<DataGridView>(dlg, "mRSSSubscriptionListView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[5].Value).ToList();
                Find<Button>(dlg, "mCancelButton").PerformClick();
            });
            Assert.Equal(new[] { "news " + good }, listed);
            // Converted to text so the check holds whether the value is stored as a string or a
            // number.
            Assert.Equal("7", Registry.CurrentUser.OpenSubKey(PaletteMgr.RootKey + @"\RSSFeeds\0").GetValue("DisplayNum").ToString());
        }

        [Fact]
        public void AddingASearchLocationLogsTheIndexEnginesRefusalAndGoesOn()
        {
            // GetTempFileName creates a real empty file, so the location exists when it is added.
            string file = Path.GetTempFileName();
            File.Delete(InfoLog.FileName);
            OpenSettings(dlg =>
            {
                if (dlg is AddSearchLocationDlg)
                {
                    Find<TextBox>(dlg, "txtLocation").Text = file;
                    Find<Button>(dlg, "btnAdd").PerformClick();
                }
                else
                {
                    Select(dlg, InfoCenterSettingsDlg.PanelSearchResultsName);
                    Find<Button>(dlg, "mNewButton").PerformClick();
                    DataGridView grid = All<DataGridView>(All<SearchResultPanel>(dlg).Single()).Single();
                    TypeInto(grid, grid.Rows[grid.RowCount - 1].Cells[3], "7");
                    Find<Button>(dlg, "mOkButton").PerformClick();
                }
            });
            // The log must name the exception, yet the location and its count still reach the
            // registry below.
            Assert.Contains("DllNotFoundException: ISYS864.DLL", File.ReadAllText(InfoLog.FileName));
            Assert.Equal(file, Registry.CurrentUser.OpenSubKey(PaletteMgr.RootKey + @"\SearchResults\0").GetValue("Url"));
            Assert.Equal("7", Registry.CurrentUser.OpenSubKey(PaletteMgr.RootKey + @"\SearchResults\0").GetValue("DisplayNum").ToString());
        }

        [Fact]
        public void ACheckedChannelIsSignedUpAtTheServiceAndItsItemsReachTheOpenCommCenterAtOnce()
        {
            OpenSettings(dlg =>
            {
                Select(dlg, InfoCenterSettingsDlg.PanelAutodeskChannelName);
                DataGridView grid = Find<DataGridView>(dlg, "mChannelListView");
                // The first row's check cell is set directly, as ticking it would.
                grid.Rows[0].Cells[0].Value = true;
                TypeInto(grid, grid.Rows[0].Cells[3], "7");
                Find<Button>(dlg, "mOkButton").PerformClick();
            });
            try
            {
                // Only the support feed's address may be signed up; the finally block clears the
                // list for the other tests.
                Assert.Equal(new[] { WebServices.FeedUrl("support") }, WebServices.SignedUp);
                Application.DoEvents();
                // After the messages are pumped, the already open panel must hold a Product
                // Support group without being reopened.
                Assert.Contains(Panel.InfoNode.SubInfoTree.Cast<CollectionNode>(), g => g.Title == "Product Support");
            }
            finally { lock (WebServices.Feeds) WebServices.SignedUp.Clear(); }
        }
    }
}
