/*
 * Runs the freedb lookup against a local CddbServer loaded from discs.xml. The constructor starts
 * the server on a free port and points the FreedbUrl setting at it. Each test then queries by
 * track offsets and reads the matching entry, and Dispose stops the server.
 */
using System;
using System.IO;
using System.Linq;
using Freedb;
using FreedbServer;
using MediaBase.Properties;
using Xunit;

namespace MediaBase.Tests
{
    public class FreedbTests : IDisposable
    {
        private readonly CddbServer server;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server and port.
        /// </summary>
        public FreedbTests()
        {
            server = new CddbServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "discs.xml"), WebSitesFixture.FreePort());
            server.Start();
            Settings.Default["FreedbUrl"] = server.Url;
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void ACataloguedDiscIsFoundAndRead()
        {
            FreedbHelper freedb = new FreedbHelper();
            QueryResult disc = Assert.Single(freedb.Query(FreedbHelper.DiscQuery(new[] { 150, 28490, 51180, 75860, 100605 }, 130000)));
            Assert.Equal("3106c305", disc.Discid);
            Assert.Equal("The Example Band", disc.Artist);
            Assert.Equal("First Light", disc.Title);
            // The artist and title are split at the slash with spaces around it, so the bare slash
            // inside AC/DC stays part of the artist.
            QueryResult slashed = new QueryResult("200 rock 3106c305 AC/DC / Back in Black");
            Assert.Equal("AC/DC", slashed.Artist);
            Assert.Equal("Back in Black", slashed.Title);

            CDEntry entry = freedb.Read(disc);
            Assert.Equal("1998", entry.Year);
            Assert.Equal("Rock", entry.Genre);
            Assert.Equal(new[] { "Morning", "Open Road", "Harbour Lights", "Long Way Home", "Night Falls" }, entry.Tracks.Select(t => t.Title));
        }

        [Fact]
        public void AnUnknownDiscMatchesNothingAndASharedIdMatchesBothReleases()
        {
            FreedbHelper freedb = new FreedbHelper();
            Assert.Empty(freedb.Query(FreedbHelper.DiscQuery(new[] { 150, 10000, 20000 }, 30000)));
            // Both categories filed under the same disc id come back, in this order.
            Assert.Equal(new[] { "classical", "misc" },
                freedb.Query(FreedbHelper.DiscQuery(new[] { 150, 19832, 40700, 61235 }, 88452)).Select(d => d.Category));
        }
    }
}
