// Stand-in for the Google.GData.Client library: only the members the program calls.
// A FeedQuery names a feed address and its query parameters; Service.Query fetches that Atom
// feed over HTTP and parses its entries.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

namespace Google.GData.Client
{
    public class FeedQuery
    {
        public FeedQuery()
        {
        }

        public FeedQuery(string baseUri)
        {
            if (!string.IsNullOrEmpty(baseUri))
                Uri = new Uri(baseUri);
        }

        public Uri Uri { get; set; }

        /// <summary>The full-text query, sent as q.</summary>
        public string Query { get; set; }

        /// <summary>1-based index of the first entry; sent when positive.</summary>
        public int StartIndex { get; set; }

        /// <summary>Most entries wanted; sent when positive.</summary>
        public int NumberToRetrieve { get; set; }

        /// <summary>The feed address with the query's parameters added.</summary>
        internal Uri BuildUri()
        {
            StringBuilder sb = new StringBuilder(Uri.AbsoluteUri);
            char sep = Uri.Query.Length > 0 ? '&' : '?';
            if (!string.IsNullOrEmpty(Query))
            {
                sb.Append(sep).Append("q=").Append(Uri.EscapeDataString(Query));
                sep = '&';
            }
            if (StartIndex > 0)
            {
                sb.Append(sep).Append("start-index=").Append(StartIndex);
                sep = '&';
            }
            if (NumberToRetrieve > 0)
                sb.Append(sep).Append("max-results=").Append(NumberToRetrieve);
            return new Uri(sb.ToString());
        }
    }

    public class Service
    {
        public Service(string serviceName, string applicationName)
        {
            userAgent = applicationName + " " + serviceName;
        }

        private readonly string userAgent;

        public AtomFeed Query(FeedQuery feedQuery)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.UserAgent] = userAgent;
                // An HTTP error status surfaces here as the WebClient's WebException. The
                // Google.GData.Client library reports it as a GDataRequestException.
                return AtomFeed.Parse(client.DownloadString(feedQuery.BuildUri()));
            }
        }
    }

    public class AtomFeed
    {
        private const string AtomNamespace = "http://www.w3.org/2005/Atom";

        public AtomFeed()
        {
            Entries = new List<AtomEntry>();
        }

        public List<AtomEntry> Entries { get; private set; }

        internal static AtomFeed Parse(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("a", AtomNamespace);
            AtomFeed feed = new AtomFeed();
            foreach (XmlNode node in doc.SelectNodes("/a:feed/a:entry", ns))
            {
                // Each entry gets only its title, id and alternate link. The library's AtomEntry
                // also parses content, authors, other links and dates, and those stay unset here.
                AtomEntry entry = new AtomEntry();
                XmlNode title = node.SelectSingleNode("a:title", ns);
                entry.Title.Text = title == null ? string.Empty : title.InnerText;
                XmlNode id = node.SelectSingleNode("a:id", ns);
                entry.Id.Uri.Content = id == null ? string.Empty : id.InnerText.Trim();
                XmlNode alternate = node.SelectSingleNode("a:link[@rel='alternate' or not(@rel)]/@href", ns);
                if (alternate != null)
                    entry.AlternateUri = new AtomUri(alternate.Value);
                feed.Entries.Add(entry);
            }
            return feed;
        }
    }

    public class AtomEntry
    {
        public AtomEntry()
        {
            Title = new AtomTextConstruct();
            Id = new AtomId();
        }

        public AtomTextConstruct Title { get; set; }

        public AtomId Id { get; set; }

        public AtomUri AlternateUri { get; set; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomId
    {
        public AtomId()
        {
            Uri = new AtomUri(string.Empty);
        }

        public AtomUri Uri { get; set; }
    }

    public class AtomUri
    {
        public AtomUri(string content)
        {
            Content = content;
        }

        public string Content { get; set; }
    }
}
