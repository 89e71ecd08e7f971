using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using MediaBase.Data;
using MediaBase.Manager.RatingManager;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Manager.Websearch.OGDB
{
    /// <summary>
    /// data source:
    /// http://www.onlinegamesdatenbank.de
    /// </summary>
    internal class OGDBRequest : IRequest
    {
        /// <summary>
        /// The base URL ends with "/", so the page prefixes and the relative image path are
        /// appended without a separator.
        /// </summary>
        private static string URL { get { return MediaBase.Properties.Settings.Default.OGDBUrl; } }
        private static string TITLESEARCHPREFIX = "index.php?section=titleslist&name=";
        private static string TITLEPAGEPREFIX = "index.php?section=title&titleid=";
        private static string VERSIONPAGEPREFIX = "index.php?section=game&gameid=";
        private String searchedVersionId;
        private string searchedKeywords;
        List<NameIdContainer> Titlelist;
        List<NameIdContainer> Versionlist;


        /// <summary>
        /// constructor
        /// </summary>
        public OGDBRequest()
        {
            Titlelist = new List<NameIdContainer>();
            Versionlist = new List<NameIdContainer>();
        }

        public string SEARCH_NAME
        {
            get { return "Online Games Datenbank"; }
        }

        public bool HAS_VERSIONS
        {
            get { return true; }
        }

        /// <summary>
        /// Searches an item by its name and returns a gameItemList with the results of the request.
        /// </summary>
        /// <param name="keywords">The name to search as string</param>
        /// <returns>The converted search result in gameItemList</returns>
        public List<NameIdContainer> ItemSearch(string keywords)
        {
            // Repeating the last keywords returns the cached list without a request.
            // ClearSearchBuffer resets this key so the next call fetches again.
            if (searchedKeywords == keywords)
            {
                return Titlelist;
            }
            else
            {
                Titlelist.Clear();

                //Replace spaces for the search method that will be used
                String webpage = URL + TITLESEARCHPREFIX + Utils.PercentEncodeRfc3986(keywords).Replace("%20", "+");
                //Read in the website as a string
                String html = Utils.ReadURLToString(webpage);
                //Now the string "html" should contain each result with links to the single
                //pages so we have to parse the given string

                string prefix;
                Regex search;
                NameIdContainer container;
                Match res;
                string snippet;

                try
                {
                    // titleid=94220&amp;name=Uncharted+2%3A+Among+Thieves
                    prefix = URL + TITLEPAGEPREFIX;
                    // Only "?" is escaped for the pattern. The unescaped dots match any character,
                    // which includes the literal dots.
                    prefix = prefix.Replace("?", "\\?");
                    search = new Regex("<a href=\"" + prefix + "(\\S)*\">");

                    // Each pass handles the first remaining link and then cuts the html past it,
                    // so the loop ends when no title link is left.
                    while (search.IsMatch(html))
                    {
                        container = new NameIdContainer();
                        //match contains the whole regular expression
                        res = search.Match(html);
                        snippet = html.Substring(res.Index);
                        snippet = snippet.Substring(res.Length);

                        // The link text runs up to the next "</a>". If that tag is missing,
                        // Substring throws and the catch reports a format error.
                        int index = snippet.IndexOf("</a>");
                        snippet = snippet.Substring(0, index);

                        int startindex = res.Value.IndexOf("titleid=");
                        // The 8 characters skip "titleid=", and dropping the last 2 removes the
                        // closing quote and bracket. With the example above, Id becomes
                        // "94220&amp;name=Uncharted+2%3A+Among+Thieves".
                        string number = res.Value.Substring(startindex + 8);
                        number = number.Substring(0, number.Length - 2);

                        container.Title = Utils.ParseHTMLtoText(snippet);
                        container.Id = number;

                        Titlelist.Add(container);
                        html = html.Substring(res.Index + res.Length);
                    }
                    // Kept only after a search that worked, so a failed one is fetched again.
                    searchedKeywords = keywords;
                    return Titlelist;
                }
                catch
                {
                    // Any parsing failure is rethrown as a plain Exception that carries the
                    // localized ErrorFormat text. The original exception is not kept.
                    String str = string.Empty;
                    var t = new LocTextExtension("MediaBase:Language:ErrorFormat");
                    t.ResolveLocalizedValue(out str);
                    throw new Exception(str);
                }
            }
        }

        public List<NameIdContainer> VersionSearch(string id)
        {
            // Repeating the last title id returns the cached edition list without a request.
            if (searchedVersionId == id)
            {
                return Versionlist;
            }
            else
            {
                Versionlist.Clear();

                String webpage = URL + TITLEPAGEPREFIX + id;
                //Read in the website as a string
                String html = Utils.ReadURLToString(webpage);
                string prefix;
                Regex search;
                NameIdContainer container;
                Match res;
                string snippet;

                Regex searchSystem;
                string systemString;
                Match resSystem;



                try
                {
                    // Entities are decoded first, so the ids and link texts below contain a plain
                    // "&".
                    html = html.Replace("&amp;", "&");

                    // Edition links on the title page are relative, so this pattern has no URL
                    // prefix.
                    prefix = VERSIONPAGEPREFIX;
                    prefix = prefix.Replace("?", "\\?");
                    search = new Regex(@"<a href=""" + prefix + "(\\S)*\">");
                    while (search.IsMatch(html))
                    {
                        container = new NameIdContainer();
                        //match contains the whole regular expression
                        res = search.Match(html);
                        snippet = html.Substring(res.Index);
                        snippet = snippet.Substring(res.Length);

                        int index = snippet.IndexOf("</a>");
                        snippet = snippet.Substring(0, index);

                        // remove <b> und </b> for translation
                        snippet = snippet.Replace("<b>", string.Empty);
                        snippet = snippet.Replace("</b>", string.Empty);

                        // The platform is read from the first system cell that follows the current
                        // link.
                        searchSystem = new Regex(@"<td rowspan=""3"" class=""system"">");
                        systemString = html.Substring(res.Index);
                        if (searchSystem.IsMatch(systemString))
                        {
                            resSystem = searchSystem.Match(systemString);
                            systemString = systemString.Substring(resSystem.Index);
                            systemString = systemString.Substring(resSystem.Length);
                            systemString = systemString.Substring(0, systemString.IndexOf("</td>"));
                        }
                        else
                        {
                            systemString = string.Empty;
                        }



                        int startindex = res.Value.IndexOf("gameid=");
                        // The 7 characters skip "gameid=", and dropping the last 2 removes the
                        // closing quote and bracket.
                        string number = res.Value.Substring(startindex + 7);
                        number = number.Substring(0, number.Length - 2);

                        container.Title = Utils.ParseHTMLtoText(snippet);

                        if (systemString != null && systemString != string.Empty)
                            container.Title = container.Title + "  [" + systemString.Trim() + "]";

                        container.Id = number;

                        Versionlist.Add(container);
                        html = html.Substring(res.Index + res.Length);
                    }
                    searchedVersionId = id;
                    return Versionlist;
                }
                catch
                {
                    String str = string.Empty;
                    var t = new LocTextExtension("MediaBase:Language:ErrorFormat");
                    t.ResolveLocalizedValue(out str);
                    throw new Exception(str);
                }

            }

        }

        /// <summary>
        /// Returns the raw HTML of the value cell that follows a label such as "Erschienen:". It
        /// returns the old value when that value is kept, when the label is absent, or on any
        /// failure.
        /// </summary>
        private string GetRawTag(string oldvalue, string content, string tag)
        {
            try
            {
                // A blank old value counts as missing.
                if (oldvalue != null)
                {
                    oldvalue = oldvalue.Trim();
                    if (oldvalue.Length == 0)
                    {
                        oldvalue = null;
                    }
                }

                // A present old value is replaced only when overwriting is enabled.
                if (oldvalue == null || Preferences.IsOverwriteInfo)
                {
                    // Removing line breaks keeps them out of the returned value.
                    content = content.Replace(Environment.NewLine, string.Empty);

                    // The label is used as a regex pattern, so a label containing regex
                    // metacharacters would need escaping.
                    Regex search = new Regex(tag);

                    if (!search.IsMatch(content))
                    {
                        return oldvalue;
                    }

                    Match res = search.Match(content);
                    content = content.Substring(res.Index + res.Length);
                    content = content.Trim();

                    // The value cell has class "tnorm" or "tnormg". The asterisk in width="*" is
                    // escaped.
                    search = new Regex("<td class=\"tnormg?\" width=\"\\*\">");

                    res = search.Match(content);
                    content = content.Substring(res.Index + res.Length);
                    content = content.Trim();

                    search = new Regex("</td>");
                    res = search.Match(content);
                    // The result is still raw HTML. GetTag and GetDeveloperList strip it.
                    content = content.Substring(0, res.Index);
                }
                else
                {
                    content = oldvalue;
                }

                return content;
            }
            catch
            {
                return oldvalue;
            }
        }

        /// <summary>
        /// Like GetRawTag, but links, bold tags and HTML entities are turned into plain text.
        /// </summary>
        private string GetTag(string oldvalue, string content, string tag)
        {
            string tagvalue = GetRawTag(oldvalue, content, tag);

            if (tagvalue != null)
            {
                tagvalue = Utils.RemoveLinks(tagvalue);
                tagvalue = Utils.RemoveBold(tagvalue);
                tagvalue = Utils.ParseHTMLtoText(tagvalue);
            }
            else
            {
                tagvalue = oldvalue;
            }
            return tagvalue;
        }

        /// <summary>
        /// Splits the developer cell at any form of line break tag and joins the parts with ", ".
        /// For example, "A&lt;br/&gt;B" becomes "A, B".
        /// </summary>
        private string GetDeveloperList(string oldvalue, string content, string tag)
        {
            string devtags = GetRawTag(oldvalue, content, tag);
            // Neither an old value nor the label: nothing to split.
            if (devtags == null)
            {
                return oldvalue;
            }

            string[] brtags = { "<br/>", "<br />", "</br>", "<br>" };

            string[] list = devtags.Split(brtags, StringSplitOptions.RemoveEmptyEntries);

            string tagvalue = string.Empty;
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = Utils.RemoveLinks(list[i]);
                list[i] = Utils.RemoveBold(list[i]);
                list[i] = Utils.ParseHTMLtoText(list[i]);
                tagvalue += list[i];
                if (i < list.Length - 1)
                {
                    tagvalue += ", ";
                }
            }
            return tagvalue;
        }

        private Game SetTitle(Game game)
        {
            // The title comes from the cached title list. The lookup gives null when no entry has
            // a matching id.
            if (Preferences.IsOverwriteInfo || game.Title == null || game.Title.Trim() == string.Empty)
            {
                game.Title =
                    Titlelist
                    .Where(t => t.Id == searchedVersionId)
                    .Select(t => t.Title)
                    .FirstOrDefault()
                    ;
            }

            return game;
        }


        /// <summary>
        /// The page shows either a year alone ("2009") or a full date "dd.mm.yyyy". Any other
        /// number of dot-separated parts changes nothing.
        /// </summary>
        private Game SetDate(Game game, string content)
        {
            string date = GetTag(null, content, "Erschienen:");
            if (date == null)
            {
                return game;
            }

            if (date.Split('.').Length == 1)
            {
                if (Preferences.IsOverwriteInfo || game.Year == null || game.Year.Trim() == string.Empty)
                {
                    game.Year = date;
                }
            }

            if (date.Split('.').Length == 3)
            {
                try
                {
                    if (Preferences.IsOverwriteInfo || game.Year == null || game.Year.Trim() == string.Empty)
                    {
                        // For example, "15.10.2009" gives Year "2009" and ReleaseDate 15 Oct 2009.
                        game.Year = date.Split('.')[2];
                    }

                    // A release date equal to the default or to today's date counts as unset.
                    if (Preferences.IsOverwriteInfo || game.ReleaseDate == default(DateTime) || game.ReleaseDate.Date == DateTime.Today)
                    {
                        var year = int.Parse(date.Split('.')[2]);
                        var month = int.Parse(date.Split('.')[1]);
                        var day = int.Parse(date.Split('.')[0]);
                        game.ReleaseDate = new DateTime(year, month, day);
                    }
                }
                catch
                {
                }
            }

            return game;
        }

        private Game SetIndiziert(Game game, string content)
        {
            // The flag is written only when overwriting is enabled. "ja" in any case sets it, and
            // any other value clears it; a page without the label leaves it.
            if (Preferences.IsOverwriteInfo)
            {
                string tagvalue = GetTag(null, content, "Indiziert:");
                if (tagvalue == null)
                {
                    return game;
                }

                if (tagvalue.ToLower() == "ja")
                {
                    game.IsIndiziert = true;
                }
                else
                {
                    game.IsIndiziert = false;
                }
            }
            return game;
        }

        private Game SetUSK(Game game, string content)
        {
            if (Preferences.IsOverwriteInfo || game.GovRating == null)
            {
                string tagvalue = GetTag(null, content, "USK:");
                if (tagvalue == null)
                {
                    return game;
                }

                // The checks run in rising order so a later, longer match wins. For example, "16"
                // also contains "6" but ends up as 16.
                if (tagvalue.Contains("0"))
                {
                    game.GovRating = new RatingEntry("Freigegeben ohne Altersbeschränkung", "DE-USK");
                }

                if (tagvalue.Contains("6"))
                {
                    game.GovRating = new RatingEntry("Freigegeben ab 6 Jahren", "DE-USK");
                }

                if (tagvalue.Contains("12"))
                {
                    game.GovRating = new RatingEntry("Freigegeben ab 12 Jahren", "DE-USK");
                }

                if (tagvalue.Contains("16"))
                {
                    game.GovRating = new RatingEntry("Freigegeben ab 16 Jahren", "DE-USK");
                }

                if (tagvalue.Contains("18"))
                {
                    game.GovRating = new RatingEntry("Freigegeben ab 18 Jahren", "DE-USK");
                }


            }
            return game;
        }

        private Game setImage(Game game, string content)
        {
            if (game.ProductImageOriginal == null || Preferences.IsOverwriteInfo)
            {
                try
                {
                    if (content.Contains("Front-Cover"))
                    {
                        // A page with a front cover: takes the first image link. The leading "/"
                        // is cut off because URL already ends with one, e.g.
                        // "/imageview.php?image_id=1&limit=0" becomes
                        // URL + "imageview.php?image_id=1&limit=0".
                        var search = new Regex("<a href=\"/imageview.php\\?image_id=(\\S)*&limit=0\">");
                        var res = search.Match(content);
                        var part = res.Value;
                        part = part.Substring(part.IndexOf("\"/") + 2);
                        part = part.Substring(0, part.IndexOf("\""));

                        part = URL + part;

                        var wc = new WebClient();
                        // An empty WebProxy connects directly instead of through the system
                        // default proxy.
                        wc.Proxy = new WebProxy();
                        byte[] imagedata = wc.DownloadData(part);
                        if (imagedata != null)
                        {
                            game.ProductImageOriginal = imagedata;
                        }
                    }
                }
                catch
                {
                }
            }

            return game;
        }

        /// <summary>
        /// Looks up a item by its ID and returns the matching Game-Object
        /// </summary>
        /// <param name="id">The ID of the item to search as string</param>
        /// <param name="oldgame">An item that should be changed</param>
        /// <returns>The converted search result as Game-Object</returns>
        public Game ItemLookUp(Game oldgame, string id)
        {
            // Fetches one edition page and fills the game field by field. The title is taken from
            // the cached search results, not from this page.
            var webpage = URL + VERSIONPAGEPREFIX + id;
            //Read in the website as a string
            String html = Utils.ReadURLToString(webpage);

            try
            {
                oldgame = SetTitle(oldgame);
                oldgame = SetDate(oldgame, html);
                oldgame.Developer = GetDeveloperList(oldgame.Developer, html, "Entwickler:");
                oldgame.System = GetTag(oldgame.System, html, "System:");
                oldgame.Country = GetTag(oldgame.Country, html, "Region:");
                oldgame.Language = GetTag(oldgame.Language, html, "Sprachausgabe:");
                oldgame.Publisher = GetTag(oldgame.Publisher, html, "Publisher:");
                oldgame.EAN = GetTag(oldgame.EAN, html, "Barcode:");
                oldgame = SetIndiziert(oldgame, html);
                oldgame = SetUSK(oldgame, html);
                oldgame = setImage(oldgame, html);
                return oldgame;
            }
            catch
            {
                var str = string.Empty;
                var t = new LocTextExtension("MediaBase:Language:ErrorFormat");
                t.ResolveLocalizedValue(out str);
                throw new Exception(str);
            }
        }

        /// <summary>
        /// Only the cache keys are reset. The lists are cleared on their next fetch.
        /// </summary>
        public void ClearSearchBuffer()
        {
            searchedKeywords = string.Empty;
            searchedVersionId = string.Empty;
        }

        /// <summary>
        /// Movie lookups are not supported by this data source
        /// </summary>
        /// <param name="id">The ID of the item to search as string</param>
        /// <param name="oldmovie">An item that should be changed</param>
        public Movie ItemLookUp(Movie oldmovie, string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Music lookups are not supported by this data source
        /// </summary>
        /// <param name="id">The ID of the item to search as string</param>
        /// <param name="oldmusic">An item that should be changed</param>
        public Music ItemLookUp(Music oldmusic, string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Software lookups are not supported by this data source
        /// </summary>
        /// <param name="id">The ID of the item to search as string</param>
        /// <param name="oldsoftware">An item that should be changed</param>
        public Software ItemLookUp(Software oldsoftware, string id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Book lookups are not supported by this data source
        /// </summary>
        /// <param name="id">The ID of the item to search as string</param>
        /// <param name="oldbook">An item that should be changed</param>
        public Book ItemLookUp(Book oldbook, string id)
        {
            throw new NotSupportedException();
        }
    }

}
