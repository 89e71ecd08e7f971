/*
 * Queries the Amazon product web service to search items, look items up and suggest a similar
 * product, and merges the XML replies into the application's Movie, Music, Book, Game and Software
 * records. The constructor fixes the host suffix and search index for the instance. Each public
 * operation then builds a parameter dictionary, which GetSignedAPIURL completes with the shared
 * parameters, sorts and signs with HMAC-SHA256. ReadURLToXML fetches the URL under a process-wide
 * lock, keeps at least one second between requests, and turns any "Message" element in the reply
 * into an exception. The update methods copy reply fields into the caller's record, replacing a
 * value only when Preferences.IsOverwriteInfo is set or the field is empty. Failures reach callers
 * as exceptions carrying localized messages.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Security.Cryptography;
using System.Collections.ObjectModel;
using System.Text;
using MediaBase.Data;
using MediaBase.Manager;
using System.Threading;
using MediaBase.Manager.RatingManager;
namespace MediaBase.Manager.Websearch.Amazon
{
    /// <summary>
    /// Per-instance state is the host and search index, both fixed by the constructor; the only
    /// shared state is the static LastRequest timestamp.
    /// </summary>
    public class AmazonRequest:IRequest
    {
        public string SEARCH_NAME { get { return "AMAZON"; } }
        /// <summary>
        /// False because VersionSearch below always throws NotSupportedException.
        /// </summary>
        public bool HAS_VERSIONS { get { return false; } }

        #region parameters
        /// <summary>
        /// Starts as the configured host name. SetDomain appends a country suffix to it, and every
        /// later step (signing, URL, associate tag, rating choice) reads that suffix.
        /// </summary>
        private string DESTINATION = MediaBase.Properties.Settings.Default.AmazonHost;
        /// <summary>
        /// Replaced in the constructor by SetSearchIndex; it is sent as SearchIndex and also picks
        /// the extra text getTitleList adds to titles.
        /// </summary>
        private string SEARCHCATEGORY = "All";

        /// <summary>
        /// Sent as the AWSAccessKeyId parameter in every request.
        /// </summary>
        private static string AWS_ACCESS_KEY_ID = "YOUR_AWS_ACCESS_KEY_ID";
        /// <summary>
        /// Used only as the HMAC key in GetSignedAPIURL; it never appears in the URL.
        /// </summary>
        private static string AWS_SECRET_KEY = "YOUR_AWS_SECRET_KEY";

        /// <summary>
        /// Used both in the string to sign and in the request URL, so the two must stay the same
        /// for the signature to match.
        /// </summary>
        private static string REQUEST_URI = "/onca/xml";
        /// <summary>
        /// Enters only the string to sign; it has to equal the method WebRequest actually uses,
        /// which is GET by default for HTTP.
        /// </summary>
        private static string REQUEST_METHOD = "GET";
        #endregion
        #region init

        /// <summary>
        /// Lowercases the input, adds a leading dot if missing, and appends it when it is one of
        /// the five listed suffixes, otherwise ".com". For example "DE" becomes ".de" and "jp"
        /// becomes ".com". Because it appends, it must run once per instance, as the constructor
        /// does.
        /// </summary>
        private void SetDomain(string domain)
        {

            domain = domain.ToLower();
            if (!domain.StartsWith("."))
                domain = '.' + domain;
            string[] domains = new string[] { ".com", ".co.uk", ".de", ".fr", ".ca" };
            List<string> validdomains = new List<string>(domains);
            if (validdomains.Contains(domain))
                this.DESTINATION += domain;
            else
                this.DESTINATION += ".com";
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "books" falls back to "All" while "Books" is
        /// kept.
        /// </summary>
        private void SetSearchIndex(string category)
        {
            string[] categorys = new string[]{"All",
"Apparel",
"Automotive",
"Baby",
"Beauty",
"Blended",
"Books",
"Classical",
"DVD",
"Electronics",
"ForeignBooks",
"Grocery",
"HealthPersonalCare",
"HomeGarden",
"HomeImprovement",
"Jewelry",
"Kitchen",
"Lighting",
"Magazines",
"MP3Downloads",
"Music",
"MusicalInstruments",
"MusicTracks",
"OfficeProducts",
"OutdoorLiving",
"Outlet",
"PCHardware",
"Photo",
"Shoes",
"Software",
"SoftwareVideoGames",
"SportingGoods",
"Tools",
"Toys",
"VHS",
"Video",
"VideoGames",
"Watches"};
            List<string> validcategorys = new List<string>(categorys);
            if(validcategorys.Contains(category))
                SEARCHCATEGORY=category;
            else
                SEARCHCATEGORY="All";
        }

        #endregion
        #region url_construction

        /// <summary>
        /// Picks the tag from the suffix SetDomain appended. Each of SetDomain's five suffixes has
        /// a branch here, so the empty result is reached only if DESTINATION ends in none of them.
        /// </summary>
        private string getAssociateTag()
        {
            if (DESTINATION.EndsWith(".de"))
                return "YOUR_ASSOCIATE_TAG_DE";
            if (DESTINATION.EndsWith(".fr"))
                return "YOUR_ASSOCIATE_TAG_FR";
            if (DESTINATION.EndsWith(".co.uk"))
                return "YOUR_ASSOCIATE_TAG_UK";
            if (DESTINATION.EndsWith(".com"))
                return "YOUR_ASSOCIATE_TAG_COM";
            if (DESTINATION.EndsWith(".ca"))
                return "YOUR_ASSOCIATE_TAG_CA";
            return string.Empty;
        }
        /// <summary>
        /// Joins the percent-encoded pairs in the dictionary's sorted key order as
        /// key=value&amp;key=value. An empty dictionary returns an empty string, and a single pair
        /// yields no '&amp;' at all.
        /// </summary>
        private string ConstructQueryString(SortedDictionary<string, string> dict)
        {
            string url_query = string.Empty;
            if (dict.Count == 0)
                return url_query;
            foreach (KeyValuePair<string, string> kvp in dict)
            {
                url_query += Utils.PercentEncodeRfc3986(kvp.Key);
                url_query += "=";
                url_query += Utils.PercentEncodeRfc3986(kvp.Value);
                url_query += "&";
            }
            // Drops the '&' left after the last pair.
            return url_query.Substring(0, (url_query.Length - 1));
        }
        /// <summary>
        /// Copies the caller's parameters into a sorted dictionary and adds the shared ones,
        /// overwriting any caller entries with the same keys. The resulting query is used both
        /// inside the signed string and in the final URL, so both carry the same order.
        /// </summary>
        private string GetSignedAPIURL(IDictionary<string, string> request)
        {
            SortedDictionary<string, string> sortdict = new SortedDictionary<string, string>(request);
            sortdict["AWSAccessKeyId"] = AWS_ACCESS_KEY_ID;
            // UTC time with a literal trailing Z, for example 2011-08-01T09:05:00Z.
            sortdict["Timestamp"] = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ");
            sortdict["Service"] = "AWSECommerceService";
            sortdict["Version"] = "2011-08-01";
            // The placeholder key sorts just after AWSAccessKeyId. After the rename below, the
            // AssociateTag parameter keeps that slot in both the signed string and the URL.
            sortdict["AXssociateTag"] = getAssociateTag();
            string query = ConstructQueryString(sortdict);
            // Renames the placeholder in the already encoded query; the sorting has already been
            // done.
            query = query.Replace("AXssociateTag", "AssociateTag");

            StringBuilder signString = new StringBuilder();
            // The string to sign is method, host, path and query, separated by newline characters,
            // with no scheme and no port.
            signString.Append(AmazonRequest.REQUEST_METHOD).Append("\n").Append(this.DESTINATION).Append("\n").Append(AmazonRequest.REQUEST_URI).Append("\n").Append(query);
            string stringToSign = signString.ToString();
            byte[] bytesToSign = System.Text.Encoding.UTF8.GetBytes(stringToSign);
            byte[] secretKeyBytes = System.Text.Encoding.UTF8.GetBytes(AWS_SECRET_KEY);
            // HMAC-SHA256 keyed with the UTF-8 bytes of the secret key; the 32-byte result is
            // Base64-encoded below.
            HMAC hmacsha256 = new HMACSHA256(secretKeyBytes);
            byte[] hashBytes = hmacsha256.ComputeHash(bytesToSign);
            string signedCode = Convert.ToBase64String(hashBytes);

            StringBuilder urlBuilder = new StringBuilder();
            // The signature is appended after signing, so it is not part of what is signed. It is
            // percent-encoded because Base64 output can contain '+', '/' and '='.
            urlBuilder.Append("http://").Append(this.DESTINATION).Append(AmazonRequest.REQUEST_URI).Append("?").Append(query).Append("&Signature=").Append(Utils.PercentEncodeRfc3986(signedCode));
            return urlBuilder.ToString();
        }

        /// <summary>
        /// Static, so all instances share the throttle. It starts as default(DateTime), so the
        /// first request never waits, and it is set only after a reply has loaded.
        /// </summary>
        static DateTime LastRequest;
        /// <summary>
        /// Sleeps for what is left of one second since the last finished request. For example, a
        /// request 300 ms after the previous one sleeps for 700 ms; after 1000 ms or more it does
        /// not sleep.
        /// </summary>
        private void checkTimer()
        {
            TimeSpan ts = DateTime.Now - LastRequest;
            if (ts.TotalMilliseconds < 1000)
                Thread.Sleep(1000 - (int)ts.TotalMilliseconds);
        }
        /// <summary>
        /// Fetches the URL and parses the body as XML. Every exception during the fetch or the
        /// parse is replaced by one with the localized timeout text, and a reply that contains a
        /// "Message" element is thrown as an error with that element's text.
        /// </summary>
        private XmlDocument ReadURLToXML(string url)
        {
            XmlDocument doc = new XmlDocument();
            WebResponse resp = null;
            try
            {
                // A string literal is interned, so every instance locks the same object. Only one
                // request runs at a time, and the throttle sleep happens while the lock is held.
                lock ("AmazonLock")
                {
                    checkTimer();
                    WebRequest req = WebRequest.Create(url);
                    req.Timeout = 10000;//10 secounds timeout
                    // A WebProxy with no address, so the request goes out directly rather than
                    // through the system default proxy.
                    req.Proxy = new WebProxy();
                    resp = req.GetResponse();
                    doc.Load(resp.GetResponseStream());
                    // Taken after the body has loaded, so the one-second spacing counts from the
                    // end of the previous download.
                    LastRequest = DateTime.Now;
                }
            }
            catch
            {
                // Reached for HTTP errors and malformed XML as well as timeouts; the original
                // exception is dropped and only the localized text is kept.
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorTimeout").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
            finally
            {
                if (resp != null)
                {
                    resp.Close();
                }
            }
            // Searches the whole document. A reply with <Message>X</Message> at any depth throws
            // "X", which ends the operation before any parsing.
            XmlNodeList error = doc.GetElementsByTagName("Message");
            if (error != null && error.Count > 0)
            {
                string message = error.Item(0).InnerText;
                throw new Exception(message);
            }
            return doc;
        }
        #endregion

        /// <summary>
        /// SetDomain must run before anything reads DESTINATION, including getAssociateTag.
        /// </summary>
        public AmazonRequest(string domain,string category)
        {
            this.SetDomain(domain);
            this.SetSearchIndex(category);
        }

        #region recommendation

        
        /// <summary>
        /// Returns the ASIN of the first child of SimilarProducts in the first Item, or an empty
        /// string when the reply has no Item or the list is empty.
        /// </summary>
        private string getSimilarProdASIN(XmlDocument doc)
        {
            string ret = string.Empty;
            XmlNodeList errorNodes = doc.GetElementsByTagName("Item");
            if (errorNodes.Count > 0)
            {
                XmlNode Items = errorNodes[0];
                // When SimilarProducts is absent this node is null and the next line throws;
                // ItemRecommendation turns that into its recommendation error.
                XmlNode SimProds=Items["SimilarProducts"];
                if(SimProds.ChildNodes.Count>0)
                {
                    XmlNode simProd=SimProds.ChildNodes[0];
                    ret=simProd["ASIN"].InnerText;
                }
            }
            return ret;
        }
        private string URLReplace(string url)
        {
            string tag = getAssociateTag();
            if (tag == string.Empty)
                return url;
            if(url.Contains("%3FSubscriptionId"))
            {
                string[] args=new string[]{"%3FSubscriptionId"};
                url=url.Split(args,StringSplitOptions.None)[0];
                url=url+"?tag="+tag;
            }
            return url;
        }
        /// <summary>
        /// Builds the recommendation from the first Item: page URL, title, price of the first offer
        /// listing and the medium image downloaded synchronously. Any missing element on those
        /// paths throws a NullReferenceException.
        /// </summary>
        private RecommendationContainer getSimilarProd(XmlDocument doc)
        {
            RecommendationContainer container = new RecommendationContainer();

            XmlNode itemsnode = doc.GetElementsByTagName("Item")[0];
            container.URL = itemsnode["DetailPageURL"].InnerText;
            container.Title = itemsnode["ItemAttributes"]["Title"].InnerText;
            container.Price = itemsnode["Offers"]["Offer"]["OfferListing"]["Price"]["FormattedPrice"].InnerText;
            container.URL = URLReplace(container.URL);
            string URL = itemsnode["MediumImage"]["URL"].InnerText;
            WebClient cli = new WebClient();
            cli.Proxy = new WebProxy();
            // Downloaded directly and outside the request lock and throttle used by ReadURLToXML.
            container.Image = cli.DownloadData(URL);

            return container;
        }
        /// <summary>
        /// Makes two throttled calls: an ItemSearch with the Similarities group to get the first
        /// similar ASIN, then an ItemLookup with the Large group for that ASIN. Returns null when
        /// the search finds no similar product.
        /// </summary>
        public RecommendationContainer ItemRecommendation(string keyword)
        {

            try
            {
                IDictionary<string, string> request = new Dictionary<string, string>();
                request["Operation"] = "ItemSearch";
                request["SearchIndex"] = SEARCHCATEGORY;
                request["Keywords"] = keyword;
                // Similarities is the group whose reply getSimilarProdASIN reads through
                // SimilarProducts.
                request["ResponseGroup"] = "Similarities";

                string url = GetSignedAPIURL(request);
                XmlDocument doc = ReadURLToXML(url);
                string similarProd = getSimilarProdASIN(doc);
                if (similarProd != string.Empty)
                {
                    request = new Dictionary<string, string>();
                    request["Operation"] = "ItemLookup";
                    request["ItemId"] = similarProd;
                    request["ResponseGroup"] = "Large";
                    url = GetSignedAPIURL(request);
                    doc = ReadURLToXML(url);
                    RecommendationContainer container = this.getSimilarProd(doc);
                    return container;
                }
                return null;
            }
            catch
            {
                // Every failure, including the timeout and service messages from ReadURLToXML, is
                // reported with the recommendation error text.
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorRecommendation").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
        }
        #endregion
        #region search
        /// <summary>
        /// Makes one NameIdContainer per Item, from its ASIN and title. An item without ASIN,
        /// ItemAttributes or Title throws inside the loop, is swallowed and left out, so a bad item
        /// never fails the whole list.
        /// </summary>
        private List<NameIdContainer> getTitleList(XmlDocument doc)
        {
            List<NameIdContainer> dic = new List<NameIdContainer>();
            XmlNodeList nodes = doc.GetElementsByTagName("Item");
            foreach (XmlNode node in nodes)
            {
                try
                {
                    XmlNode id = node["ASIN"];
                    XmlNode itemattr = node["ItemAttributes"];
                    XmlNode title = itemattr["Title"];
                    NameIdContainer container = new NameIdContainer();
                    container.Title = title.InnerText;
                    container.Id = id.InnerText;

                    //if media type information are available then add them to the title
                    if (SEARCHCATEGORY.Contains("VideoGames"))
                    {
                        XmlNode hardware = itemattr["HardwarePlatform"];
                        if (hardware != null)
                            container.Title = container.Title + "  [" + hardware.InnerText + "]";
                    }
                    if (SEARCHCATEGORY.Contains("Books"))
                    {
                        XmlNode author = itemattr["Author"];
                        if (author != null)
                            container.Title = container.Title + "  [" + author.InnerText + "]";
                    }
                    if (SEARCHCATEGORY.Contains("Music"))
                    {
                        XmlNode artist = itemattr["Artist"];
                        if (artist != null)
                            container.Title = container.Title + "  [" + artist.InnerText + "]";
                    }
                    dic.Add(container);

                }
                catch { }
            }
            return dic;
        }
        /// <summary>
        /// Errors from ReadURLToXML are thrown before the try below and keep their own text; only
        /// parsing failures get the format error text.
        /// </summary>
        public List<NameIdContainer> ItemSearch(string keyword)
        {
            IDictionary<string, string> request = new Dictionary<string, string>();
            request["Operation"] = "ItemSearch";
            request["SearchIndex"] = SEARCHCATEGORY;
            request["Keywords"] = keyword;
            request["ResponseGroup"] = "Large";
            string url = GetSignedAPIURL(request);
            XmlDocument doc= ReadURLToXML(url);

            try
            {
                List<NameIdContainer> names= getTitleList(doc);
                return names;
            }
            catch
            {
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }

        }
        #endregion
        #region update info

        /// <summary>
        /// Keeps entry when the node has no child named key. Otherwise it takes the child's text
        /// when overwriting is on or entry is null or empty. For example, entry "Old" with Title
        /// "New" stays "Old" unless IsOverwriteInfo is set. A null node throws, which the
        /// ItemLookUp methods report as a format error.
        /// </summary>
        string getKey(string entry,string key,XmlNode node)
        {
            XmlNode newnode = node[key];
            if (newnode != null)
            {
                if ((Preferences.IsOverwriteInfo) || (entry == null) || (entry == string.Empty))
                    entry = newnode.InnerText;
            }
            return entry;
        }
        /// <summary>
        /// Returns the text of the first child named key, or null when there is none; the caller
        /// decides whether to overwrite.
        /// </summary>
        string getKey(string key,XmlNode node)
        {
            XmlNode newnode = node[key];
            if (newnode != null)
            {
                return newnode.InnerText;
            }
            return null;
        }
        /// <summary>
        /// Unlike getKey, it rebuilds the value whenever overwriting is on or entry is empty, even
        /// if no matching child exists. The texts of all direct children named key are joined with
        /// ",", so Actor A and Actor B give a value built from "A" and "B".
        /// </summary>
        string getKeys(string entry,string key,XmlNode node)
        {
            if((Preferences.IsOverwriteInfo)||(entry==null)||(entry==string.Empty))
            {
                ObservableCollection<string> listentries = new ObservableCollection<string>();
                foreach (XmlNode child in node.ChildNodes)
                {
                    if (child.Name == key)
                        listentries.Add(child.InnerText);
                }
                entry = Utils.CreateSeperatedString(listentries, ",");
            }
            return entry;
        }

        /// <summary>
        /// A date counts as unset when it is default(DateTime) or falls on today's date. The reply
        /// text must split on '-' into exactly three integers. "2004-11-09" becomes 9 Nov 2004,
        /// while "2004-11" or "2004-13-01" leaves the date unchanged, since parse errors are
        /// swallowed.
        /// </summary>
        DateTime setDate(DateTime date, string key, XmlNode node)
        {
            if (node == null)
                return date;
            try
            {
                if (Preferences.IsOverwriteInfo || (date == default(DateTime) || date.Date == DateTime.Today))
                {
                    string textdate = getKey(key, node);
                    if (textdate != null)
                    {
                        String[] datesplit = textdate.Split(new char[] { '-' });
                        if (datesplit.Length == 3)
                            date = new DateTime(int.Parse(datesplit[0]), int.Parse(datesplit[1]), int.Parse(datesplit[2]));
                    }
                }
            }
            catch { }
            return date;
        }

        /// <summary>
        /// Downloads the image named by the node's URL child when there is no image yet or
        /// overwriting is on. A failed download keeps the old bytes, and an empty array counts as
        /// an existing image.
        /// </summary>
        byte[] setImage(byte[]img,XmlNode imagenode)
        {
            if (imagenode == null)
                return img;
            if ((img ==null)||(Preferences.IsOverwriteInfo))
            {
                try
                {
                    string URL = imagenode["URL"].InnerText;
                    WebClient cli = new WebClient();
                    cli.Proxy = new WebProxy();
                    img = cli.DownloadData(URL);
                }
                catch { }
            }
            return img;
        }
        #region movie

        /// <summary>
        /// Each test runs in turn and a later match replaces an earlier one. Text containing both
        /// "Parental Guidance" and "12" gives "12", and any text with "18" ends as "18". Text
        /// matching nothing leaves the rating as it was.
        /// </summary>
        RatingEntry setGovRatingMov_UK(RatingEntry rating, string key, XmlNode node)
        {
            if (node == null)
                return rating;
            if ((Preferences.IsOverwriteInfo)||(rating==null))
            {
                XmlNode newnode = node[key];
                if (newnode != null)
                {
                    string govRating = newnode.InnerText;
                    if(govRating.Contains("Universal"))
                        rating=new RatingEntry("Universal","GB-BBFC");
                    if (govRating.Contains("Parental Guidance"))
                        rating = new RatingEntry("Parental Guidance", "GB-BBFC");
                    if (govRating.Contains("12"))
                        rating = new RatingEntry("12", "GB-BBFC");
                    if (govRating.Contains("15"))
                        rating = new RatingEntry("15", "GB-BBFC");
                    if (govRating.Contains("18"))
                        rating = new RatingEntry("18", "GB-BBFC");
                }
            }
            return rating;
        }

        /// <summary>
        /// The digit tests are substring matches and a later one wins. "Freigegeben ab 16 Jahren"
        /// matches "6" and then "16", and ends as 16; "ab 6 Jahren" matches only "6".
        /// </summary>
        RatingEntry setGovRatingMov_DE(RatingEntry rating, string key, XmlNode node)
        {
            if (node == null)
                return rating;
            if ((Preferences.IsOverwriteInfo) || (rating == null))
            {
                XmlNode newnode = node[key];
                if (newnode != null)
                {
                    string govRating = newnode.InnerText;
                    if (govRating.Contains("0"))
                        rating = new RatingEntry("Freigegeben ab 0 Jahren", "DE-FSK");
                    if (govRating.Contains("6"))
                        rating = new RatingEntry("Freigegeben ab 6 Jahren", "DE-FSK");
                    if (govRating.Contains("12"))
                        rating = new RatingEntry("Freigegeben ab 12 Jahren", "DE-FSK");
                    if (govRating.Contains("16"))
                        rating = new RatingEntry("Freigegeben ab 16 Jahren", "DE-FSK");
                    if (govRating.Contains("18"))
                        rating = new RatingEntry("Freigegeben ab 18 Jahren", "DE-FSK");
                }
            }
            return rating;
        }

        /// <summary>
        /// Later tests win, so text naming both "Parental Guidance" and "PG-13" ends as Rated
        /// PG-13, and any text with "Restricted" ends as Rated R.
        /// </summary>
        RatingEntry setGovRatingMov_US(RatingEntry rating, string key, XmlNode node)
        {
            if (node == null)
                return rating;
            if ((Preferences.IsOverwriteInfo) || (rating == null))
            {
                XmlNode newnode = node[key];
                if (newnode != null)
                {
                    string govRating = newnode.InnerText;
                    if (govRating.Contains("General Audience"))
                        rating = new RatingEntry("Rated G", "USA-MPAA");
                    if (govRating.Contains("Parental Guidance"))
                        rating = new RatingEntry("Rated PG", "USA-MPAA");
                    if (govRating.Contains("PG-13"))
                        rating = new RatingEntry("Rated PG-13", "USA-MPAA");
                    if (govRating.Contains("NC-17"))
                        rating = new RatingEntry("NC-17", "USA-MPAA");
                    if (govRating.Contains("Restricted"))
                        rating = new RatingEntry("Rated R", "USA-MPAA");
                }
            }
            return rating;
        }

        /// <summary>
        /// Rebuilds the list from each Language child as "Name (AudioFormat)" when overwriting is
        /// on or the old list is empty by Utils.isCollectionEmpty. For example Name "English" with
        /// AudioFormat "DTS" gives "English (DTS)"; a missing part becomes empty, as in "English
        /// ()". Duplicate lines are added once.
        /// </summary>
        ObservableCollection<string> setMovieAudio(ObservableCollection<string> oldvalues,XmlNode node)
        {
            if (node == null)
                return oldvalues;
            if (Utils.isCollectionEmpty(oldvalues))
                oldvalues = null;
            if((Preferences.IsOverwriteInfo)||(oldvalues==null))
            {
                oldvalues = new ObservableCollection<string>();
                foreach (XmlNode child in node)
                {
                    if (child.Name == "Language")
                    {
                        string line = getKey("Name", child) + " (" + getKey("AudioFormat", child) + ")";
                        if (!oldvalues.Contains(line))
                            oldvalues.Add(line);
                    }
                }
            }
            return oldvalues;
        }
                
        /// <summary>
        /// Reads the first Item. With no Item, itemsnode is null and the first access throws, which
        /// ItemLookUp reports as a format error. Year is copied as raw text from
        /// TheatricalReleaseDate, with no date parsing.
        /// </summary>
        Movie updateMovie(Movie movie, XmlDocument doc)
        {
            XmlNode itemsnode = doc.GetElementsByTagName("Item")[0];

            XmlNode itemattributes = itemsnode["ItemAttributes"];
            movie.Title = getKey(movie.Title, "Title", itemattributes);
            movie.Studio = getKey(movie.Studio, "Studio", itemattributes);
            movie.Actors = getKeys(movie.Actors, "Actor", itemattributes);
            movie.Format = getKey(movie.Format, "Binding", itemattributes);
            movie.Year = getKey(movie.Year, "TheatricalReleaseDate", itemattributes);
            movie.ReleaseDate = setDate(movie.ReleaseDate, "ReleaseDate", itemattributes);
            movie.RegionalCode = getKey(movie.RegionalCode, "RegionCode", itemattributes);
            movie.AspectRatio = getKey(movie.AspectRatio, "AspectRatio", itemattributes);
            movie.EAN = getKey(movie.EAN, "EAN", itemattributes);
            // getKey returns the old value itself when it keeps it, so "min." is appended only
            // when the text changes. For example, a null Length and RunningTime "120" give
            // "120min.", and a kept Length stays untouched.
            string length = getKey(movie.Length, "RunningTime", itemattributes);
            if (length != movie.Length)
                movie.Length = length + "min.";

            #region special information for movie

            //audio format
            movie.AudioFormat = setMovieAudio(movie.AudioFormat, itemattributes["Languages"]);

            //goverment rating
            if (DESTINATION.EndsWith(".de"))
                movie.GovRating = setGovRatingMov_DE(movie.GovRating, "AudienceRating", itemattributes);
            // The rating system follows the domain: .de uses FSK above, .co.uk uses BBFC here,
            // .com and .ca use MPAA below, and .fr leaves GovRating as it is.
            if (DESTINATION.EndsWith(".co.uk"))
                movie.GovRating = setGovRatingMov_UK(movie.GovRating, "AudienceRating", itemattributes);
            if (DESTINATION.EndsWith(".com")|| DESTINATION.EndsWith(".ca"))
                movie.GovRating = setGovRatingMov_US(movie.GovRating, "AudienceRating", itemattributes);

            #endregion
            #region image

            XmlNode image = itemsnode["LargeImage"];
            movie.ProductImageOriginal = setImage(movie.ProductImageOriginal,image);

            #endregion
            return movie;
        }
        /// <summary>
        /// Fills the passed movie in place and returns it. Request and service errors come out of
        /// ReadURLToXML with their own text; everything thrown while mapping fields becomes the
        /// format error.
        /// </summary>
        public Movie ItemLookUp(Movie movie, string id)
        {
            IDictionary<string, string> request = new Dictionary<string, string>();
            request["Operation"] = "ItemLookup";
            request["ItemId"] = id;
            request["ResponseGroup"] = "Large";
            string url = GetSignedAPIURL(request);

            XmlDocument doc = ReadURLToXML(url);
            try
            {
                movie = this.updateMovie(movie, doc);
                return movie;
            }
            catch
            {
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
        }
        #endregion
        #region music
        /// <summary>
        /// Flattens Tracks, then Disc, then Track into one list in document order, one Song per
        /// track text, across all discs. An empty old list counts as unset. With overwriting on and
        /// no Disc children, the result is an empty list.
        /// </summary>
        ObservableCollection<Song> setMusicSongs(ObservableCollection<Song> oldvalues, XmlNode tracks)
        {
            if (tracks == null)
                return oldvalues;
            if ((oldvalues==null)||(oldvalues.Count==0))
                oldvalues = null;
            if ((Preferences.IsOverwriteInfo) || (oldvalues == null))
            {

                oldvalues = new ObservableCollection<Song>();
                foreach (XmlNode node in tracks)
                {
                    if (node.Name == "Disc")
                    {
                        foreach (XmlNode song in node)
                        {
                            if(song.Name=="Track")
                            {
                                Song track = new Song(song.InnerText);
                                oldvalues.Add(track);
                            }
                        }
                    }
                }
            }
            return oldvalues;
        }
        /// <summary>
        /// Maps album fields from the first Item; Tracks sits beside ItemAttributes, not inside it.
        /// </summary>
        Music updateMusic(Music music, XmlDocument doc)
        {
            XmlNode itemsnode = doc.GetElementsByTagName("Item")[0];

            XmlNode itemattributes = itemsnode["ItemAttributes"];
            XmlNode songs = itemsnode["Tracks"];
            music.Title = getKey(music.Title, "Title", itemattributes);
            music.Artist = getKey(music.Artist, "Artist", itemattributes);

            music.Label = getKey(music.Label, "Label", itemattributes);
            music.Songlist = setMusicSongs(music.Songlist, songs);
            music.Format = getKey(music.Format, "Binding", itemattributes);
            music.MediaCount = getKey(music.MediaCount, "NumberOfDiscs", itemattributes);

            music.ReleaseDate = setDate(music.ReleaseDate, "ReleaseDate", itemattributes);
            // Parsed again from an unset date, so Year follows the reply even when ReleaseDate
            // above was kept. When ReleaseDate is missing or not in three parts, this stays
            // default(DateTime) and Year is left as it was.
            DateTime tmpdate = setDate(default(DateTime), "ReleaseDate", itemattributes);
            if (tmpdate != default(DateTime) && ((Preferences.IsOverwriteInfo) || (music.Year == null) || (music.Year == string.Empty)))
                music.Year = tmpdate.Year.ToString();
            music.EAN = getKey(music.EAN, "EAN", itemattributes);
            #region image

            XmlNode image = itemsnode["LargeImage"];
            music.ProductImageOriginal = setImage(music.ProductImageOriginal, image);

            #endregion
            return music;
        }
        /// <summary>
        /// Same flow as the movie lookup: fill the record in place, and report only mapping
        /// failures as format errors.
        /// </summary>
        public Music ItemLookUp(Music music, string id)
        {

            IDictionary<string, string> request = new Dictionary<string, string>();
            request["Operation"] = "ItemLookup";
            request["ItemId"] = id;
            request["ResponseGroup"] = "Large";
            string url = GetSignedAPIURL(request);

            XmlDocument doc = ReadURLToXML(url);
            try
            {
                music = this.updateMusic(music, doc);
                return music;
            }
            catch
            {
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
        }
        #endregion
        #region books

        /// <summary>
        /// Publisher comes from the Label element, and the release date comes from PublicationDate
        /// rather than ReleaseDate. Books get no Year and no rating.
        /// </summary>
        Book updateBook(Book book, XmlDocument doc)
        {
            XmlNode itemsnode = doc.GetElementsByTagName("Item")[0];

            XmlNode itemattributes = itemsnode["ItemAttributes"];
            book.Title = getKey(book.Title, "Title", itemattributes);
            book.Author = getKey(book.Author, "Author", itemattributes);
            book.Publisher = getKey(book.Publisher, "Label", itemattributes);
            book.ISBN = getKey(book.ISBN, "ISBN", itemattributes);
            book.EAN = getKey(book.EAN, "EAN", itemattributes);
            book.Format = getKey(book.Format, "Binding", itemattributes);
            book.PageCount = getKey(book.PageCount, "NumberOfPages", itemattributes);
            book.ReleaseDate = setDate(book.ReleaseDate, "PublicationDate", itemattributes);

            #region image

            XmlNode image = itemsnode["LargeImage"];
            book.ProductImageOriginal = setImage(book.ProductImageOriginal, image);

            #endregion
            return book;
        }
        public Book ItemLookUp(Book book, string id)
        {

            IDictionary<string, string> request = new Dictionary<string, string>();
            request["Operation"] = "ItemLookup";
            request["ItemId"] = id;
            request["ResponseGroup"] = "Large";
            string url = GetSignedAPIURL(request);

            XmlDocument doc = ReadURLToXML(url);
            try
            {
                book = this.updateBook(book, doc);
                return book;
            }
            catch
            {
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
        }
        #endregion
        #region games

        /// <summary>
        /// "ohne Altersbeschränkung" is tested first and the age digits after it, so a later digit
        /// match replaces it, and "16" replaces the "6" it also contains.
        /// </summary>
        RatingEntry setGovRatingGame_DE(RatingEntry rating, string key, XmlNode node)
        {
            if (node == null)
                return rating;
            if ((Preferences.IsOverwriteInfo) || (rating == null))
            {
                XmlNode newnode = node[key];
                if (newnode != null)
                {
                    string govRating = newnode.InnerText;
                    if (govRating.Contains("ohne Altersbeschränkung"))
                        rating = new RatingEntry("Freigegeben ohne Altersbeschränkung","DE-USK");
                    if (govRating.Contains("6"))
                        rating = new RatingEntry("Freigegeben ab 6 Jahren", "DE-USK");
                    if (govRating.Contains("12"))
                        rating = new RatingEntry("Freigegeben ab 12 Jahren", "DE-USK");
                    if (govRating.Contains("16"))
                        rating = new RatingEntry("Freigegeben ab 16 Jahren", "DE-USK");
                    if (govRating.Contains("18"))
                        rating = new RatingEntry("Freigegeben ab 18 Jahren", "DE-USK");
                }
            }
            return rating;
        }
        /// <summary>
        /// Later tests win, so text containing "16" and "18" ends as the 18 rating; text with none
        /// of the four markers leaves the rating unchanged.
        /// </summary>
        RatingEntry setGovRatingGame_FR(RatingEntry rating, string key, XmlNode node)
        {
            if (node == null)
                return rating;
            if ((Preferences.IsOverwriteInfo) || (rating == null))
            {
                XmlNode newnode = node[key];
                if (newnode != null)
                {
                    string govRating = newnode.InnerText;
                    if (govRating.Contains("publics"))
                        rating = new RatingEntry("pour tous publics","FR-SELL");
                    if (govRating.Contains("12"))
                        rating = new RatingEntry("déconseillé aux moins de 12 ans", "FR-SELL");
                    if (govRating.Contains("16"))
                        rating = new RatingEntry("public adulte - déconseillé aux moins de 16 ans", "FR-SELL");
                    if (govRating.Contains("18"))
                        rating = new RatingEntry("interdit aux moins de 18 ans", "FR-SELL");
                }
            }
            return rating;
        }

        /// <summary>
        /// Version comes from Edition and System from HardwarePlatform. Year follows the parsed
        /// ReleaseDate the same way as in updateMusic.
        /// </summary>
        Game updateGame(Game game, XmlDocument doc)
        {
            XmlNode itemsnode = doc.GetElementsByTagName("Item")[0];

            XmlNode itemattributes = itemsnode["ItemAttributes"];
            game.Title = getKey(game.Title, "Title", itemattributes);
            game.Version = getKey(game.Version, "Edition", itemattributes);
            game.Developer = getKey(game.Developer, "Manufacturer", itemattributes);//replaced by Amazon with Manufacturer
            game.Publisher = getKey(game.Publisher, "Publisher", itemattributes);
            game.EAN = getKey(game.EAN, "EAN", itemattributes);
            game.System = getKey(game.System, "HardwarePlatform", itemattributes);
            game.ReleaseDate = setDate(game.ReleaseDate, "ReleaseDate", itemattributes);
            DateTime tmpdate = setDate(default(DateTime), "ReleaseDate", itemattributes);
            if (tmpdate != default(DateTime) && ((Preferences.IsOverwriteInfo) || (game.Year == null) || (game.Year == string.Empty)))
                game.Year = tmpdate.Year.ToString();

            #region special information for game

            //goverment rating
            if (DESTINATION.EndsWith(".de"))
                game.GovRating = setGovRatingGame_DE(game.GovRating, "AudienceRating", itemattributes);
            // Only .de and .fr set a game rating; the other domains leave GovRating unchanged.
            if (DESTINATION.EndsWith(".fr"))
                game.GovRating = setGovRatingGame_FR(game.GovRating, "AudienceRating", itemattributes);
            #endregion
            #region image

            XmlNode image = itemsnode["LargeImage"];
            game.ProductImageOriginal = setImage(game.ProductImageOriginal, image);

            #endregion
            return game;
        }

        /// <summary>
        /// Fills the passed game in place; only mapping failures become the format error.
        /// </summary>
        public Game ItemLookUp(Game game, string id)
        {
            IDictionary<string, string> request = new Dictionary<string, string>();
            request["Operation"] = "ItemLookup";
            request["ItemId"] = id;
            request["ResponseGroup"] = "Large";
            string url = GetSignedAPIURL(request);

            XmlDocument doc = ReadURLToXML(url);
            try
            {
                game = this.updateGame(game, doc);
                return game;
            }
            catch
            {
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
        }
        #endregion
        #region software

        /// <summary>
        /// Version takes the first Feature element. Release date and Year are handled as for games,
        /// and no rating is set.
        /// </summary>
        Software updateSoftware(Software software, XmlDocument doc)
        {
            XmlNode itemsnode = doc.GetElementsByTagName("Item")[0];

            XmlNode itemattributes = itemsnode["ItemAttributes"];
            software.Title = getKey(software.Title, "Title", itemattributes);
            software.Version = getKey(software.Version, "Feature", itemattributes);
            software.Developer = getKey(software.Developer, "Manufacturer", itemattributes);//replaced by Amazon with Manufacturer
            software.Publisher = getKey(software.Publisher, "Publisher", itemattributes);
            software.EAN = getKey(software.EAN, "EAN", itemattributes);
            software.Format = getKey(software.Format, "Binding", itemattributes);
            software.ReleaseDate = setDate(software.ReleaseDate, "ReleaseDate", itemattributes);
            DateTime tmpdate = setDate(default(DateTime), "ReleaseDate", itemattributes);
            if (tmpdate != default(DateTime) && ((Preferences.IsOverwriteInfo) || (software.Year == null) || (software.Year == string.Empty)))
                software.Year = tmpdate.Year.ToString();

            #region image

            XmlNode image = itemsnode["LargeImage"];
            software.ProductImageOriginal = setImage(software.ProductImageOriginal, image);

            #endregion
            return software;
        }

        /// <summary>
        /// Fills the passed software record in place; only mapping failures become the format
        /// error.
        /// </summary>
        public Software ItemLookUp(Software software, string id)
        {
            IDictionary<string, string> request = new Dictionary<string, string>();
            request["Operation"] = "ItemLookup";
            request["ItemId"] = id;
            request["ResponseGroup"] = "Large";
            string url = GetSignedAPIURL(request);

            XmlDocument doc = ReadURLToXML(url);
            try
            {
                software = this.updateSoftware(software, doc);
                return software;
            }
            catch
            {
                string errormessage = string.Empty;
                new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:ErrorFormat").ResolveLocalizedValue(out errormessage);
                throw new Exception(errormessage);
            }
        }
        #endregion
        #endregion


        /// <summary>
        /// Nothing is cached between searches, so there is nothing to clear.
        /// </summary>
        public void ClearSearchBuffer()
        {
            //not needed
        }

        /// <summary>
        /// Callers can check HAS_VERSIONS, which is false, before calling this.
        /// </summary>
        public List<NameIdContainer> VersionSearch(string id)
        {
            throw new NotSupportedException();
        }
    }
}
