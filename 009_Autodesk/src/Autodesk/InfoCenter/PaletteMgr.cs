using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.WebSearchService;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Joins the InfoCenter: places the toolbar in the host's main window, answers its buttons
    /// with palettes (search results, communication center, favorites), polls the
    /// communication center's sources and shows balloons for their new items.
    /// </summary>
    public class PaletteMgr
    {
        public static PaletteMgr mManager;
        internal static IsysUtilities IsysUtility;

        /// <summary>
        /// The InfoCenter's settings of the current user live under this key; the addresses of
        /// the web search and communication center services are its values SearchServiceUrl and
        /// CommCenterUrl.
        /// </summary>
        public const string RootKey = @"Software\Autodesk\InfoCenter";

        private InfoToolbar mToolbar;
        private Configuration mConfig;
        private CommCntrSource mCommCntrSource;
        private InfoPalette mPalette;
        private Timer mPollTimer;
        private List<ResultItem> mFavorites = new List<ResultItem>();
        private List<ResultItem> mCommCenterItems = new List<ResultItem>();
        private string mQuery;

        public PaletteMgr()
        {
            LoadConfiguration();
            IsysUtility = new IsysUtilities(null, Path.Combine(Path.GetTempPath(), "InfoCenterIndex"));

            mToolbar = new InfoToolbar();
            mToolbar.InfoToolbarButtonClicked += new EventHandler<InfoToolbarItemClickedEventArgs>(OnToolbarButtonClicked);
            Form main = (Form)Control.FromHandle(AcApplication.MainWindow.Handle);
            Panel bar = new Panel();
            bar.Dock = DockStyle.Top;
            bar.Height = mToolbar.Height;
            mToolbar.Location = new Point(bar.Width - mToolbar.Width, 0);
            mToolbar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bar.Controls.Add(mToolbar);
            main.Controls.Add(bar);
            main.Move += delegate { mToolbar.ToolbarLocationChanged(); };

            // The first check comes shortly after loading, the next ones as often as the settings say.
            mPollTimer = new Timer();
            mPollTimer.Interval = 10000;
            mPollTimer.Tick += delegate { ResetPollTimer(); CheckCommCenter(); };
            mPollTimer.Start();
        }

        /// <summary>
        /// The palette open now, or null.
        /// </summary>
        internal InfoPalette Palette
        {
            get { return mPalette != null && !mPalette.IsDisposed ? mPalette : null; }
        }

        public void CleanUp()
        {
            mPollTimer.Stop();
            ClosePalette();
            mToolbar.CleanUp();
        }

        #region Host services
        public static string ProductName()
        {
            return HostApplicationServices.Current.Product;
        }

        public static void InvokeHelp(string file, string topic)
        {
            AcApplication.InvokeHelp(file, topic);
        }

        public static DialogResult ShowDialog(IWin32Window owner, Form form, bool modal, bool persistSizeAndPosition)
        {
            if (modal)
                return AcApplication.ShowModalDialog(owner, form, persistSizeAndPosition);
            form.Show(owner);
            return DialogResult.None;
        }
        #endregion

        private void LoadConfiguration()
        {
            mConfig = new Configuration(RootKey);
            mConfig.LoadFromRegistry();
            mCommCntrSource = new CommCntrSource(new ConfigManager(RootKey, false));
        }

        private void ResetPollTimer()
        {
            int[] hours = { 1, 4, 24, 24 * 7, 24 * 30 };
            PollingFrequency frequency = mConfig.mGeneralConfiguration.PollingFrequency;
            mPollTimer.Enabled = frequency != PollingFrequency.Never;
            if (mPollTimer.Enabled)
                mPollTimer.Interval = (int)Math.Min(int.MaxValue, hours[(int)frequency] * 3600000L);
        }

        /// <summary>
        /// The settings are read anew for each use: the CAD manager may change them at any time.
        /// </summary>
        private void OnToolbarButtonClicked(object sender, InfoToolbarItemClickedEventArgs e)
        {
            LoadConfiguration();
            switch (e.ButtonIndex)
            {
                case 0:
                    Search(e.QueryText);
                    break;
                case 1:
                    CheckCommCenter();
                    ShowPalette(PaletteType.CommCenter, BuildPanel(LocalResources.GetString("STR_COMMCNTR"), mCommCenterItems, ""));
                    break;
                case 2:
                    ShowPalette(PaletteType.Favorite, BuildPanel(LocalResources.GetString("STR_FAVORITES"), mFavorites, ""));
                    break;
            }
        }

        /// <summary>
        /// Asks the web search service for the text and shows what it finds, or its error.
        /// </summary>
        private void Search(string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            mQuery = text;
            List<ResultItem> results = new List<ResultItem>();
            SearchResultPanelConfiguration search = mConfig.mSearchConfiguration;
            string url = (string)new ConfigManager(RootKey, false).ReadProperty("", "SearchServiceUrl", "");
            if (search.SearchAutodeskOnline && url != "")
            {
                string group = LocalResources.GetString("STR_NET_SEARCH_RESULTS");
                try
                {
                    request req = new request();
                    req.searchText = text;
                    req.noOfResults = search.SearchAutodeskOnlineNumResults;
                    req.allLanguages = search.SearchAllLanguages;
                    searchContent content = new searchContent();
                    content.SearchRequest = req;
                    response resp = new SearchService(url).searchContent(content).SearchResponse;
                    if (resp.error != null)
                        results.Add(new ResultItem(group, "", resp.error.errorMessage, "", ResultType.Error));
                    foreach (searchResult r in resp.searchResults ?? new searchResult[0])
                    {
                        ResultItem item = new ResultItem(group, r.contentType, r.resultTitle, r.url, ResultType.WebUrl);
                        item.Description = r.resultText;
                        results.Add(item);
                    }
                }
                catch (Exception ex)
                {
                    InfoLog.AppendMessage(ex.ToString());
                    results.Add(new ResultItem(group, "", ex.Message, "", ResultType.Error));
                }
            }
            ShowPalette(PaletteType.Search, BuildPanel(LocalResources.GetString("STR_SEARCH") + ": " + text, results, text));
        }

        /// <summary>
        /// Reads the communication center's sources: the CAD manager's channel, the channels
        /// signed up to, and the RSS feeds. Items not seen before are new and get a balloon.
        /// </summary>
        private void CheckCommCenter()
        {
            LoadConfiguration();
            BalloonPanelConfiguration balloon = mConfig.mBalloonConfiguration;
            CommCenterPanelConfiguration commCenter = mConfig.mCommCenterConfiguration;
            List<ResultItem> found = new List<ResultItem>();
            if (commCenter.CadMgrChannelEnabled && !string.IsNullOrEmpty(commCenter.CadMgrLocation))
                Merge(found, new RssSource(commCenter.CadMgrDisplayName, commCenter.CadMgrLocation).GetItems(commCenter.CadMgrDisplayName), balloon.IsBalloonForCADManChannel);

            ConfigurationUnitCollection channels;
            if (mCommCntrSource.GetChannels(out channels))
                foreach (ConfigurationUnit unit in channels)
                    if (unit.Checked) Merge(found, new RssSource(unit.Name, unit.Url).GetItems(unit.Group), balloon.IsBalloonForProductSupport);

            RSSPanelConfiguration rss = mConfig.mRSSConfiguration;
            if (rss.EnableRSS)
                foreach (ConfigurationUnitCollection feeds in new ConfigurationUnitCollection[] { rss.CADMgrRSSUnitCollection, rss.mRSSUnitCollection })
                    foreach (ConfigurationUnit unit in feeds)
                        if (unit.Checked) Merge(found, new RssSource(unit.Name, unit.Url).GetItems(LocalResources.GetString("STR_RSS_FEEDS")), balloon.IsBalloonForRSSFeeds);
            mCommCenterItems = found;
        }

        /// <summary>
        /// Keeps the items already known as they are (read or not), adds the others as new.
        /// </summary>
        private void Merge(List<ResultItem> found, List<ResultItem> items, bool showBalloon)
        {
            foreach (ResultItem item in items)
            {
                ResultItem known = mCommCenterItems.Find(r => r.Url == item.Url && r.Title == item.Title);
                if (known == null)
                {
                    item.IsNew = true;
                    item.IsFavorite = IsFavorite(item);
                    // Shown after the palette that this check may open, so that the balloon is in front of it.
                    if (showBalloon && mConfig.mBalloonConfiguration.IsEnableBalloon)
                        mToolbar.BeginInvoke(new MethodInvoker(delegate { mToolbar.ShowBalloon(item, mConfig.mBalloonConfiguration.DisplaySecond,
                            1 - mConfig.mBalloonConfiguration.Transparency / 100f, new LinkItemTailClickedEventHandler(UpdateFavorites)); }));
                }
                found.Add(known ?? item);
            }
        }

        private bool IsFavorite(ResultItem item)
        {
            return mFavorites.Exists(f => f.Url == item.Url && f.Title == item.Title);
        }

        /// <summary>
        /// Groups the results by group and category, in the order they come.
        /// </summary>
        private PanelNode BuildPanel(string title, List<ResultItem> results, string keyword)
        {
            PanelNode panel = new PanelNode(title);
            foreach (ResultItem item in results)
            {
                item.IsFavorite = IsFavorite(item);
                CollectionNode group = Find(panel, item.Group) ?? Add(panel, new GroupNode(item.Group));
                CollectionNode category = Find(group, item.Category) ?? Add(group, new CategoryNode(item.Category));
                category.SubInfoTree.Add(new LinkItemNode(item, keyword));
            }
            return panel;
        }

        private static CollectionNode Find(CollectionNode parent, string title)
        {
            foreach (CollectionNode node in parent.SubInfoTree)
                if (node.Title == title) return node;
            return null;
        }

        private static CollectionNode Add(CollectionNode parent, CollectionNode node)
        {
            parent.SubInfoTree.Add(node);
            return node;
        }

        private void ShowPalette(PaletteType type, PanelNode panel)
        {
            ClosePalette();
            mPalette = new InfoPalette(type, mConfig.mGeneralConfiguration.AnimateEffect, new LinkItemTailClickedEventHandler(UpdateFavorites));
            mPalette.ShowPanel(panel, new GradientBackButton.ClickedEventHandler(ShowSettings));
            Point below = mToolbar.PointToScreen(new Point(mToolbar.Width, mToolbar.Height));
            mPalette.Location = new Point(below.X - mPalette.Width, below.Y);
            mPalette.Show(mToolbar.FindForm());
        }

        private void ClosePalette()
        {
            if (Palette != null) mPalette.Close();
            mPalette = null;
        }

        /// <summary>
        /// The favorite mark of a link item or a balloon was clicked: the result becomes a
        /// favorite, or stops being one; an error never does. An open favorites palette is rebuilt.
        /// </summary>
        public void UpdateFavorites(object sender)
        {
            ResultItem item = sender is LinkItemCtrl ? ((LinkItemCtrl)sender).ResultItem : sender is InfoBalloon ? ((InfoBalloon)sender).ResultItem : null;
            if (item == null || item.Type == ResultType.Error) return;
            item.IsFavorite = !IsFavorite(item);
            if (item.IsFavorite)
                mFavorites.Add(item);
            else
                mFavorites.RemoveAll(f => f.Url == item.Url && f.Title == item.Title);
            if (Palette != null && mPalette.Type == PaletteType.Favorite)
                mToolbar.BeginInvoke(new MethodInvoker(delegate { ShowPalette(PaletteType.Favorite, BuildPanel(LocalResources.GetString("STR_FAVORITES"), mFavorites, "")); }));
        }

        /// <summary>
        /// Opens the settings dialog; what it saves takes effect at once (OnSettingsChanged).
        /// </summary>
        private void ShowSettings()
        {
            InfoCenterSettingsDlg dlg = InfoCenterSettingsDlg.GetInstance(mConfig, mCommCntrSource);
            dlg.SettingsChanged = new SettingsChangedEventHandler(OnSettingsChanged);
            ShowDialog(AcApplication.MainWindow, dlg, true, true);
            dlg.Dispose();
        }

        /// <summary>
        /// The settings dialog saved its settings: search locations not in the local index yet are
        /// added to it, the poll timer follows the new frequency, and the open palette is built
        /// again with the new settings once the dialog has closed.
        /// </summary>
        private void OnSettingsChanged(SettingsChangedEventArgs e)
        {
            if (InfoCenterSettingsDlg.GetInstance().IsNeedToUpdatePaletteSearch)
                foreach (ConfigurationUnit unit in e.Configuration.mSearchConfiguration.mSearchResultUnitCollection)
                    if (!IsysUtility.FileInIndex(unit.Url)) IsysUtility.AddFileToIndex(unit.Url);
            LoadConfiguration();
            ResetPollTimer();
            if (Palette == null) return;
            InfoToolbarItemClickedEventArgs again = new InfoToolbarItemClickedEventArgs(mQuery, false);
            again.ButtonIndex = (int)mPalette.Type;
            mToolbar.BeginInvoke(new MethodInvoker(delegate { OnToolbarButtonClicked(this, again); }));
        }
    }
}
