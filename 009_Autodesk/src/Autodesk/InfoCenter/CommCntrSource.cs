using System;
using System.Net;
using System.Text;
using System.Xml;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// The communication center service: the channels it offers for the user's region, and the
    /// user's sign-up to them. Each channel is an RSS feed. The service's address is the user's
    /// setting CommCenterUrl.
    /// </summary>
    public class CommCntrSource
    {
        private ConfigManager mConfig;

        public CommCntrSource(ConfigManager config)
        {
            mConfig = config;
        }

        private string ServiceUrl
        {
            get { return (string)mConfig.ReadProperty("", "CommCenterUrl", ""); }
        }

        /// <summary>
        /// The region whose channels are offered, kept with the user's settings.
        /// </summary>
        public string CountryCode
        {
            get { return (string)mConfig.ReadProperty("CommCenter", "CountryCode", "US"); }
            set { mConfig.WriteProperty("CommCenter", "CountryCode", value); }
        }

        /// <summary>
        /// False, with the reason logged, when the service cannot be reached.
        /// </summary>
        public bool GetChannels(out ConfigurationUnitCollection channels)
        {
            channels = new ConfigurationUnitCollection("Channels");
            if (string.IsNullOrEmpty(ServiceUrl)) return false;
            try
            {
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                {
                    doc.LoadXml(client.DownloadString(ServiceUrl + "/channels?country=" + Uri.EscapeDataString(CountryCode)));
                }
                foreach (XmlElement e in doc.SelectNodes("/channels/channel"))
                {
                    channels.Add(new ConfigurationUnit(channels.SubKey, e.GetAttribute("name"), e.GetAttribute("group"), e.GetAttribute("url"),
                        e.GetAttribute("description"), "", 5, e.GetAttribute("checked") == "true"));
                }
                return true;
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(ServiceUrl + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Tells the service which of the channels the user takes.
        /// </summary>
        public void SignUpChannels(ConfigurationUnitCollection channels)
        {
            StringBuilder xml = new StringBuilder("<channels>");
            foreach (ConfigurationUnit unit in channels)
            {
                xml.AppendFormat("<channel url=\"{0}\" checked=\"{1}\" />", System.Security.SecurityElement.Escape(unit.Url), unit.Checked ? "true" : "false");
            }
            xml.Append("</channels>");
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.UploadString(ServiceUrl + "/signup", xml.ToString());
                }
            }
            catch (Exception ex)
            {
                InfoLog.AppendMessage(ServiceUrl + ": " + ex.Message);
            }
        }
    }
}
