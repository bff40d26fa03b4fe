/*
 * Loads and saves the InfoCenter settings in the registry. LoadFromRegistry first reads the CAD
 * manager's machine-wide values through CADMgrConfiguration. It then reads the user's values
 * through a ConfigManager on the current-user hive, filling one object per settings panel.
 * SaveToRegistry writes only the user-side values back. The fields copied from the CAD manager are
 * never saved, so each load takes them fresh from the machine settings. Booleans round-trip as
 * "True"/"False" strings, integers as numbers, and the polling frequency as its enum name.
 */
using System;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Stored in the registry by member name, so renaming a member stops earlier saved values from
    /// parsing, while reordering members has no effect on them.
    /// </summary>
    public enum PollingFrequency
    {
        EveryHour,
        EveryFourHours,
        Daily,
        Weekly,
        Monthly,
        Never,
    }

    /// <summary>
    /// All InfoCenter settings, one part per settings panel: the user's own under the root key of
    /// the current user, joined with what the CAD manager set for the machine.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Public and created with the object, so callers can read or fill them before
        /// LoadFromRegistry runs.
        /// </summary>
        public GeneralPanelConfiguration mGeneralConfiguration = new GeneralPanelConfiguration();
        public SearchResultPanelConfiguration mSearchConfiguration = new SearchResultPanelConfiguration();
        public CommCenterPanelConfiguration mCommCenterConfiguration = new CommCenterPanelConfiguration();
        public AutodeskChannelPanelConfiguration mAutodeskChannelConfiguration = new AutodeskChannelPanelConfiguration();
        public BalloonPanelConfiguration mBalloonConfiguration = new BalloonPanelConfiguration();
        public RSSPanelConfiguration mRSSConfiguration = new RSSPanelConfiguration();

        private string mRootKey;

        public Configuration(string rootKey)
        {
            mRootKey = rootKey;
        }

        /// <summary>
        /// Missing user values fall back to the defaults given in each ReadProperty call. Each
        /// collection is cleared and reloaded from its numbered sub keys.
        /// </summary>
        public void LoadFromRegistry()
        {
            // The machine-wide settings are loaded first because several user defaults below come
            // from them.
            CADMgrConfiguration cadMgr = new CADMgrConfiguration(mRootKey);
            cadMgr.LoadFromRegistry();
            ConfigManager config = new ConfigManager(mRootKey, false);

            // The name written by SaveToRegistry is parsed back; a name that no member matches
            // makes Enum.Parse throw.
            mGeneralConfiguration.PollingFrequency = (PollingFrequency)Enum.Parse(typeof(PollingFrequency), (string)config.ReadProperty("General", "PollingFrequency", "EveryFourHours"));
            // WriteProperty stores bools as "True"/"False" strings, and Convert.ToBoolean accepts
            // both that string and the bool default.
            mGeneralConfiguration.AnimateEffect = Convert.ToBoolean(config.ReadProperty("General", "AnimateEffect", true));

            // These come from the CAD manager only; the user has no registry value that overrides
            // them.
            mSearchConfiguration.EnableCustomSearchLocations = cadMgr.mSearchResultConfiguration.mEnableCustomizeSearch;
            mSearchConfiguration.CADMgrSearchResultUnitCollection = cadMgr.mSearchResultConfiguration.mSearchResultCollection;
            mSearchConfiguration.SearchAllLanguages = Convert.ToBoolean(config.ReadProperty("Search", "SearchAllLanguages", false));
            mSearchConfiguration.SearchAutodeskOnline = Convert.ToBoolean(config.ReadProperty("Search", "SearchOnline", true));
            mSearchConfiguration.SearchAutodeskOnlineNumResults = Convert.ToInt32(config.ReadProperty("Search", "SearchOnlineNumResults", 5));
            mSearchConfiguration.mSearchResultUnitCollection.LoadFromRegistry(config);

            mCommCenterConfiguration.CadMgrChannelEnabled = cadMgr.mCommCenterConfiguration.mEnableCadMgrChannel;
            mCommCenterConfiguration.IsHideOldResults = Convert.ToBoolean(config.ReadProperty("CommCenter", "HideOldResults", true));
            mCommCenterConfiguration.OldDays = Convert.ToInt32(config.ReadProperty("CommCenter", "OldDays", 14));
            // The user's own value wins. The CAD manager's location and display name are only the
            // defaults when the user key lacks them.
            mCommCenterConfiguration.CadMgrLocation = (string)config.ReadProperty("CommCenter", "CadMgrLocation", cadMgr.mCommCenterConfiguration.mLocation);
            mCommCenterConfiguration.CadMgrDisplayName = (string)config.ReadProperty("CommCenter", "CadMgrDisplayName", cadMgr.mCommCenterConfiguration.mDisplayName);

            mAutodeskChannelConfiguration.mAutodeskChannelUnitCollection.LoadFromRegistry(config);

            BalloonPanelConfiguration b = mBalloonConfiguration;
            b.IsEnableBalloon = Convert.ToBoolean(config.ReadProperty("Balloon", "Enable", true));
            b.IsBalloonForCADManChannel = Convert.ToBoolean(config.ReadProperty("Balloon", "CADManChannel", true));
            b.IsBalloonForNewSoftwareUpdates = Convert.ToBoolean(config.ReadProperty("Balloon", "NewSoftwareUpdates", true));
            b.IsBalloonForProductSupport = Convert.ToBoolean(config.ReadProperty("Balloon", "ProductSupport", true));
            b.IsBalloonForRSSFeeds = Convert.ToBoolean(config.ReadProperty("Balloon", "RSSFeeds", true));
            b.IsBalloonForDidYouKnowMessage = Convert.ToBoolean(config.ReadProperty("Balloon", "DidYouKnowMessage", true));
            b.DisplaySecond = Convert.ToInt32(config.ReadProperty("Balloon", "DisplaySecond", 5));
            b.Transparency = Convert.ToInt32(config.ReadProperty("Balloon", "Transparency", 20));

            // The RSS switches and the manager's feed list come from the machine settings, while
            // the user's feed list is loaded next from the user key.
            mRSSConfiguration.EnableRSS = cadMgr.mRSSConfiguration.mEnableRSS;
            mRSSConfiguration.EnableCustomRssFeeds = cadMgr.mRSSConfiguration.mEnableCustomizeRSSFeeds;
            mRSSConfiguration.CADMgrRSSUnitCollection = cadMgr.mRSSConfiguration.mRssCollection;
            mRSSConfiguration.mRSSUnitCollection.LoadFromRegistry(config);
        }

        /// <summary>
        /// Writes to the current-user hive only. The CAD manager fields filled by LoadFromRegistry
        /// are not written.
        /// </summary>
        public void SaveToRegistry()
        {
            ConfigManager config = new ConfigManager(mRootKey, false);

            // Written as the member name so that LoadFromRegistry can Enum.Parse it.
            config.WriteProperty("General", "PollingFrequency", mGeneralConfiguration.PollingFrequency.ToString());
            config.WriteProperty("General", "AnimateEffect", mGeneralConfiguration.AnimateEffect);

            config.WriteProperty("Search", "SearchAllLanguages", mSearchConfiguration.SearchAllLanguages);
            config.WriteProperty("Search", "SearchOnline", mSearchConfiguration.SearchAutodeskOnline);
            config.WriteProperty("Search", "SearchOnlineNumResults", mSearchConfiguration.SearchAutodeskOnlineNumResults);
            // The collection replaces its whole sub key, so units the user removed do not survive
            // the save.
            mSearchConfiguration.mSearchResultUnitCollection.SaveToRegistry(config);

            config.WriteProperty("CommCenter", "HideOldResults", mCommCenterConfiguration.IsHideOldResults);
            config.WriteProperty("CommCenter", "OldDays", mCommCenterConfiguration.OldDays);
            // After a save the user key holds a copy of these two values, and that copy then
            // shadows any later change in the CAD manager's values at load time.
            config.WriteProperty("CommCenter", "CadMgrLocation", mCommCenterConfiguration.CadMgrLocation);
            config.WriteProperty("CommCenter", "CadMgrDisplayName", mCommCenterConfiguration.CadMgrDisplayName);

            mAutodeskChannelConfiguration.mAutodeskChannelUnitCollection.SaveToRegistry(config);

            BalloonPanelConfiguration b = mBalloonConfiguration;
            config.WriteProperty("Balloon", "Enable", b.IsEnableBalloon);
            config.WriteProperty("Balloon", "CADManChannel", b.IsBalloonForCADManChannel);
            config.WriteProperty("Balloon", "NewSoftwareUpdates", b.IsBalloonForNewSoftwareUpdates);
            config.WriteProperty("Balloon", "ProductSupport", b.IsBalloonForProductSupport);
            config.WriteProperty("Balloon", "RSSFeeds", b.IsBalloonForRSSFeeds);
            config.WriteProperty("Balloon", "DidYouKnowMessage", b.IsBalloonForDidYouKnowMessage);
            config.WriteProperty("Balloon", "DisplaySecond", b.DisplaySecond);
            config.WriteProperty("Balloon", "Transparency", b.Transparency);

            mRSSConfiguration.mRSSUnitCollection.SaveToRegistry(config);
        }
    }

    public class GeneralPanelConfiguration
    {
        public PollingFrequency PollingFrequency;
        public bool AnimateEffect;
    }

    public class SearchResultPanelConfiguration
    {
        public bool EnableCustomSearchLocations;
        public bool SearchAllLanguages;
        public bool SearchAutodeskOnline;
        public int SearchAutodeskOnlineNumResults;
        /// <summary>
        /// Set from the machine settings at load and shown beside the user's own list below.
        /// </summary>
        public ConfigurationUnitCollection CADMgrSearchResultUnitCollection;
        /// <summary>
        /// Names the registry sub key that holds the user's search locations.
        /// </summary>
        public ConfigurationUnitCollection mSearchResultUnitCollection = new ConfigurationUnitCollection("SearchResults");
    }

    public class CommCenterPanelConfiguration
    {
        public bool IsHideOldResults;
        public int OldDays;
        public bool CadMgrChannelEnabled;
        public string CadMgrLocation;
        public string CadMgrDisplayName;
    }

    public class AutodeskChannelPanelConfiguration
    {
        /// <summary>
        /// Uses the same "Channels" sub key name as the collections that CommCntrSource builds from
        /// the service.
        /// </summary>
        public ConfigurationUnitCollection mAutodeskChannelUnitCollection = new ConfigurationUnitCollection("Channels");
    }

    public class BalloonPanelConfiguration
    {
        public bool IsEnableBalloon;
        public bool IsBalloonForCADManChannel;
        public bool IsBalloonForNewSoftwareUpdates;
        public bool IsBalloonForProductSupport;
        public bool IsBalloonForRSSFeeds;
        public bool IsBalloonForDidYouKnowMessage;
        public int DisplaySecond;
        public int Transparency;
    }

    public class RSSPanelConfiguration
    {
        public bool EnableRSS;
        public bool EnableCustomRssFeeds;
        public ConfigurationUnitCollection CADMgrRSSUnitCollection;
        public ConfigurationUnitCollection mRSSUnitCollection = new ConfigurationUnitCollection("RSSFeeds");
    }

    /// <summary>
    /// The CAD manager's channel: whether it is on, its feed address and display name.
    /// </summary>
    public class CADMgrCommCenterConfiguration
    {
        /// <summary>
        /// The initial values serve as the defaults when the machine key or value is missing.
        /// </summary>
        public bool mEnableCadMgrChannel = true;
        public string mLocation = "";
        public string mDisplayName = "";

        private string mRootKey = "";

        public CADMgrCommCenterConfiguration(string rootKey)
        {
            mRootKey = rootKey;
        }

        /// <summary>
        /// Reads the root key itself on the local-machine hive. Each field's current value is its
        /// own default, so a second call keeps earlier values that are now missing.
        /// </summary>
        public void LoadFromRegistry()
        {
            ConfigManager config = new ConfigManager(mRootKey, true);
            mEnableCadMgrChannel = Convert.ToBoolean(config.ReadProperty("", "EnableCadMgrChannel", mEnableCadMgrChannel));
            mLocation = (string)config.ReadProperty("", "CadMgrChannelLocation", mLocation);
            mDisplayName = (string)config.ReadProperty("", "CadMgrChannelName", mDisplayName);
        }
    }
}
