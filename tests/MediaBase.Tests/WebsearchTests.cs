/*
 * Checks each web search client (Amazon, Google Books, OFDB, OGDB, Ozon, Softonic) against a local
 * SiteServer filled from catalogue.xml. WebSitesFixture starts that server once for the test class
 * and rewrites the program's settings to addresses under its URL, so the clients' requests go to
 * it. The tests compare result titles and ids, check empty results for unknown terms, and send one
 * request to a port where nothing listens.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MediaBase.Data.Structure;
using MediaBase.Manager.Websearch;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Manager.Websearch.Google;
using MediaBase.Manager.Websearch.OFDB;
using MediaBase.Manager.Websearch.OGDB;
using MediaBase.Manager.Websearch.Ozon;
using MediaBase.Manager.Websearch.Softonic;
using MediaBase.Properties;
using WebSearchSites;
using WPFLocalizeExtension.Engine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MediaBase.Tests
{
    /// <summary>Starts the web sources stand-in and points the program's settings at it.</summary>
    public class WebSitesFixture : IDisposable
    {
        public WebSitesFixture()
        {
            Server = new SiteServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "catalogue.xml"), FreePort());
            Server.Start();
            string url = Server.Url;
            Settings.Default["AmazonHost"] = url.Substring("http://".Length) + "amazon";
            Settings.Default["GoogleBooksUrl"] = url + "google/books/feeds/volumes";
            Settings.Default["OFDBPageUrl"] = url + "ofdb/view.php?";
            Settings.Default["OFDBImageUrl"] = url + "ofdb/img/";
            Settings.Default["OGDBUrl"] = url + "ogdb/";
            Settings.Default["OzonUrl"] = url + "ozon/SearchWebService?";
            Settings.Default["SoftonicSearchUrlEn"] = url + "softonic/en";
            Settings.Default["SoftonicApiUrl"] = url + "softonic-api/";
            // Results and error texts are compared under the invariant culture.
            LocalizeDictionary.Instance.Culture = CultureInfo.InvariantCulture;
        }

        public SiteServer Server { get; private set; }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free loopback port. The listener is stopped at once
            // so that the server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>
    /// IClassFixture makes xUnit create one WebSitesFixture for all tests here and dispose it after
    /// the last one.
    /// </summary>
    public class WebsearchTests : IClassFixture<WebSitesFixture>
    {
        private readonly string url;

        public WebsearchTests(WebSitesFixture sites)
        {
            url = sites.Server.Url;
        }

        private static string Found(List<NameIdContainer> found)
        {
            // Joins Title=Id pairs with |, so the order and count of results are checked as well.
            // An empty list gives an empty string.
            return string.Join("|", found.Select(c => c.Title + "=" + c.Id));
        }

        [Fact]
        public void AmazonSearchesTheCategoryAndSignsItsRequests()
        {
            AmazonRequest amazon = new AmazonRequest("de", "DVD");
            Assert.Equal("Alien=B00004RYHA|Aliens=B00005JLXI", Found(amazon.ItemSearch("alien")));
            // Frank Herbert's book exists only under Books, so a DVD search for him finds nothing.
            Assert.Empty(amazon.ItemSearch("Herbert"));
            Assert.Equal("Der Wüstenplanet  [Frank Herbert]=3453317378", Found(new AmazonRequest("de", "Books").ItemSearch("wüstenplanet")));
        }

        [Fact]
        public void AmazonRecommendsTheSimilarProduct()
        {
            RecommendationContainer recommendation = new AmazonRequest("de", "DVD").ItemRecommendation("Alien");
            Assert.Equal("Aliens", recommendation.Title);
            Assert.Equal("EUR 12,49", recommendation.Price);
            Assert.Equal(url + "amazon.de/dp/B00005JLXI", recommendation.URL);
            Assert.NotEmpty(recommendation.Image);
        }

        [Fact]
        public void GoogleBooksSearchGivesTheEntryAddresses()
        {
            GoogleBooksRequest books = new GoogleBooksRequest();
            // Google Books ids are the full entry addresses under the configured feed URL.
            Assert.Equal("Dune=" + url + "google/books/feeds/volumes/dune-1965|Dune Messiah=" + url + "google/books/feeds/volumes/dune-messiah-1969",
                Found(books.ItemSearch("dune")));
            Assert.Empty(books.ItemSearch("Tolkien"));
        }

        [Fact]
        public void OfdbSearchesFilmsAndTheirVersions()
        {
            OFDBRequest ofdb = new OFDBRequest();
            Assert.Equal("Alien (1979)=1234|Aliens - Die Rückkehr (1986)=1235", Found(ofdb.ItemSearch("alien")));
            // Versions are looked up by the film id 1234 that the item search returned.
            Assert.Equal("DVD: 20th Century Fox (Director's Cut)=5671|Blu-ray: 20th Century Fox=5672", Found(ofdb.VersionSearch("1234")));
            Assert.Empty(ofdb.ItemSearch("Matrix"));
        }

        [Fact]
        public void OgdbSearchesTitlesAndTheirEditions()
        {
            OGDBRequest ogdb = new OGDBRequest();
            Assert.Equal("Uncharted 2: Among Thieves=94220", Found(ogdb.ItemSearch("Uncharted 2")));
            Assert.Equal("Uncharted 2: Among Thieves  [PlayStation 3]=30011|Uncharted 2: Among Thieves (Game of the Year Edition)  [PlayStation 3]=30012",
                Found(ogdb.VersionSearch("94220")));
            Assert.Empty(ogdb.ItemSearch("Zelda"));
        }

        [Fact]
        public void OzonSearchesItsContext()
        {
            // Ozon results come back with Id 0.
            Assert.Equal("Солярис=0", Found(new OzonRequest("movie").ItemSearch("Солярис")));
            Assert.Equal("Мастер и Маргарита  [Михаил Булгаков]=0", Found(new OzonRequest("div_book").ItemSearch("Мастер")));
            // The context decides the catalogue, so the film title is not found among books.
            Assert.Empty(new OzonRequest("div_book").ItemSearch("Солярис"));
        }

        [Fact]
        public void SoftonicSearchesItsCountrySite()
        {
            SoftonicRequest softonic = new SoftonicRequest("en");
            Assert.Equal("GIMP=20546", Found(softonic.ItemSearch("gimp")));
            Assert.Empty(softonic.ItemSearch("photo shop"));
        }

        /// <summary>A search that failed is fetched again when it is repeated.</summary>
        [Fact]
        public void AnAddressWhereNothingAnswersGivesTheTimeoutText()
        {
            string page = Settings.Default.OFDBPageUrl;
            // The client is built before the address changes and is used again after the address
            // is restored, so it reads the setting on each search.
            OFDBRequest ofdb = new OFDBRequest();
            // A port just released by FreePort has nothing listening on it, so the connection
            // fails.
            Settings.Default["OFDBPageUrl"] = "http://127.0.0.1:" + WebSitesFixture.FreePort() + "/view.php?";
            try
            {
                Exception error = Assert.ThrowsAny<Exception>(() => ofdb.ItemSearch("alien"));
                Assert.Equal(Extensions.LocalizeName("ErrorTimeout"), error.Message);
                // Makes sure the key did not come back unresolved.
                Assert.NotEqual("ErrorTimeout", error.Message);
                Assert.ThrowsAny<Exception>(() => ofdb.VersionSearch("1234"));
            }
            finally
            {
                // Restored in finally so that later tests still reach the server.
                Settings.Default["OFDBPageUrl"] = page;
            }
            // The same client now succeeds, so the failed searches were not kept as results.
            Assert.Equal("Alien (1979)=1234|Aliens - Die Rückkehr (1986)=1235", Found(ofdb.ItemSearch("alien")));
            Assert.Equal(2, ofdb.VersionSearch("1234").Count);
        }
    }
}
