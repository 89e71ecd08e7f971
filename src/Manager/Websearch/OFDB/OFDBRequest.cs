/*
 * Searches the Online Film Datenbank website and scrapes its HTML pages with regular expressions
 * and substring cuts. ItemSearch finds titles by keyword. VersionSearch lists the releases of a
 * title id and remembers that id in searchedVersionId. ItemLookUp then loads the film page and the
 * chosen release page using that remembered id together with the release id, so VersionSearch must
 * run first for the same title. Existing movie values are kept unless they are blank or
 * Preferences.IsOverwriteInfo is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Controls;
using System.Windows.Threading;
using WPFLocalizeExtension.Engine;
using System.Collections.ObjectModel;
using MediaBase.Data.Structure;
using MediaBase.Manager.RatingManager;
using WPFLocalizeExtension.Extensions;
using System.Text.RegularExpressions;
using MediaBase.Data;

namespace MediaBase.Manager.Websearch.OFDB
{
    /* OFDB Extension
     * 
     * Features:
     *  - Search by Title
     *  - View by ID
     *  - Version Database
     */
    class OFDBRequest : IRequest
    {
        #region PRIVATE VARIABLES

        /// <summary>
        /// Read from the application settings on each access. Every request URL is this value with
        /// the tags below appended by plain concatenation.
        /// </summary>
        private static string PAGEURL { get { return MediaBase.Properties.Settings.Default.OFDBPageUrl; } }
        private static string SEARCHTAG = "q=";
        private static string SEARCHAPPENDIX = "&page=search";
        private static string VERSIONTAG = "page=releases&id=";
        private static string VERSIONDATATAG = "page=release&id=";
        private static string VERSIONDATAIDTAG = "&vid=";
        private static string MOVIETAG = "page=film&id=";
        private static string IMAGEURL { get { return MediaBase.Properties.Settings.Default.OFDBImageUrl; } }

        #endregion

        #region PRIVATE STRUCTURES

        /// <summary>
        /// Cache keys holding the last keywords and title id behind TitleList and VersionList.
        /// searchedVersionId also supplies the title id that GetMovieData and GetVersionData
        /// request.
        /// </summary>
        private string searchedKeywords { get; set; }
        private string searchedVersionId { get; set; }

        private List<NameIdContainer> TitleList { get; set; }
        private List<NameIdContainer> VersionList { get; set; }

        #endregion

        #region PUBLIC SETTINGS

        public string SEARCH_NAME { get { return "Online Film Datenbank"; } }
        public bool HAS_VERSIONS { get { return true; } }

        #endregion

        #region CONSTRUCTOR

        public OFDBRequest()
        {
            TitleList = new List<NameIdContainer>();
            VersionList = new List<NameIdContainer>();
        }

        #endregion

        #region SEARCH

        /// <summary>
        /// Asking again with the same keywords returns the same list instance without a request.
        /// Otherwise the list is cleared before the fetch, so a caller still holding the earlier
        /// result sees it change.
        /// </summary>
        public List<NameIdContainer> ItemSearch(string keywords)
        {
            if (searchedKeywords == keywords)
            {
                return TitleList;
            }
            TitleList.Clear();

            string searchurl = PAGEURL + SEARCHTAG + Utils.PercentEncodeRfc3986(keywords) + SEARCHAPPENDIX;

            // The download happens outside the try, so its failures reach the caller unchanged.
            string output = Utils.ReadURLToString(searchurl);

            try
            {
                // Only links with accesskey 1 to 8 are read, so at most eight titles come back,
                // and each key contributes only its first match.
                for (int i = 1; i < 9; i++)
                {
                    Regex rx = new Regex("<a accesskey=\"" + i + "\" href=\"(\\S)*\">");
                    if (rx.IsMatch(output))
                    {
                        NameIdContainer resultItem = new NameIdContainer();

                        Match m = rx.Match(output);
                        string tmppage = output.Substring(m.Index);
                        tmppage = tmppage.Substring(m.Length);
                        int stop = tmppage.IndexOf("</a>");
                        string title = tmppage.Substring(0, stop);

                        // The id is the text after "id=" in the matched tag, minus its last two
                        // characters. For example, a tag ending in id=123"> gives 123.
                        int start = m.Value.IndexOf("id=");
                        string id = m.Value.Substring(start + 3);
                        id = id.Substring(0, id.Length-2);

                        resultItem.Title = Utils.ParseHTMLtoText(title);
                        resultItem.Id = id;
                        TitleList.Add(resultItem);
                    }
                }

                // Kept only after a search that worked, so a failed one is fetched again.
                searchedKeywords = keywords;
                return TitleList;
            }
            catch
            {
                // Any parsing failure is replaced by a localized error text, and the original
                // exception is not passed on.
                string errorText = string.Empty;
                LocTextExtension l = new LocTextExtension("MediaBase:Language:ErrorFormat");
                l.ResolveLocalizedValue(out errorText);
                throw new Exception(errorText);
            }
        }

        /// <summary>
        /// Uses the same caching as ItemSearch, keyed by title id instead of keywords.
        /// </summary>
        public List<NameIdContainer> VersionSearch(string id)
        {
            if (searchedVersionId == id)
            {
                return VersionList;
            }

            VersionList.Clear();

            string searchurl = PAGEURL + VERSIONTAG + id;

            string output = Utils.ReadURLToString(searchurl);

            try
            {
                Regex rx = new Regex("<a href=\"view.php\\?page=release&id=(\\S)*&vid=(\\S)*\">");
                // Each pass cuts output past the matched link, so the next IsMatch finds the
                // following release link; the loop ends when no link remains.
                while (rx.IsMatch(output))
                {
                    NameIdContainer resultItem = new NameIdContainer();
                    Match m = rx.Match(output);
                    output = output.Substring(m.Index);
                    output = output.Substring(m.Length);

                    string title = output.Substring(0, output.IndexOf("</a>"));

                    // The release id is the text after "vid=" minus its closing quote and '>'. For
                    // example, &vid=456"> gives 456.
                    int start = m.Value.IndexOf("vid=");
                    string Newid = m.Value.Substring(start + 4);
                    Newid = Newid.Substring(0, Newid.Length-2);

                    resultItem.Title = Utils.ParseHTMLtoText(title);
                    resultItem.Id = Newid;
                    VersionList.Add(resultItem);
                }

                searchedVersionId = id;
                return VersionList;
            }
            catch
            {
                string errorText = string.Empty;
                LocTextExtension l = new LocTextExtension("MediaBase:Language:ErrorFormat");
                l.ResolveLocalizedValue(out errorText);
                throw new Exception(errorText);
            }
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// The URL is IMAGEURL, then the image number without its last three characters as a
        /// folder, then the number followed by "_f.jpg". For example, "12345" gives IMAGEURL +
        /// "12/12345_f.jpg". Any failure, such as a number shorter than three characters, returns
        /// null.
        /// </summary>
        private byte[] GetImage(string imgNr)
        {
            try
            {
                imgNr = IMAGEURL + imgNr.Substring(0, imgNr.Length-3) + "/" + imgNr + "_f.jpg";
                WebClient client = new WebClient();
                client.Proxy = new WebProxy();
                byte[] output = client.DownloadData(imgNr);
                return output;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the text inside the first div of class "cap", then the part after its third
        /// &lt;td&gt;, up to one character before the next &lt;/td&gt;. That part is split on '('.
        /// The name is the text before the first '(' and the other value is the text right after
        /// it. For example, "Title (1999)" gives "Title " and "1999)". The page is parsed even when
        /// the old value will be kept, and any failure returns the old value.
        /// </summary>
        private string GetHeader(string oldvalue, string content, bool isName)
        {
            try
            {
                Regex rx = new Regex("<div class=\"cap\">");
                Match m = rx.Match(content);
                content = content.Substring(m.Index + m.Length);
                rx = new Regex("</div>");
                m = rx.Match(content);
                content = content.Substring(0, m.Index);

                rx = new Regex("<td>");
                m = rx.Matches(content)[2];
                content = content.Substring(m.Index + m.Length);
                rx = new Regex("</td>");
                m = rx.Match(content);
                content = content.Substring(0, m.Index-1);

                if (oldvalue != null)
                {
                    oldvalue = oldvalue.Trim();
                    if (oldvalue.Length < 1)
                    {
                        oldvalue = null;
                    }
                }

                if (oldvalue == null || MediaBase.Data.Preferences.IsOverwriteInfo)
                {
                    string[] splitter = content.Split('(');
                    if (isName)
                    {
                        return splitter[0];
                    }
                    return splitter[1];
                }
                return oldvalue;
            }
            catch
            {
                return oldvalue;
            }
        }

        /// <summary>
        /// Finds a bold2 div whose text starts with the label, trims what follows, skips six
        /// characters and returns the raw HTML up to the next "&lt;div". A blank old value counts
        /// as missing. The old value is returned when it is kept, when the label is absent, or when
        /// any step throws.
        /// </summary>
        private string GetRawTag(string oldvalue, string content, string tag)
        {
            try
            {
                if (oldvalue != null)
                {
                    oldvalue = oldvalue.Trim();
                    if (oldvalue.Length == 0)
                    {
                        oldvalue = null;
                    }
                }

                if (oldvalue == null || MediaBase.Data.Preferences.IsOverwriteInfo)
                {
                    Regex rx = new Regex("<div(\\s)*class=\"bold2\"(\\s)*>(\\s)*" + tag);

                    if (!rx.IsMatch(content)) { return oldvalue; }

                    Match m = rx.Match(content);
                    content = content.Substring(m.Index + m.Length);
                    content = content.Trim();

                    content = content.Substring(6);
                    rx = new Regex("<div");
                    m = rx.Match(content);
                    content = content.Substring(0, m.Index);
                }
                else
                {
                    content = oldvalue;
                }
                return content;
            }
            catch (Exception)
            {
                return oldvalue;
            }
        }

        private string GetTag(string oldvalue, string content, string tag)
        {
            string tmp = GetRawTag(oldvalue, content, tag);
            tmp = Utils.ParseHTMLtoText(tmp);
            return tmp;
        }

        /// <summary>
        /// The old list counts as unset unless some entry is longer than one character, so a list
        /// of nulls, empty strings or single characters is replaced. New values come from GetRawTag
        /// with no old value, split at each br form and turned into text. If the label is missing,
        /// the old list comes back, or null if it counted as unset.
        /// </summary>
        private ObservableCollection<string> GetTagList(ObservableCollection<string> oldvalues, string content, string tag)
        {
            Boolean noConstraints = true;
            if (oldvalues != null)
            {
                foreach (string val in oldvalues)
                {
                    if (val != null && val.Length > 1)
                    {
                        noConstraints = false;
                    }
                }
            }

            if (noConstraints)
            {
                oldvalues = null;
            }

            if (oldvalues == null || MediaBase.Data.Preferences.IsOverwriteInfo)
            {
                string tmp = GetRawTag(null, content, tag);
                if (tmp != null)
                {
                    string[] split = { "<br/>", "<br />", "</br>", "<br>" };
                    List<string> output = tmp.Split(split, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
                    if (output != null)
                    {
                        for (int i = 0; i < output.Count; i++)
                        {
                            output[i] = Utils.ParseHTMLtoText(output[i]);
                        }
                        return output.ToList<string>().ToObservableCollection<string>();
                    }
                }
                else
                {
                    return oldvalues;
                }
            }

            return oldvalues;
        }

        /// <summary>
        /// Every check runs in order and a later match overwrites an earlier one, so the last
        /// matching check wins. Digits are plain substring tests: "ab 16" matches "6" and then
        /// "16", giving FSK 16. Likewise "Rated PG" first matches G and then PG. An existing rating
        /// is kept unless overwriting is on.
        /// </summary>
        private RatingEntry getRating(string val, RatingEntry rating)
        {
            if (MediaBase.Data.Preferences.IsOverwriteInfo || rating == null)
            {
                if (val.Contains("o.A.") || val.Contains("0"))
                {
                    rating = new RatingEntry("Freigegeben ab 0 Jahren", "DE-FSK");
                }
                if (val.Contains("6"))
                {
                    rating = new RatingEntry("Freigegeben ab 6 Jahren", "DE-FSK");
                }
                if (val.Contains("12"))
                {
                    rating = new RatingEntry("Freigegeben ab 12 Jahren", "DE-FSK");
                }
                if (val.Contains("16"))
                {
                    rating = new RatingEntry("Freigegeben ab 16 Jahren", "DE-FSK");
                }
                if (val.Contains("18") || val.ToLower().Contains("keine jugendfreigabe"))
                {
                    rating = new RatingEntry("Freigegeben ab 18 Jahren", "DE-FSK");
                }
                if (val.Contains("G") && val.ToLower().Contains("rated"))
                {
                    rating = new RatingEntry("Rated G", "USA-MPAA");
                }
                if (val.Contains(" R") && val.ToLower().Contains("rated"))
                {
                    rating = new RatingEntry("Rated R", "USA-MPAA");
                }
                if (val.Contains("PG") && val.ToLower().Contains("rated"))
                {
                    rating = new RatingEntry("Rated PG", "USA-MPAA");
                }
                if (val.Contains("PG-13") && val.ToLower().Contains("rated"))
                {
                    rating = new RatingEntry("Rated PG-13", "USA-MPAA");
                }
                if (val.Contains("NC-17") && val.ToLower().Contains("rated"))
                {
                    rating = new RatingEntry("NC-17", "USA-MPAA");
                }
            }
            return rating;
        }

        #endregion

        #region ITEM LOOKUP

        /// <summary>
        /// Loads the release page for the remembered title id and the given release id, then fills
        /// each release field through GetTag or GetTagList.
        /// </summary>
        private Movie GetVersionData(Movie movie, string id)
        {
            string searchurl = PAGEURL + VERSIONDATATAG + searchedVersionId + VERSIONDATAIDTAG + id;

            string output = Utils.ReadURLToString(searchurl);
            movie.Format = GetTag(movie.Format, output, "Erscheinungsart:");
            movie.RegionalCode = GetTag(movie.RegionalCode, output, "Regionalcode:");
            movie.AspectRatio = GetTag(movie.AspectRatio, output, "Bildformat:");
            movie.Length = GetTag(movie.Length, output, "Laufzeit:");

            movie.AudioFormat = GetTagList(movie.AudioFormat, output, "Tonformat:");
            movie.SubTitles = GetTagList(movie.SubTitles, output, "Untertitel:");

            // The release date is also replaced when it is unset or falls on today's date. Only
            // text that DateTime.TryParse accepts, under the current culture, is stored.
            if (MediaBase.Data.Preferences.IsOverwriteInfo || movie.ReleaseDate == default(DateTime) || movie.ReleaseDate.Date == DateTime.Today)
            {
                string temp = GetTag(null, output, "Termin:");
                DateTime date;
                if (DateTime.TryParse(temp, out date))
                {
                    movie.ReleaseDate = date;
                }
            }

            // Runs only with overwriting on. Any text other than exactly "Ja" sets the flag to
            // false.
            if (MediaBase.Data.Preferences.IsOverwriteInfo)
            {
                string temp = GetTag(null, output, "Fassung indiziert?");
                if (temp == "Ja")
                {
                    movie.IsIndiziert = true;
                }
                else
                {
                    movie.IsIndiziert = false;
                }
            }

            // The rating text is always read; getRating decides whether to keep the existing
            // rating.
            string val = GetTag(null, output, "Freigabe:");
            movie.GovRating = getRating(val, movie.GovRating);

            movie.Notes = GetTag(movie.Notes, output, "Bemerkungen:");

            if (movie.ProductImageOriginal == null || MediaBase.Data.Preferences.IsOverwriteInfo)
            {
                // The image number is the text after the first "?img=" up to the next quote
                // character.
                string imgNr = output.Substring(output.IndexOf("?img=") + 5);
                imgNr = imgNr.Substring(0, imgNr.IndexOf("\""));
                movie.ProductImageOriginal = GetImage(imgNr);
            }
            return movie;
        }

        /// <summary>
        /// Loads the film page for searchedVersionId, so it needs the title id that VersionSearch
        /// remembered.
        /// </summary>
        private Movie GetMovieData(Movie movie)
        {
            string searchurl = PAGEURL + MOVIETAG + searchedVersionId;
            string output = Utils.ReadURLToString(searchurl);

            string[] split = { "<br/>", "<br />", "</br>", "<br>" };
            string tmp = GetRawTag(movie.OriginalTitle, output, "Originaltitel:");
            // Only the part before the first line break is kept as the original title.
            tmp = tmp.Split(split, StringSplitOptions.RemoveEmptyEntries)[0].Trim();

            movie.OriginalTitle = Utils.ParseHTMLtoText(tmp);

            movie.Title = GetHeader(movie.Title, output, true);
            movie.Year = GetHeader(movie.Year, output, false);

            // The current value is wrapped in a one-item list, so GetTagList can judge whether it
            // is set. The returned list is passed to Utils.CreateSeperatedString with "," and the
            // result is stored back as a single string.
            ObservableCollection<string> newDirector = GetTagList(new ObservableCollection<string>()
                {movie.Director}, output, "Regie:");
            movie.Director = Utils.CreateSeperatedString(newDirector, ",");

            ObservableCollection<string> newCountry = GetTagList(new ObservableCollection<string>()
                {movie.Country}, output, "Land:");
            movie.Country = Utils.CreateSeperatedString(newCountry, ",");

            ObservableCollection<string> newGenre = GetTagList(new ObservableCollection<string>()
                {movie.Genre}, output, "Genre:");
            movie.Genre = Utils.CreateSeperatedString(newGenre, ",");

            ObservableCollection<string> newActors = GetTagList(new ObservableCollection<string>()
                {movie.Actors}, output, "Darsteller:");
            movie.Actors = Utils.CreateSeperatedString(newActors, ",");

            return movie;
        }

        /// <summary>
        /// The film page is read first and the release page second; id is a release id taken from
        /// VersionSearch's results. Any failure in either step, network errors included, turns into
        /// one localized error message.
        /// </summary>
        public Movie ItemLookUp(Movie oldmovie, string id)
        {
            try
            {
                oldmovie = GetMovieData(oldmovie);

                oldmovie = GetVersionData(oldmovie, id);

                return oldmovie;
            }
            catch
            {
                string errorText = string.Empty;
                LocTextExtension l = new LocTextExtension("MediaBase:Language:ErrorFormat");
                l.ResolveLocalizedValue(out errorText);
                throw new Exception(errorText);
            }
        }

        #endregion

        #region OBSOLETE

        /// <summary>
        /// Resets both cache keys, so the next ItemSearch and VersionSearch fetch again. It also
        /// empties the title id that ItemLookUp relies on.
        /// </summary>
        public void ClearSearchBuffer()
        {
            searchedKeywords = string.Empty;
            searchedVersionId = string.Empty;
        }

        /// <summary>
        /// Only movies are looked up; this overload and the other non-movie overloads throw
        /// NotSupportedException.
        /// </summary>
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

        public Book ItemLookUp(Book oldbook, string id)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
