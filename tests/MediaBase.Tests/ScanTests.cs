using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using MediaFileInfo;
using Xunit;

namespace MediaBase.Tests
{
    public class ScanTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "MediaBaseScan" + Guid.NewGuid().ToString("N"));

        public ScanTests()
        {
            Directory.CreateDirectory(Path.Combine(folder, "More"));
            File.WriteAllBytes(Path.Combine(folder, "01.mp3"), Mp3("Comfortably Numb", "Pink Floyd", "The Wall"));
            File.WriteAllBytes(Path.Combine(folder, "More", "02.mp3"), Mp3("Hey You", "Pink Floyd", "The Wall"));
            File.WriteAllText(Path.Combine(folder, "The Matrix.avi"), "movie");
            File.WriteAllText(Path.Combine(folder, "matrix.mkv"), "movie");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>An ID3v2.3 tag, then one second of 128 kbit/s MPEG-1 layer III.</summary>
        private static byte[] Mp3(string title, string artist, string album)
        {
            MemoryStream frames = new MemoryStream();
            foreach (var frame in new[] { Tuple.Create("TIT2", title), Tuple.Create("TPE1", artist), Tuple.Create("TALB", album) })
            {
                byte[] text = Encoding.GetEncoding(28591).GetBytes(frame.Item2);
                frames.Write(Encoding.ASCII.GetBytes(frame.Item1), 0, 4);
                frames.Write(new byte[] { 0, 0, 0, (byte)(text.Length + 1), 0, 0, 0 }, 0, 7);
                frames.Write(text, 0, text.Length);
            }
            MemoryStream file = new MemoryStream();
            file.Write(new byte[] { (byte)'I', (byte)'D', (byte)'3', 3, 0, 0, 0, 0, 0, (byte)frames.Length }, 0, 10);
            frames.WriteTo(file);
            byte[] audio = new byte[16000];
            audio[0] = 0xFF;
            audio[1] = 0xFB;
            audio[2] = 0x90;
            file.Write(audio, 0, audio.Length);
            return file.ToArray();
        }

        private MediaExchangeStructure Scan(MediaFileFormats formats, bool subfolders, bool combineSimilar)
        {
            return new MediaBrowser(folder, formats, new BackgroundWorker(), subfolders, combineSimilar, false, true, true, true).structure;
        }

        [Fact]
        public void ScanReadsTagsOfTheSelectedFormatsAndSubfoldersWhenAsked()
        {
            Helpers.isFullPath = true;
            MediaExchangeStructure top = Scan(new MediaFileFormats { IsMP3 = true, IsMKV = true }, false, false);

            AlbumInfo album = Assert.Single(top.Music.Values);
            Assert.Equal("Pink Floyd", album.Artist);
            Assert.Equal("The Wall", album.Album);
            MediaFileInfo.MediaFileInfo song = Assert.Single(album.Tracks.Values);
            Assert.Equal("Comfortably Numb", song.Title);
            Assert.Equal("0:01", song.Length);
            Assert.Equal("matrix", Assert.Single(top.Movies.Values).Title);
            Assert.Same(album, Assert.Single(top.musicList));

            MediaExchangeStructure all = Scan(new MediaFileFormats { IsMP3 = true }, true, false);
            Assert.Equal(new[] { "Comfortably Numb", "Hey You" }, Assert.Single(all.Music.Values).Tracks.Values.Select(t => t.Title).OrderBy(t => t));
        }

        [Fact]
        public void SimilarTitlesShareOneKey()
        {
            MediaExchangeStructure combined = Scan(new MediaFileFormats { IsAVI = true, IsMKV = true }, false, true);
            Assert.Equal(Helpers.CombineSimilar("The Matrix"), Assert.Single(combined.Movies.Keys));
            Assert.Equal(2, Scan(new MediaFileFormats { IsAVI = true, IsMKV = true }, false, false).Movies.Count);
        }
    }
}
