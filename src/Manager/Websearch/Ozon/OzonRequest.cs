/*
 * Runs keyword searches against a web search service whose base address comes from application
 * settings, keeps the returned XML items, and copies fields of a chosen item into a Movie, Music,
 * Game, Software or Book entry. ItemSearch builds the query from the keywords and the category
 * given to the constructor, stores the item nodes in Itemlist and returns titles whose ids are
 * positions in that list. Each ItemLookUp overload parses such an id and reads the node at that
 * position, so a search must come first, and a later search changes what every earlier id points
 * to. Repeating the same keywords reuses the previous result until ClearSearchBuffer resets the
 * stored keywords.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using MediaBase.Data;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Manager.Websearch.Ozon
{
    internal class OzonRequest : IRequest
    {
        #region urls

        /// <summary>
        /// Base address to which ItemSearch appends the search text and category as query
        /// parameters.
        /// </summary>
        private readonly string URL = MediaBase.Properties.Settings.Default.OzonUrl;
        private readonly string SEARCHTAG = "searchText=";
        private readonly string INDEXTAG = "&searchContext=";
        /// <summary>
        /// Category sent as the searchContext parameter; ItemSearch also checks it for the
        /// substrings soft, music and book to pick the extra field shown in result titles.
        /// </summary>
        private readonly string INDEX;

        #endregion urls

        # region abstract var

        public string SEARCH_NAME { get { return "Ozon.ru"; } }
        /// <summary>
        /// Reported as false, in line with VersionSearch, which always throws.
        /// </summary>
        public bool HAS_VERSIONS { get { return false; } }

        #endregion abstract var

        # region variablen

        /// <summary>
        /// Item nodes from the latest search; the ids handed out by ItemSearch are indexes into
        /// this list, and every ItemLookUp overload reads from it.
        /// </summary>
        private XmlNodeList Itemlist { get; set; }
        /// <summary>
        /// Keywords of the last completed search, compared with new keywords to decide whether
        /// TitleList can be reused.
        /// </summary>
        private string searchedKeywords { get; set; }
        private List<NameIdContainer> TitleList { get; set; }
        
        #endregion variablen


        public OzonRequest(string category)
        {
            INDEX = category;
        }

        #region searches

        /// <summary>
        /// Returns the cached TitleList when the keywords equal the last searched ones. Otherwise
        /// it requests URL + searchText= + percent-encoded keywords + &amp;searchContext= +
        /// category, and turns each SearchItems node into an entry whose Id is its position as a
        /// string, starting at 0.
        /// </summary>
        public List<NameIdContainer> ItemSearch(string keywords)
        {
            if (keywords == searchedKeywords)
            {
                return TitleList;
            }
            TitleList = new List<NameIdContainer>();

            string url = URL + SEARCHTAG;
            url += Utils.PercentEncodeRfc3986(keywords);
            url += INDEXTAG + INDEX;

            XmlDocument doc = Utils.ReadURLToXML(url);
            Itemlist = doc.GetElementsByTagName("SearchItems");
            for (int i = 0; i < Itemlist.Count; i++)
            {
                var resultItem = new NameIdContainer();
                resultItem.Title = Itemlist[i]["Name"].InnerText;
                resultItem.Id = i.ToString();
                TitleList.Add(resultItem);
                // The bracketed field changes only the displayed title: for a category containing
                // book, Name Dune with Author Herbert becomes Dune  [Herbert]. ItemLookUp reads
                // Name again, so the bracket never reaches the filled entry.
                if (INDEX.Contains("soft"))
                {
                    XmlNode media = Itemlist[i]["Media"];
                    if (media != null)
                    {
                        resultItem.Title = resultItem.Title + "  [" + media.InnerText + "]";
                    }
                }
                if (INDEX.Contains("music"))
                {
                    XmlNode author = Itemlist[i]["Author"];
                    if (author != null)
                    {
                        resultItem.Title = resultItem.Title + "  [" + author.InnerText + "]";
                    }
                }
                if (INDEX.Contains("book"))
                {
                    XmlNode author = Itemlist[i]["Author"];
                    if (author != null)
                    {
                        resultItem.Title = resultItem.Title + "  [" + author.InnerText + "]";
                    }
                }

            }

            // Stored only after the loop completes, so a search that throws part way does not mark
            // these keywords as cached.
            searchedKeywords = keywords;
            return TitleList;
        }

        /// <summary>
        /// With the stored keywords emptied, the next search with non-empty keywords goes to the
        /// service again, even if they match the last ones.
        /// </summary>
        public void ClearSearchBuffer()
        {
            searchedKeywords = string.Empty;
        }

        #endregion searches

        #region item fills

        /// <summary>
        /// Takes the text of the child named key only when that child exists and either the
        /// overwrite preference is set or entry is null or empty; otherwise entry comes back
        /// unchanged. For example, an empty entry with child text 2001 gives 2001, while entry 1999
        /// with the preference off stays 1999.
        /// </summary>
        private string getKey(string entry, string key, XmlNode node)
        {
            XmlNode text = node[key];

            if (text != null)
            {
                if (Preferences.IsOverwriteInfo || entry == null || entry == string.Empty)
                {
                    entry = text.InnerText;
                }
            }

            return entry;
        }

        /// <summary>
        /// Downloads the picture only when there is no image yet or overwriting is allowed. The
        /// Picture URL is rewritten by removing small/ and swapping .gif for .jpg, so
        /// .../small/42.gif becomes .../42.jpg. Any exception, including a missing Picture child or
        /// a failed download, is caught, and the image passed in is returned.
        /// </summary>
        private byte[] setImage(byte[] img, XmlNode imagenode)
        {
            if (imagenode == null)
            {
                return img;
            }
            if (img == null || Preferences.IsOverwriteInfo)
            {
                try
                {
                    string url = imagenode["Picture"].InnerText;
                    url = url.Replace("small/", string.Empty).Replace(".gif", ".jpg");
                    var webClient = new WebClient { Proxy = new WebProxy() };
                    img = webClient.DownloadData(url);
                }
                catch { }
            }

            return img;
        }

        /// <summary>
        /// Maps Name to Title, Author to Director, Media to Format, Year to Year and Annotation to
        /// Notes, each through getKey so existing values survive unless overwriting is on. An id at
        /// or past the end of Itemlist returns the movie untouched.
        /// </summary>
        public Movie ItemLookUp(Movie movie, string id)
        {
            int number = int.Parse(id);
            if (number >= Itemlist.Count)
            {
                return movie;
            }
            XmlNode smallitem = Itemlist[number];
            try
            {
                movie.Title = getKey(movie.Title, "Name", smallitem);
                movie.Director = getKey(movie.Director, "Author", smallitem);
                movie.Format = getKey(movie.Format, "Media", smallitem);
                movie.Year = getKey(movie.Year, "Year", smallitem);
                string ret = getKey(movie.Notes, "Annotation", smallitem);
                // Bold tags in lower and upper case are dropped and <br> becomes a line break; any
                // other markup stays in the notes.
                movie.Notes = ret.Replace("<b>", string.Empty).Replace("</b>", string.Empty).Replace("<B>", string.Empty).Replace("</B>", string.Empty).Replace("<br>", Environment.NewLine);
                movie.ProductImageOriginal = setImage(movie.ProductImageOriginal, smallitem);

                return movie;
            }
            catch
            {
                // Any failure in the mapping is replaced by an exception that carries only the
                // localized format error text, so callers get the same message whatever went
                // wrong.
                string message = string.Empty;
                var loc = new LocTextExtension("MediaBase:Language:ErrorFormat");
                loc.ResolveLocalizedValue(out message);
                throw (new Exception(message));
            }
        }
        /// <summary>
        /// Same mapping as the movie overload, except that Author goes to Artist.
        /// </summary>
        public Music ItemLookUp(Music music, string id)
        {
            int number = int.Parse(id);
            if (number >= Itemlist.Count)
            {
                return music;
            }
            XmlNode smallitem = Itemlist[number];
            try
            {
                music.Title = getKey(music.Title, "Name", smallitem);
                music.Artist = getKey(music.Artist, "Author", smallitem);
                music.Format = getKey(music.Format, "Media", smallitem);
                music.Year = getKey(music.Year, "Year", smallitem);

                string ret = getKey(music.Notes, "Annotation", smallitem);
                music.Notes = ret.Replace("<b>", string.Empty).Replace("</b>", string.Empty).Replace("<B>", string.Empty).Replace("</B>", string.Empty).Replace("<br>", Environment.NewLine);
                music.ProductImageOriginal = setImage(music.ProductImageOriginal, smallitem);

                return music;
            }
            catch
            {
                string message = string.Empty;
                var loc = new LocTextExtension("MediaBase:Language:ErrorFormat");
                loc.ResolveLocalizedValue(out message);
                throw (new Exception(message));
            }
        }
        /// <summary>
        /// Games take Media as System and read no Author; Format is not set here.
        /// </summary>
        public Game ItemLookUp(Game game, string id)
        {
            int number = int.Parse(id);
            if (number >= Itemlist.Count)
            {
                return game;
            }
            XmlNode smallitem = Itemlist[number];
            try
            {
                game.Title = getKey(game.Title, "Name", smallitem);
                game.System = getKey(game.System, "Media", smallitem);
                game.Year = getKey(game.Year, "Year", smallitem);
                string ret = getKey(game.Notes, "Annotation", smallitem);
                game.Notes = ret.Replace("<b>", string.Empty).Replace("</b>", string.Empty).Replace("<B>", string.Empty).Replace("</B>", string.Empty).Replace("<br>", Environment.NewLine);
                game.ProductImageOriginal = setImage(game.ProductImageOriginal, smallitem);

                return game;
            }
            catch
            {
                string message = string.Empty;
                var loc = new LocTextExtension("MediaBase:Language:ErrorFormat");
                loc.ResolveLocalizedValue(out message);
                throw (new Exception(message));
            }
        }
        /// <summary>
        /// Software keeps Media as Format and reads no Author.
        /// </summary>
        public Software ItemLookUp(Software software, string id)
        {
            int number = int.Parse(id);
            if (number >= Itemlist.Count)
            {
                return software;
            }
            XmlNode smallitem = Itemlist[number];
            try
            {
                software.Title = getKey(software.Title, "Name", smallitem);
                software.Format = getKey(software.Format, "Media", smallitem);
                software.Year = getKey(software.Year, "Year", smallitem);
                string ret = getKey(software.Notes, "Annotation", smallitem);
                software.Notes = ret.Replace("<b>", string.Empty).Replace("</b>", string.Empty).Replace("<B>", string.Empty).Replace("</B>", string.Empty).Replace("<br>", Environment.NewLine);
                software.ProductImageOriginal = setImage(software.ProductImageOriginal, smallitem);

                return software;
            }
            catch
            {
                string message = string.Empty;
                var loc = new LocTextExtension("MediaBase:Language:ErrorFormat");
                loc.ResolveLocalizedValue(out message);
                throw (new Exception(message));
            }
        }
        /// <summary>
        /// Books map Author to Author and otherwise follow the movie overload.
        /// </summary>
        public Book ItemLookUp(Book book, string id)
        {
            int number = int.Parse(id);
            if (number >= Itemlist.Count)
            {
                return book;
            }
            XmlNode smallitem = Itemlist[number];
            try
            {
                book.Title = getKey(book.Title, "Name", smallitem);
                book.Author = getKey(book.Author, "Author", smallitem);
                book.Format = getKey(book.Format, "Media", smallitem);
                book.Year = getKey(book.Year, "Year", smallitem);
                string ret = getKey(book.Notes, "Annotation", smallitem);
                book.Notes = ret.Replace("<b>", string.Empty).Replace("</b>", string.Empty).Replace("<B>", string.Empty).Replace("</B>", string.Empty).Replace("<br>", Environment.NewLine);
                book.ProductImageOriginal = setImage(book.ProductImageOriginal, smallitem);

                return book;
            }
            catch
            {
                string message = string.Empty;
                var loc = new LocTextExtension("MediaBase:Language:ErrorFormat");
                loc.ResolveLocalizedValue(out message);
                throw (new Exception(message));
            }

        }

        #endregion item fills

        #region version search

        public List<NameIdContainer> VersionSearch(string id)
        {
            throw new NotSupportedException();
        }
        #endregion version search
    }
}
