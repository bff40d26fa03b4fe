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
        private static readonly string Url = WebServices.Start();

        public InfoCenterTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(PaletteMgr.RootKey, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey))
            {
                key.SetValue("SearchServiceUrl", Url + "/search");
                key.SetValue("CommCenterUrl", Url);
            }
            PaletteMgr.mManager.Toolbar.CleanUp();
        }

        private static InfoToolbar Toolbar => PaletteMgr.mManager.Toolbar;
        private static InfoPalette Palette => PaletteMgr.mManager.Palette;

        private static IEnumerable<T> All<T>(Control root) where T : Control =>
            root.Controls.Cast<Control>().SelectMany(c => (c is T t ? new[] { t } : new T[0]).Concat(All<T>(c)));

        private static List<LinkItemCtrl> Links => All<LinkItemCtrl>(Palette).ToList();

        private static void Click(Control control, Point at) =>
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });

        private static void ClickButton(int index) => Click(index == 0 ? All<InfoToolbarButtonEx>(Toolbar).Single() : Toolbar.Controls[index], new Point(5, 5));

        private static void Search(string text)
        {
            All<InfoTextBox>(Toolbar).Single().Text = text;
            ClickButton(0);
        }

        /// <summary>A new feed with its first item, taken as the user's RSS feed.</summary>
        private static void AddFeed(string name, string item)
        {
            lock (WebServices.Feeds) WebServices.Feeds[name] = new List<string> { item };
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey + @"\RSSFeeds\0"))
            {
                key.SetValue("Name", name);
                key.SetValue("Url", WebServices.FeedUrl(name));
                key.SetValue("Checked", "True");
            }
        }

        private static void Press(string button) => ((Button)Balloon.Controls[button]).PerformClick();

        private static InfoBalloon Balloon => Application.OpenForms.OfType<InfoBalloon>().SingleOrDefault(b => b.Visible);

        [Fact]
        public void SearchFavoritesAndLinksThroughTheToolbar()
        {
            Assert.Same(Host.MainWindow, Toolbar.FindForm());

            Search("layers");
            Assert.Equal(PaletteType.Search, Palette.Type);
            LinkItemCtrl link = Links.Single();
            Assert.Equal("Creating layers", link.Title);
            Assert.Equal("Documentation", link.LinkItemNode.ResultItem.Category);

            Click(link, new Point(link.GetTailRect().X + 2, link.GetTailRect().Y + 2));
            Assert.True(link.LinkItemNode.IsFavorite);
            File.Delete(InfoLog.FileName);
            Click(link, new Point(link.Width / 2, 2));
            Assert.Contains(Url + "/docs/0", File.ReadAllText(InfoLog.FileName));

            Search("zebra");
            Assert.Equal(ResultType.Error, Links.Single().LinkItemNode.Type);
            Assert.Contains("No results found", Links.Single().Title);

            ClickButton(2);
            Assert.Equal(PaletteType.Favorite, Palette.Type);
            Assert.Equal("Creating layers", Links.Single().Title);
        }

        [Fact]
        public void NewFeedItemsShowBalloonsThatStepAndCloseAndListUnderTheCommCenter()
        {
            string feed = Guid.NewGuid().ToString("N"), first = "Update " + feed;
            string[] titles = { first + " 1", first + " 2" };
            AddFeed(feed, titles[0]);
            lock (WebServices.Feeds) WebServices.Feeds[feed].Add(titles[1]);

            PaletteMgr.mManager.CheckCommCenter();
            Assert.NotNull(Balloon);
            while (!titles.Contains(Balloon.ResultItem.Title)) Press("mNextButton");
            int index = Balloon.BalloonIdx;
            Press("mNextButton");
            Assert.Equal(titles[1], Balloon.ResultItem.Title);
            Assert.Equal(index + 1, Balloon.BalloonIdx);
            Press("mPrevButton");
            Assert.Equal(titles[0], Balloon.ResultItem.Title);
            Press("mCloseButton");
            Assert.Null(Balloon);

            ClickButton(1);
            Assert.Equal(PaletteType.CommCenter, Palette.Type);
            Assert.Equal(titles, Links.Where(l => titles.Contains(l.Title)).Select(l => l.Title));
        }

        [Fact]
        public void CategoriesPageByFiveAndFoldOnTheirTail()
        {
            string feed = Guid.NewGuid().ToString("N");
            AddFeed(feed, "item 0");
            lock (WebServices.Feeds) WebServices.Feeds[feed].AddRange(Enumerable.Range(1, 6).Select(i => "item " + i));
            Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey + @"\General").SetValue("AnimateEffect", "False");
            ClickButton(1);
            CategoryCtrl category = All<CategoryCtrl>(Palette).Single(c => c.InfoNode.Title == feed);
            HeaderCtrl header = category.Header;
            Func<string[]> shown = () => All<LinkItemCtrl>(category).Select(l => l.Title).ToArray();

            Assert.Equal(new[] { "item 0", "item 1", "item 2", "item 3", "item 4" }, shown());
            Assert.Equal(Autodesk.InfoCenter.ButtonState.Disabled, header.PreviousButtonState);
            Click(header, Center(header.GetNextRect()));
            Assert.Equal(new[] { "item 5", "item 6" }, shown());
            Assert.Equal(Autodesk.InfoCenter.ButtonState.Disabled, header.NextButtonState);
            Click(header, Center(header.GetPreviousRect()));
            Assert.Equal("item 0", shown()[0]);

            Click(header, new Point(header.Width - header.Height / 2, header.Height / 2));
            Assert.False(category.IsExpanded);
            Assert.Empty(shown());
            Click(header, new Point(header.Width - header.Height / 2, header.Height / 2));
            Assert.Equal(5, shown().Length);
        }

        [Fact]
        public void SearchErrorsShowAsErrorItemsThatCannotBecomeFavorites()
        {
            Registry.CurrentUser.CreateSubKey(PaletteMgr.RootKey).SetValue("SearchServiceUrl", "http://127.0.0.1:1/search");
            Search("layers");
            LinkItemCtrl error = Links.Single();
            Assert.Equal(ResultType.Error, error.LinkItemNode.Type);

            Click(error, new Point(error.GetTailRect().X + 2, error.GetTailRect().Y + 2));
            ClickButton(2);
            Assert.DoesNotContain(Links, l => l.LinkItemNode.Type == ResultType.Error);
        }

        private static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
    }
}
