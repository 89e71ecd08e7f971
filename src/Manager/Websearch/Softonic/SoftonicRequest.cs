/*
 * This IRequest implementation looks up program data from a web search service. ItemSearch fetches
 * an XML result list for the keywords, keeps the program nodes in Itemlist, and returns title and
 * id pairs. ItemLookUp for Software needs an earlier ItemSearch whose results contain the id. It
 * then fetches a detail document and merges its fields into the entry through getKey, which
 * respects Preferences.IsOverwriteInfo. The other lookups and VersionSearch throw
 * NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml;
using MediaBase.Data;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Manager.Websearch.Softonic
{
    class SoftonicRequest : IRequest
    {
        /// <summary>
        /// This starts as the English search URL and is replaced in SetCountry for the other
        /// supported countries.
        /// </summary>
        private string SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlEn;

        const string Key = "?key=YOUR_SOFTONIC_API_KEY";
        static string URL { get { return MediaBase.Properties.Settings.Default.SoftonicApiUrl; } }

        /// <summary>
        /// COUNTRY stays "en" unless SetCountry gets one of the INSTANCES codes, and it becomes
        /// part of the lookup URL.
        /// </summary>
        private string COUNTRY = "en";
        const string SEARCHTAG = "/s/";
        const string INDEXTAG = "/program_getInfo/";
        const string XML = ".xml";

        private string searchedKeywords = String.Empty;
        private readonly string[] INSTANCES = new string[] {"es", "en", "de", "fr", "it", "br", "pl", "nl", "jp"};


        private List<NameIdContainer> TitleList;

        /// <summary>
        /// This holds the program nodes from the last ItemSearch. ItemLookUp matches ids against
        /// it, so it is null until a search has run.
        /// </summary>
        private XmlNodeList Itemlist { get; set; }

        public SoftonicRequest(string country)
        {
            SetCountry(country);
        }

        /// <summary>
        /// The code is lowercased first, so "DE" sets COUNTRY to "de" and picks the German search
        /// URL. An unknown code such as "xx" leaves "en" and the English URL. A null country throws
        /// at ToLower.
        /// </summary>
        private void SetCountry(string country)
        {
            country = country.ToLower();
            if (INSTANCES.Contains(country))
            {
                COUNTRY = country;
            }

            if (country == "en")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlEn;

            if (country == "es")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlEs;

            if (country == "de")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlDe;

            if (country == "it")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlIt;

            if (country == "br")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlBr;

            if (country == "fr")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlFr;

            if (country == "pl")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlPl;

            if (country == "nl")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlNl;

            if (country == "jp")
                SEARCHURL = MediaBase.Properties.Settings.Default.SoftonicSearchUrlJp;
        }

        public string SEARCH_NAME
        {
            get { return "SOFTONIC"; }
        }

        public bool HAS_VERSIONS
        {
            get { return false; }
        }

        public List<NameIdContainer> ItemSearch(string keywords)
        {
            TitleList = new List<NameIdContainer>();

            // Spaces become hyphens, so "office suite" gives the request SEARCHURL +
            // "/s/office-suite/xml/".
            keywords = keywords.Replace(' ','-');

            string request = SEARCHURL + SEARCHTAG + keywords + "/xml/";

            XmlDocument xmlDoc = Utils.ReadURLToXML(request);
            
            Itemlist = xmlDoc.GetElementsByTagName("program");
            for (int i = 0; i < Itemlist.Count; i++)
            {
                NameIdContainer container = new NameIdContainer();
                // Every program element needs a name child and an id attribute. If either is
                // missing, the indexer returns null and InnerText throws NullReferenceException.
                container.Title = Itemlist[i]["name"].InnerText;
                container.Id = Itemlist[i].Attributes["id"].InnerText;
                TitleList.Add(container);
            }

            return TitleList;
        }

        /// <summary>
        /// If the node has no child called key, the entry is returned unchanged. Otherwise the
        /// child's text replaces the entry when overwriting is on or the entry is null or empty.
        /// </summary>
        private String getKey(String entry, String key, XmlNode node)
        {
            XmlNode temp = node[key];
            if (temp != null)
            {
                if (Preferences.IsOverwriteInfo || entry == null || entry == String.Empty)
                {
                    entry = temp.InnerText;
                }
            }
            return entry;
        }

        public List<NameIdContainer> VersionSearch(string id)
        {
            throw new NotImplementedException();
        }

        public void ClearSearchBuffer()
        {
            searchedKeywords = String.Empty;
        }

        public Movie ItemLookUp(Movie oldmovie, string id)
        {
            throw new NotImplementedException();
        }

        public Music ItemLookUp(Music oldmusic, string id)
        {
            throw new NotImplementedException();
        }

        public Game ItemLookUp(Game oldgame, string id)
        {
            throw new NotImplementedException();
        }
     
        public Software ItemLookUp(Software oldsoftware, string id)
        {
            XmlNode programnode = null;
            // The whole list is scanned, and the last node with a matching id wins. A null
            // Itemlist throws here, outside the try block, so that error is not turned into the
            // localized one.
            foreach(XmlNode node in Itemlist)
            {
                if (node.Attributes["id"].InnerText == id)
                {
                    programnode = node;
                }   
            }
            // An id that is missing from the last search results gives the localized format error.
            if (programnode == null)
            {
                String tempMsg = String.Empty;
                LocTextExtension locFormat = new LocTextExtension("MediaBase:Language:ErrorFormat");
                locFormat.ResolveLocalizedValue(out tempMsg);
                throw new Exception(tempMsg);
            }
            try
            {
                // The request is the API URL, then the country code, then "/program_getInfo/", the
                // id, ".xml" and Key. For COUNTRY "de" and id "123", that is URL +
                // "de/program_getInfo/123.xml" + Key.
                string request = URL + COUNTRY + INDEXTAG + id + XML + Key;
                XmlDocument xmlDoc = Utils.ReadURLToXML(request);
                // The search node only confirmed the id. From here on, the first program element
                // of the detail response is used.
                programnode = xmlDoc.GetElementsByTagName("program")[0];

                oldsoftware.Title = getKey(oldsoftware.Title, "title", programnode);
                oldsoftware.Version = getKey(oldsoftware.Version, "version", programnode);
                oldsoftware.Summary = getKey(oldsoftware.Summary, "review", programnode);
                oldsoftware.Developer = getKey(oldsoftware.Developer, "author", programnode);
                oldsoftware.Website = getKey(oldsoftware.Website, "url", programnode);
                oldsoftware.License = getKey(oldsoftware.License, "license", programnode);

                String Language = String.Empty;
                String Platform = String.Empty;

                foreach(XmlNode node in programnode["languages"])
                {
                    // Repeated names are dropped by a test for the whole name in the text joined so far.
                    String language = getKey(oldsoftware.Language, "name", node);
                    if (!(", " + Language).Contains(", " + language + ", "))
                    {
                        Language += language + ", ";
                    }   
                }

                foreach(XmlNode node in programnode["compatible"])
                {
                    String platform = getKey(oldsoftware.Platform, "name", node);
                    if (!(", " + Platform).Contains(", " + platform + ", "))
                    {
                        Platform += platform + ", ";
                    }   
                }
                if (Preferences.IsOverwriteInfo || oldsoftware.Language == null || oldsoftware.Language == String.Empty)
                {
                    // Names "English", "English" and "German" build "English, German, ", and the
                    // trim turns that into "English, German".
                    Language = Language.TrimEnd(',', ' ');
                    oldsoftware.Language = Language;
                }
                
                if (Preferences.IsOverwriteInfo || oldsoftware.Platform == null || oldsoftware.Platform == String.Empty)
                {
                    Platform = Platform.TrimEnd(',', ' ');
                    oldsoftware.Platform = Platform;
                }
                // setImage fills the image only when none is set or overwriting is on.
                oldsoftware.ProductImageOriginal = setImage(oldsoftware.ProductImageOriginal, programnode);
                return oldsoftware;
            }
            catch
            {
                string tempMsg = String.Empty;
                LocTextExtension locFormat = new LocTextExtension("MediaBase:Language:ErrorFormat");
                locFormat.ResolveLocalizedValue(out tempMsg);
                throw new Exception(tempMsg);
            }
        }

        public Book ItemLookUp(Book oldbook, string id)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The image is kept unless it is null or overwriting is on. Download errors are ignored,
        /// and the image passed in is returned.
        /// </summary>
        private byte[] setImage(byte[] img, XmlNode imagenode)
        {
            if (imagenode == null)
                return img;
            if (img == null || Preferences.IsOverwriteInfo)
            {
                try
                {
                    String url = imagenode["img"].InnerText;  
                    WebClient web = new WebClient();

                    // A WebProxy made with no address makes the request connect directly instead
                    // of through the system proxy settings.
                    web.Proxy = new System.Net.WebProxy();
                    img = web.DownloadData(url);
                }
                catch
                {
                }
            }
            return img;
        }
    }
}
