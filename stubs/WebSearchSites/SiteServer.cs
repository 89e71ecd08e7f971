// Stand-in for the web sources the program's look-ups ask: it answers each source's search,
// version and look-up requests from one catalogue file, in the format that source's parser in
// src/Manager/Websearch reads. The program reaches it through its application settings:
//   AmazonHost           127.0.0.1:PORT/amazon      (the domain and /onca/xml follow)
//   GoogleBooksUrl       http://127.0.0.1:PORT/google/books/feeds/volumes
//   OFDBPageUrl          http://127.0.0.1:PORT/ofdb/view.php?
//   OFDBImageUrl         http://127.0.0.1:PORT/ofdb/img/
//   OGDBUrl              http://127.0.0.1:PORT/ogdb/
//   OzonUrl              http://127.0.0.1:PORT/ozon/SearchWebService?
//   SoftonicSearchUrlXx  http://127.0.0.1:PORT/softonic/xx
//   SoftonicApiUrl       http://127.0.0.1:PORT/softonic-api/
//   YouTubeFeedUrl       http://127.0.0.1:PORT/youtube/feeds/videos?q=
//   YouTubeThumbnailUrl  http://127.0.0.1:PORT/youtube/vi/
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace WebSearchSites
{
    public class SiteServer
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace Dc = "http://purl.org/dc/terms";

        /// <summary>A blank 1x1 GIF, served for every picture a source links to.</summary>
        private static readonly byte[] Picture = Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");

        private readonly XElement catalogue;
        private readonly HttpListener listener = new HttpListener();

        public SiteServer(string cataloguePath, int port)
        {
            catalogue = XElement.Load(cataloguePath);
            Url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(Url);
        }

        public string Url { get; private set; }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Send(context, 500, "text/plain", e.Message);
                }
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            var query = HttpUtility.ParseQueryString(context.Request.Url.Query);
            string host = context.Request.Url.Authority;
            // Every .jpg, .gif or imageview.php request gets the same blank GIF, sent as
            // image/gif, whatever picture was asked for. The real sources send the actual cover,
            // in JPEG for the .jpg links.
            if (path.EndsWith(".jpg") || path.EndsWith(".gif") || path.Contains("/imageview.php"))
            {
                context.Response.ContentType = "image/gif";
                context.Response.OutputStream.Write(Picture, 0, Picture.Length);
                context.Response.Close();
            }
            else if (path.StartsWith("/amazon") && path.EndsWith("/onca/xml"))
                SendXml(context, Amazon(host, path.Substring(0, path.Length - "/onca/xml".Length), query));
            else if (path == "/google/books/feeds/volumes")
                SendXml(context, GoogleBooksFeed(host, query["q"]));
            else if (path.StartsWith("/google/books/feeds/volumes/"))
                SendXml(context, GoogleBooksEntry(host, path.Substring(path.LastIndexOf('/') + 1)));
            else if (path == "/ofdb/view.php")
                Send(context, 200, "text/html", Ofdb(query));
            else if (path == "/ogdb/index.php")
                Send(context, 200, "text/html", Ogdb(host, query));
            else if (path == "/ozon/SearchWebService")
                SendXml(context, Ozon(query["searchText"], query["searchContext"]));
            else if (path.StartsWith("/softonic/") && path.EndsWith("/xml/"))
                SendXml(context, SoftonicSearch(path.Split('/')[2], path.Split('/')[4]));
            else if (path.StartsWith("/softonic-api/"))
                SendXml(context, SoftonicProgram(host, path.Split('/')[2], path.Split('/')[4].Replace(".xml", string.Empty)));
            else if (path == "/youtube/feeds/videos")
                SendXml(context, YouTube(query["q"]));
            else
                Send(context, 404, "text/plain", "Not found: " + path);
        }

        /// <summary>True when every word of the keywords stands in the title, in any case.</summary>
        private static bool Matches(string title, string keywords)
        {
            string[] words = (keywords ?? string.Empty).Split(new[] { ' ', '-' }, StringSplitOptions.RemoveEmptyEntries);
            return words.Length > 0 && words.All(w => title.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private IEnumerable<XElement> Source(string name)
        {
            return catalogue.Element(name).Elements();
        }

        #region Amazon product API

        private XElement Amazon(string host, string prefix, System.Collections.Specialized.NameValueCollection query)
        {
            // As the product API does: the parameters, less the signature, sorted by name and
            // percent-encoded anew, signed with the secret key under the host and path.
            string secret = (string)catalogue.Element("amazon").Attribute("secret");
            string canonical = string.Join("&", query.AllKeys.Where(k => k != "Signature").OrderBy(k => k, StringComparer.Ordinal)
                .Select(k => Uri.EscapeDataString(k) + "=" + Uri.EscapeDataString(query[k])));
            // Only the signature is checked here: Timestamp and AWSAccessKeyId may be anything.
            // The real product API also refuses an expired Timestamp, and it answers a mismatch
            // with HTTP 403, while this error element comes back with status 200. The host line
            // signed here includes the /amazon prefix, so the program must sign with its
            // AmazonHost setting exactly as configured.
            if (query["Signature"] != Sign("GET\n" + host + prefix + "\n/onca/xml\n" + canonical, secret))
                return new XElement("ItemSearchErrorResponse", new XElement("Error",
                    new XElement("Code", "SignatureDoesNotMatch"),
                    new XElement("Message", "The request signature does not match the signature calculated from the request.")));

            string index = query["SearchIndex"] ?? "All";
            IEnumerable<XElement> items = query["Operation"] == "ItemLookup"
                ? Source("amazon").Where(i => (string)i.Element("ASIN") == query["ItemId"])
                : Source("amazon").Where(i => (index == "All" || (string)i.Attribute("SearchIndex") == index)
                    && Matches((string)i.Element("ItemAttributes").Element("Title"), query["Keywords"]));
            // The real API puts every element in its own XML namespace and adds request and
            // result-count elements. Here the elements carry no namespace, and Items holds only
            // the matched catalogue items, with their catalogue attributes removed.
            return new XElement(query["Operation"] + "Response",
                new XElement("Items", items.Select(i =>
                {
                    XElement item = new XElement(i);
                    item.RemoveAttributes();
                    string asin = (string)i.Element("ASIN");
                    item.AddFirst(new XElement("DetailPageURL", "http://" + host + prefix + "/dp/" + asin));
                    item.Add(new XElement("MediumImage", new XElement("URL", "http://" + host + "/images/" + asin + "-m.jpg")),
                        new XElement("LargeImage", new XElement("URL", "http://" + host + "/images/" + asin + "-l.jpg")));
                    return item;
                })));
        }

        private static string Sign(string text, string secret)
        {
            using (HMACSHA256 hmac = new HMACSHA256(Encoding.UTF8.GetBytes(secret)))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        #endregion

        #region Google Books

        private XElement GoogleBooksFeed(string host, string keywords)
        {
            return new XElement(Atom + "feed", new XAttribute(XNamespace.Xmlns + "dc", Dc),
                Source("googlebooks").Where(e => Matches((string)e.Element(Atom + "title"), keywords)).Select(e =>
                    new XElement(Atom + "entry",
                        new XElement(Atom + "id", "http://" + host + "/google/books/feeds/volumes/" + (string)e.Attribute("id")),
                        e.Element(Atom + "title"))));
        }

        private XElement GoogleBooksEntry(string host, string id)
        {
            XElement entry = new XElement(Source("googlebooks").First(e => (string)e.Attribute("id") == id));
            entry.RemoveAttributes();
            entry.Add(new XAttribute(XNamespace.Xmlns + "dc", Dc),
                new XElement(Atom + "id", "http://" + host + "/google/books/feeds/volumes/" + id),
                new XElement(Atom + "link", new XAttribute("rel", "http://schemas.google.com/books/2008/thumbnail"),
                    new XAttribute("href", "http://" + host + "/images/" + id + ".jpg")));
            return entry;
        }

        #endregion

        #region OFDB pages

        private string Ofdb(System.Collections.Specialized.NameValueCollection query)
        {
            StringBuilder page = new StringBuilder("<html><body>\n");
            switch (query["page"])
            {
                case "search":
                    int key = 0;
                    foreach (XElement film in Source("ofdb").Where(f => Matches((string)f.Attribute("title"), query["q"])).Take(8))
                        page.AppendFormat("<a accesskey=\"{0}\" href=\"view.php?page=film&id={1}\">{2} ({3})</a><br />\n",
                            ++key, (string)film.Attribute("id"), Html((string)film.Attribute("title")), (string)film.Attribute("year"));
                    break;
                case "releases":
                    foreach (XElement release in OfdbFilm(query["id"]).Elements("release"))
                        page.AppendFormat("<a href=\"view.php?page=release&id={0}&vid={1}\">{2}</a><br />\n",
                            query["id"], (string)release.Attribute("vid"), Html((string)release.Attribute("title")));
                    break;
                case "film":
                    XElement f2 = OfdbFilm(query["id"]);
                    page.AppendFormat("<div class=\"cap\"><table><tr><td>Film</td><td>:</td><td>{0} ({1})</td></tr></table></div>\n",
                        Html((string)f2.Attribute("title")), (string)f2.Attribute("year"));
                    OfdbTags(page, f2);
                    break;
                case "release":
                    XElement r = OfdbFilm(query["id"]).Elements("release").First(e => (string)e.Attribute("vid") == query["vid"]);
                    page.AppendFormat("<img src=\"view.php?img={0}\" />\n", (string)r.Attribute("img"));
                    OfdbTags(page, r);
                    break;
            }
            return page.Append("</body></html>").ToString();
        }

        private XElement OfdbFilm(string id)
        {
            return Source("ofdb").First(f => (string)f.Attribute("id") == id);
        }

        /// <summary>Each label once, its values one per line.</summary>
        private static void OfdbTags(StringBuilder page, XElement item)
        {
            foreach (var tag in item.Elements("tag").GroupBy(t => (string)t.Attribute("label")))
                page.AppendFormat("<div class=\"bold2\">{0}</div>{1}\n<div class=\"normal\"></div>\n",
                    tag.Key, string.Join("<br />", tag.Select(t => Html(t.Value))));
        }

        #endregion

        #region OGDB pages

        private string Ogdb(string host, System.Collections.Specialized.NameValueCollection query)
        {
            StringBuilder page = new StringBuilder("<html><body><table>\n");
            switch (query["section"])
            {
                case "titleslist":
                    foreach (XElement title in Source("ogdb").Where(t => Matches((string)t.Attribute("name"), query["name"])))
                        page.AppendFormat("<tr><td><a href=\"http://{0}/ogdb/index.php?section=title&titleid={1}\">{2}</a></td></tr>\n",
                            host, (string)title.Attribute("id"), Html((string)title.Attribute("name")));
                    break;
                case "title":
                    foreach (XElement game in Source("ogdb").First(t => (string)t.Attribute("id") == query["titleid"]).Elements("game"))
                        page.AppendFormat("<tr><td><a href=\"index.php?section=game&amp;gameid={0}\">{1}</a></td><td rowspan=\"3\" class=\"system\">{2}</td></tr>\n",
                            (string)game.Attribute("id"), Html((string)game.Attribute("name")), (string)game.Attribute("system"));
                    break;
                case "game":
                    XElement g = Source("ogdb").Elements("game").First(e => (string)e.Attribute("id") == query["gameid"]);
                    foreach (var tag in g.Elements("tag").GroupBy(t => (string)t.Attribute("label")))
                        page.AppendFormat("<tr><td class=\"tbold\">{0}</td>\n<td class=\"tnorm\" width=\"*\">{1}</td></tr>\n",
                            tag.Key, string.Join("<br />", tag.Select(t => Html(t.Value))));
                    page.AppendFormat("<tr><td><a href=\"/imageview.php?image_id={0}&limit=0\">Front-Cover</a></td></tr>\n", (string)g.Attribute("id"));
                    break;
            }
            return page.Append("</table></body></html>").ToString();
        }

        #endregion

        #region Ozon, Softonic, YouTube

        private XElement Ozon(string keywords, string context)
        {
            return new XElement("SearchWebServiceResult",
                Source("ozon").Where(i => (string)i.Attribute("context") == context && Matches((string)i.Element("Name"), keywords))
                    .Select(i => { XElement item = new XElement(i); item.RemoveAttributes(); return item; }));
        }

        private XElement SoftonicSearch(string country, string keywords)
        {
            return new XElement("programs",
                Source("softonic").Where(p => (string)p.Attribute("country") == country && Matches((string)p.Element("name"), keywords))
                    .Select(p => new XElement("program", p.Attribute("id"), p.Element("name"))));
        }

        private XElement SoftonicProgram(string host, string country, string id)
        {
            XElement program = new XElement(Source("softonic").First(p => (string)p.Attribute("id") == id && (string)p.Attribute("country") == country));
            program.Attribute("country").Remove();
            program.Add(new XElement("img", "http://" + host + "/images/" + id + ".jpg"));
            return new XElement("response", program);
        }

        private XElement YouTube(string keywords)
        {
            // Each entry holds only an id, a title and an alternate link. The real YouTube feed
            // entries also carried author, publication and media elements.
            return new XElement(Atom + "feed",
                Source("youtube").Where(v => Matches((string)v.Element("title"), keywords)).Select(v =>
                    new XElement(Atom + "entry",
                        new XElement(Atom + "id", "tag:youtube.com,2008:video:" + (string)v.Attribute("id")),
                        new XElement(Atom + "title", (string)v.Element("title")),
                        new XElement(Atom + "link", new XAttribute("rel", "alternate"),
                            new XAttribute("href", "http://www.youtube.com/watch?v=" + (string)v.Attribute("id") + "&feature=youtube_gdata")))));
        }

        #endregion

        private static string Html(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        private static void SendXml(HttpListenerContext context, XElement xml)
        {
            Send(context, 200, "text/xml", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + xml);
        }

        private static void Send(HttpListenerContext context, int status, string type, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = type + "; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
