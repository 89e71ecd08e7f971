/*
 * Searches a Google Data feed for books and fills Book entries from a chosen result. ItemSearch
 * queries the feed URL from settings and returns title and entry-id pairs. ItemLookUp treats such
 * an id as a URL, reads it as XML and copies its fields into the book through getKey and setImage.
 * Both helpers follow Preferences.IsOverwriteInfo: they replace an existing value only when that
 * setting is on or the value is empty. The other media lookups and VersionSearch throw
 * NotSupportedException.
 */
namespace MediaBase.Manager.Websearch.Google
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using MediaBase.Data;
    using System.Xml;
    using WPFLocalizeExtension.Extensions;
    using MediaBase.Manager.Websearch;
    using global::Google.GData.Client;

    class GoogleBooksRequest : IRequest
    {
        public string SEARCH_NAME
        {
            get
            {
                return "Google Books";
            }
        }
        
        public bool HAS_VERSIONS
        {
            get
            {
                return false;
            }
        }
        
        private XmlNodeList Itemlist { get; set; }
        
        private string URL = MediaBase.Properties.Settings.Default.GoogleBooksUrl;
        
        private string searchedKeywords { get; set; }
        
        private List<NameIdContainer> TitleList { get; set; }

        public GoogleBooksRequest()
        {

        }

        public List<NameIdContainer> ItemSearch(string keywords)
        {
            // Keywords equal to searchedKeywords return the stored TitleList with no query. Any
            // other keywords replace TitleList with a new list built from the feed entries.
            if (keywords == searchedKeywords)
            {
                return TitleList;
            }
            else
            {
                TitleList = new List<NameIdContainer>();

                FeedQuery query = new FeedQuery();

                Service service = new Service("cl", "Library");

                query.Uri = new Uri(URL);
                query.Query = keywords;

                AtomFeed feed = service.Query(query);

                for (int i = 0; i < feed.Entries.Count; i++)
                {
                    AtomEntry entry = feed.Entries[i];
                    NameIdContainer tmp = new NameIdContainer();
                    tmp.Title = entry.Title.Text;
                    tmp.Id = entry.Id.Uri.Content;

                    TitleList.Add(tmp);
                }
            }

            return TitleList;
        }

        public void ClearSearchBuffer()
        {
            // Resets only the stored keywords to an empty string; TitleList itself is kept.
            this.searchedKeywords = string.Empty;
        }

        /// <summary>
        /// Returns the text of node's first child element named key when that child exists and
        /// either overwrite is on or entry is null or empty. Otherwise entry comes back unchanged.
        /// Example: a Title of "Dune" with overwrite off stays "Dune".
        /// </summary>
        private string getKey(string entry, string key, XmlNode node)
        {
            if (node[key] != null)
            {
                if (Preferences.IsOverwriteInfo || entry == null || entry == string.Empty)
                {
                    entry = node[key].InnerText;
                }
            }

            return entry;
        }

        /// <summary>
        /// Keeps img when no URL was found, or when an image already exists and overwrite is off.
        /// Any download error is swallowed, so img stays as it was.
        /// </summary>
        private byte[] setImage(byte[] img, string image)
        {
            if (image == null)
            {
                return img;
            }

            if (img == null || Preferences.IsOverwriteInfo)
            {
                WebClient td;
                try
                {
                    string imageUrl = image;
                    imageUrl = imageUrl.Replace("&amp;", "&");
                    imageUrl = imageUrl.Replace("zoom=5", "zoom=3");

                    td = new WebClient();
                    td.Proxy = new WebProxy();
                    img = td.DownloadData(imageUrl);
                }
                catch { }
            }
            return img;
        }

        public Book ItemLookUp(Book book, string id)
        {
            // Errors from fetching or parsing the URL, and a document with no entry element,
            // happen before the try below and so keep their original exception.
            XmlElement info = Utils.ReadURLToXML(id)["entry"];
            XmlNode isbn = null;
            XmlNode pages = null;
            string thumb = null;
            
            string authors = String.Empty;

            // Scans the entry's direct children once. A child whose text contains ISBN or pages is
            // kept, and the last match wins. Each dc:creator is appended with a trailing comma and
            // space. A link whose rel is the thumbnail relation supplies the image URL.
            foreach (XmlNode item in info)
            {
                if (item.InnerText.Contains("ISBN"))
                {
                    isbn = item;
                }
                if (item.InnerText.Contains("pages"))
                {
                    pages = item;
                }
                if (item.Name == "dc:creator")
                {
                    authors = authors + item.InnerText + ", ";
                }
                if (item.Name == "link")
                {
                    foreach (XmlAttribute att in item.Attributes)
	                {
		                 if (att.Name == "rel" && att.Value == "http://schemas.google.com/books/2008/thumbnail")
                         {
                             thumb = item.Attributes["href"].Value;
                         }
	                }
                }
            }
            try
            {
                book.Title = getKey(book.Title, "title", info);
                book.Format = getKey(book.Format, "dc:format", info);
                
                book.Year = getKey(book.Year, "dc:date", info);
                
                book.Language = getKey(book.Language, "dc:language", info);

                // Only the label and colons are removed: "ISBN:123" becomes ":123" and then "123".
                if (isbn != null)
                {
                    book.ISBN = isbn.InnerText;
                    book.ISBN = book.ISBN.Replace("ISBN", string.Empty).Replace(":", string.Empty);
                }
                
                // Only the word is removed, so "320 pages" becomes "320 " with its space still
                // there.
                if (pages != null)
                {
                    book.PageCount = pages.InnerText;
                    book.PageCount = book.PageCount.Replace("pages", string.Empty);
                }

                // Drops the final comma and space: "A, B, " becomes "A, B".
                if (authors != string.Empty)
                {
                    book.Author = authors.Substring(0, authors.Length - 2);
                }

                book.Publisher = getKey(book.Publisher, "dc:publisher", info);

                book.Genre = getKey(book.Genre, "dc:subject", info);

                string summary = getKey(book.Summary, "dc:description", info);
                if (summary != null)
                {
                    // Bold tags in either case are removed and lower-case br tags become line
                    // breaks; any other markup stays.
                    book.Summary = summary.Replace("<b>", string.Empty).Replace("</b>", string.Empty).Replace("<B>", string.Empty).Replace("</B>", string.Empty).Replace("<br>", Environment.NewLine).Replace("<br/>", Environment.NewLine);
                }
                book.ProductImageOriginal = setImage(book.ProductImageOriginal, thumb);

                return book;
            }
            catch (Exception)
            {
                // Any failure while assigning fields is replaced by a plain Exception carrying the
                // localized ErrorFormat text, and the original exception is not kept.
                string error = String.Empty;
                new LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out error);
                throw new Exception(error);
            }
        }

        /// <summary>
        /// Versions are not offered, which matches HAS_VERSIONS returning false.
        /// </summary>
        public List<NameIdContainer> VersionSearch(string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This source only serves books.
        /// </summary>
        public Movie ItemLookUp(Movie oldmovie, string id)
        {
            throw new NotSupportedException();
        }

        public Music ItemLookUp(Music oldmusic, string id)
        {
            throw new NotSupportedException();
        }

        public Game ItemLookUp(Game oldgame, string id)
        {
            throw new NotSupportedException();
        }

        public Software ItemLookUp(Software oldsoftware, string id)
        {
            throw new NotSupportedException();
        }
    }
}
