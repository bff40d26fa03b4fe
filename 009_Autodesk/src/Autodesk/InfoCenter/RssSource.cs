using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// An RSS 2.0 feed: its channel's name and description, and its items as results.
    /// </summary>
    public class RssSource
    {
        private string mName;
        private string mUrl;

        public RssSource(string name, string url)
        {
            mName = name;
            mUrl = url;
        }

        /// <summary>
        /// True when the address serves an RSS channel; its title and description come back.
        /// Otherwise the name given and an empty description, and the reason is logged.
        /// </summary>
        public bool ValidateFeed(out string name, out string description)
        {
            name = mName;
            description = "";
            XmlNode channel = LoadChannel();
            if (channel == null) return false;
            name = Text(channel, "title");
            description = Text(channel, "description");
            return true;
        }

        /// <summary>
        /// The feed's items as results of the given group, the feed's name as their category.
        /// </summary>
        internal List<ResultItem> GetItems(string group)
        {
            List<ResultItem> items = new List<ResultItem>();
            XmlNode channel = LoadChannel();
            if (channel == null) return items;
            foreach (XmlNode node in channel.SelectNodes("item"))
            {
                ResultItem item = new ResultItem(group, mName, Text(node, "title"), Text(node, "link"), ResultType.WebUrl);
                item.Description = Text(node, "description");
                items.Add(item);
            }
            return items;
        }

        private XmlNode LoadChannel()
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Prohibit;
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                using (XmlReader reader = XmlReader.Create(new StringReader(client.DownloadString(mUrl)), settings))
                {
                    doc.Load(reader);
                }
                XmlNode channel = doc.SelectSingleNode("/rss/channel");
                if (channel == null) InfoLog.AppendMessage("No RSS channel at " + mUrl);
                return channel;
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(mUrl + ": " + ex.Message);
                return null;
            }
        }

        private static string Text(XmlNode node, string child)
        {
            XmlNode n = node.SelectSingleNode(child);
            return n == null ? "" : n.InnerText;
        }
    }
}
