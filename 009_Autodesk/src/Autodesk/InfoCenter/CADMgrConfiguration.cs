/*
 * Reads InfoCenter settings for search results, Communication Center and RSS feeds, all under one
 * shared root key. CADMgrConfiguration builds one sub-configuration per area in its constructor.
 * Its LoadFromRegistry then loads each of them in a fixed order, first recreating any that is
 * null. The search and RSS loaders each open a ConfigManager on the root key, read two boolean
 * flags, then hand that same ConfigManager to their collection so the list entries come from the
 * same key.
 */
using Microsoft.Win32;

namespace Autodesk.InfoCenter
{
    public class CADMgrConfiguration
    {
        public CADMgrSearchResultConfiguration mSearchResultConfiguration;
        public CADMgrCommCenterConfiguration mCommCenterConfiguration;
        public CADMgrRSSConfiguration mRSSConfiguration;

        /// <summary>
        /// Passed unchanged to every sub-configuration, so all three read under the same root key.
        /// </summary>
        private string mRootKey = "";
        public CADMgrConfiguration(string rootKey)
        {
            mRootKey = rootKey;

            mSearchResultConfiguration = new CADMgrSearchResultConfiguration(mRootKey);

            mCommCenterConfiguration = new CADMgrCommCenterConfiguration(mRootKey);

            mRSSConfiguration = new CADMgrRSSConfiguration(mRootKey);
        }

        public void LoadFromRegistry()
        {
            // These fields are public and can be set to null from outside, so recreating a missing
            // one here keeps the load from failing on a null reference.
            if (mSearchResultConfiguration == null) 
                mSearchResultConfiguration = new CADMgrSearchResultConfiguration(mRootKey);
            mSearchResultConfiguration.LoadFromRegistry();

            if (mCommCenterConfiguration == null) 
                mCommCenterConfiguration = new CADMgrCommCenterConfiguration(mRootKey);
            mCommCenterConfiguration.LoadFromRegistry();

            if (mRSSConfiguration == null)
                mRSSConfiguration = new CADMgrRSSConfiguration(mRootKey);
            mRSSConfiguration.LoadFromRegistry();
        }
    }

    public class CADMgrSearchResultConfiguration
    {
        public bool mEnableOnlineSearch = true;
        public bool mEnableCustomizeSearch = true;
        
        public ConfigurationUnitCollection mSearchResultCollection;

        private string mRootKey = "";

        public CADMgrSearchResultConfiguration(string rootKey)
        {
            mRootKey = rootKey;
            mSearchResultCollection = new ConfigurationUnitCollection("SearchResults");
        }

        public void LoadFromRegistry()
        {
            ConfigManager config = new ConfigManager(mRootKey, true);

            try
            {
                // The current field value is passed as the default. If the value read can't be
                // converted, for example the text "yes", Convert.ToBoolean throws and the flag is
                // reset to true rather than to its earlier value.
                mEnableOnlineSearch = System.Convert.ToBoolean(config.ReadProperty("", "EnableSearchLocations", mEnableOnlineSearch));
            }
            catch
            {
                mEnableOnlineSearch = true;
            }

            try
            {
                mEnableCustomizeSearch = System.Convert.ToBoolean(config.ReadProperty("", "EnableCustomSearchLocations", mEnableCustomizeSearch));
            }
            catch
            {
                mEnableCustomizeSearch = true;
            }

            // The collection is read through the same ConfigManager as the flags above.
            if (mSearchResultCollection != null)
            {
                mSearchResultCollection.LoadFromRegistry(config);
            }
        }
    }

    public class CADMgrRSSConfiguration
    {
        public bool mEnableRSS = true;
        public bool mEnableCustomizeRSSFeeds = true;

        public ConfigurationUnitCollection mRssCollection;

        private string mRootKey = "";

        public CADMgrRSSConfiguration(string rootKey)
        {
            mRootKey = rootKey;

            mRssCollection = new ConfigurationUnitCollection("RSSFeeds");
        }


        public void LoadFromRegistry()
        {
            ConfigManager config = new ConfigManager(mRootKey, true);

            try
            {
                // Same rule as the search flags: an unconvertible value resets the flag to true.
                mEnableRSS = System.Convert.ToBoolean(config.ReadProperty("", "EnableRssFeeds", mEnableRSS));
            }
            catch
            {
                mEnableRSS = true;
            }

            try
            {
                mEnableCustomizeRSSFeeds = System.Convert.ToBoolean(config.ReadProperty("", "EnableCustomRssFeeds", mEnableCustomizeRSSFeeds));
            }
            catch
            {
                mEnableCustomizeRSSFeeds = true;
            }

            if (mRssCollection != null)
            {
                mRssCollection.LoadFromRegistry(config);
            }

        }
    }
}
