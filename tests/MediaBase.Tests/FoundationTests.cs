/*
 * Checks several small helpers of the program, one fact each: localized names, per-value
 * statistics counts, auto-completion, playlist lines and the splitting of a quoted CSV header. The
 * statistics lists are read through static members of StatisticsManager, so every instance and
 * every test in the process sees the same counts. The localization test sets the culture on the
 * shared LocalizeDictionary instance, and that culture stays set for any text resolved afterwards.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.AutoCompleteManager;
using MediaBase.Manager.Import;
using MediaBase.Manager.StatisticsManager;
using MediaBase.Util;
using WPFLocalizeExtension.Engine;
using Xunit;

namespace MediaBase.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void LocalizeNameResolvesTheNeutralText()
        {
            // With the invariant culture the neutral resources answer, and they give the German
            // text. A key with no entry comes back unchanged, not empty.
            LocalizeDictionary.Instance.Culture = CultureInfo.InvariantCulture;
            Assert.Equal("mittig ausrichten", Extensions.LocalizeName("AlignCenter"));
            Assert.Equal("NoSuchKey", Extensions.LocalizeName("NoSuchKey"));
        }

        [Fact]
        public void StatisticsCountAddsAndRemovesPerValue()
        {
            StatisticsManager statistics = new StatisticsManager();
            statistics.Add_XY("BookFormat", "Paperback");
            statistics.Add_XY("BookFormat", "Paperback");
            statistics.Add_XY("BookFormat", "Hardcover");
            statistics.Remove_XY("BookFormat", "Hardcover");
            // Worked count: Paperback reaches 2 and Hardcover 1. Removing Hardcover brings it to
            // 0, and it drops out of the keys. Removing one Paperback leaves it at 1.
            statistics.Remove_XY("BookFormat", "Paperback");

            Assert.Equal(new List<string> { "Paperback" }, StatisticsManager.BookFormat_key);
            Assert.Equal(new List<int> { 1 }, StatisticsManager.BookFormat_value);
        }

        /// <summary>
        /// New and Open start the counts anew, so a second file is not added to the first.
        /// </summary>
        [Fact]
        public void StatisticsStartAnewForTheNextCollection()
        {
            StatisticsManager statistics = new StatisticsManager();
            statistics.Add_XY("GeneralCount", "Movies");
            statistics.Add_XY("MovieGenre", "Horror");
            // Clear resets both categories, so MovieGenre ends empty and GeneralCount starts again
            // from 1 instead of reaching 2.
            statistics.Clear();
            statistics.Add_XY("GeneralCount", "Movies");

            Assert.Equal(new List<int> { 1 }, StatisticsManager.GeneralCount_value);
            Assert.Empty(StatisticsManager.MovieGenre_key);
        }

        [Fact]
        public void AutoCompleteCompletesATypedPrefix()
        {
            AutoCompleteManager manager = new AutoCompleteManager(new List<string> { "Horror", "Science Fiction", "Schlager" });
            // Of the two entries starting with S, only Schlager has the prefix Schl. A text that
            // matches no entry, such as Western, is given back as typed.
            Assert.Equal("Schlager", manager.getAutoComplete("Schl"));
            Assert.Equal("Western", manager.getAutoComplete("Western"));
        }

        /// <summary>
        /// CreatePlayList writes each song through ProcessFile; CreatePlayList itself shows a WPF
        /// message box on errors and so cannot be compiled under Mono.
        /// </summary>
        [Fact]
        public void PlaylistListsEachSongsFile()
        {
            ObservableCollection<Song> songs = new ObservableCollection<Song>
            {
                new Song("Intro", "1:02", "/music/01.mp3"),
                new Song("Without file"),
                new Song("Outro", "2:10", "/music/02.mp3"),
                new Song("Duet", "3:00", "/music/Tom & Jerry.mp3")
            };
            using (StreamWriter writer = new StreamWriter(new MemoryStream()))
            {
                foreach (Song song in songs)
                    PlaylistUtil.ProcessFile(song.Filename, writer);
                // The writer buffers its output, so it is flushed and the stream rewound before
                // the text is read back from the start.
                writer.Flush();
                writer.BaseStream.Position = 0;
                string playlist = new StreamReader(writer.BaseStream).ReadToEnd();
                Assert.Equal("\t\t\t<media src=\"/music/01.mp3\"/>" + System.Environment.NewLine
                    + "\t\t\t<media src=\"/music/02.mp3\"/>" + System.Environment.NewLine
                    + "\t\t\t<media src=\"/music/Tom &amp; Jerry.mp3\"/>" + System.Environment.NewLine, playlist);
            }
        }

        /// <summary>
        /// The import and its column choice split a header the same way: a field in quotes
        /// comes out as its text, separator included, and an empty field keeps its place.
        /// </summary>
        [Fact]
        public void QuotedHeaderNamesStayOneColumn()
        {
            string header = "Title;\"Krieg; Frieden\";Year";
            string[] plain = header.Split(';');
            // ParseCSVLine takes the raw line together with its plain split. Here the plain split
            // gives four parts, with the quoted field broken in two, yet the result has three
            // columns.
            string[] columns = new DataImportText(";", null, null, null).ParseCSVLine(header, plain);
            Assert.Equal(new[] { "Title", "Krieg; Frieden", "Year" }, columns);

            string withEmpty = "Title;;\"Krieg; Frieden\";Year";
            columns = new DataImportText(";", null, null, null).ParseCSVLine(withEmpty, withEmpty.Split(';'));
            Assert.Equal(new[] { "Title", "", "Krieg; Frieden", "Year" }, columns);
        }
    }
}
