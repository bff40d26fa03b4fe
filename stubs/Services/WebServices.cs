// Stand-in for the web services the InfoCenter talks to: a web search service (SOAP), a communication center
// service (channels and sign-up) and RSS feeds, served by one HttpListener on 127.0.0.1, started on demand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace HostStandIn
{
    public static class WebServices
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Search = "http://www.autodesk.com/product/search/1";

        /// <summary>The documents the search service searches: title, text, content type.</summary>
        public static readonly List<string[]> Documents = new List<string[]>
        {
            new[] { "Creating layers", "Layers organize the objects of a drawing by function and give them colour and linetype.", "Documentation" },
            new[] { "Plotting a layout", "A layout is plotted with its viewports at the scale of each viewport.", "Documentation" },
            new[] { "Interference checking", "Solids that overlap are found and their interference is shown as new solids.", "Knowledge Base" },
        };

        /// <summary>The channels the communication center offers: name, group, description, feed; and those signed up to.</summary>
        public static readonly List<string[]> Channels = new List<string[]> { new[] { "Product Support", "Product Support", "Support news", "support" } };
        public static readonly HashSet<string> SignedUp = new HashSet<string>();

        /// <summary>The RSS feeds by name: their items' titles.</summary>
        public static readonly Dictionary<string, List<string>> Feeds = new Dictionary<string, List<string>>
        {
            { "support", new List<string> { "Service pack 1 available" } },
            { "news", new List<string> { "Welcome" } },
        };

        private static HttpListener listener;

        /// <summary>The base address, http://127.0.0.1:port; null until started.</summary>
        public static string Url { get; private set; }

        /// <summary>Starts the services on the given loopback port when it is free, else on a free one, once; returns the base address.</summary>
        public static string Start(int port = 0)
        {
            if (listener != null) return Url;
            TcpListener probe = new TcpListener(IPAddress.Loopback, port);
            try { probe.Start(); }
            catch (SocketException) { probe = new TcpListener(IPAddress.Loopback, 0); probe.Start(); }
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener = new HttpListener();
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return Url;
        }

        public static string FeedUrl(string name) => Url + "/feeds/" + name;

        private static void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string reply, type = "text/xml";
                try
                {
                    lock (Feeds)
                    {
                        if (path == "/search") reply = Answer(XDocument.Parse(body));
                        else if (path == "/channels") reply = ChannelList();
                        else if (path == "/signup") reply = SignUp(XDocument.Parse(body));
                        else if (path.StartsWith("/feeds/") && Feeds.ContainsKey(path.Substring(7))) reply = Rss(path.Substring(7));
                        else if (path.StartsWith("/docs/")) { reply = "<html><body>" + path + "</body></html>"; type = "text/html"; }
                        else { context.Response.StatusCode = 404; reply = ""; }
                    }
                }
                catch (XmlException ex) { context.Response.StatusCode = 400; reply = ex.Message; type = "text/plain"; }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = type + "; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>searchContent: the documents whose title or text holds the search text (none for empty text), or an error when none does.</summary>
        private static string Answer(XDocument request)
        {
            string text = request.Descendants("searchText").First().Value;
            int count = int.Parse(request.Descendants("noOfResults").Select(e => e.Value).FirstOrDefault() ?? "10");
            var found = Documents.Where(d => text.Trim() != "" && (d[0] + " " + d[1]).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0).Take(count).ToList();
            XElement response = new XElement(Search + "SearchResponse");
            if (found.Count == 0)
                response.Add(new XElement("error", new XElement("errorCode", 1), new XElement("errorMessage", "No results found for \"" + text + "\".")));
            foreach (string[] d in found)
                response.Add(new XElement("searchResults", new XElement("contentCode", 0), new XElement("contentType", d[2]),
                    new XElement("resultText", d[1]), new XElement("resultTitle", d[0]),
                    new XElement("subscriptionContent", false), new XElement("url", Url + "/docs/" + Documents.IndexOf(d))));
            response.Add(new XElement("subscriptionUser", false));
            return new XDocument(new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Search + "searchContentResponse", response)))).ToString();
        }

        private static string ChannelList() => new XElement("channels", Channels.Select(c => new XElement("channel",
            new XAttribute("name", c[0]), new XAttribute("group", c[1]), new XAttribute("description", c[2]),
            new XAttribute("url", FeedUrl(c[3])), new XAttribute("checked", SignedUp.Contains(FeedUrl(c[3])) ? "true" : "false")))).ToString();

        private static string SignUp(XDocument request)
        {
            foreach (XElement channel in request.Root.Elements("channel"))
            {
                if ((string)channel.Attribute("checked") == "true") SignedUp.Add((string)channel.Attribute("url"));
                else SignedUp.Remove((string)channel.Attribute("url"));
            }
            return "<ok />";
        }

        private static string Rss(string name) => new XElement("rss", new XAttribute("version", "2.0"), new XElement("channel",
            new XElement("title", name), new XElement("link", FeedUrl(name)), new XElement("description", "The " + name + " feed"),
            Feeds[name].Select((title, i) => new XElement("item", new XElement("title", title),
                new XElement("link", Url + "/docs/" + name + "-" + i), new XElement("description", title))))).ToString();
    }
}
