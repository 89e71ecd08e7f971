/*
 * Builds a temporary folder holding hand-made MP3 files, one of them in a subfolder, and two movie
 * files, then checks what MediaBrowser and TagReader make of them. The constructor writes these
 * files and Dispose deletes the whole folder, so each test starts from the same contents. Mp3
 * wraps Audio's frame in an ID3v2.3 tag, Read writes a single file for TagReader, and Scan runs a
 * folder scan with the chosen formats.
 */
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
            File.WriteAllBytes(Path.Combine(folder, "01.mp3"), Mp3(Audio(), "TIT2", "Comfortably Numb", "TPE1", "Pink Floyd", "TALB", "The Wall"));
            File.WriteAllBytes(Path.Combine(folder, "More", "02.mp3"), Mp3(Audio(), "TIT2", "Hey You", "TPE1", "Pink Floyd", "TALB", "The Wall"));
            File.WriteAllText(Path.Combine(folder, "The Matrix.avi"), "movie");
            File.WriteAllText(Path.Combine(folder, "matrix.mkv"), "movie");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>An ID3v2.3 tag of the text frames given as id, text, id, text..., then the audio.</summary>
        private static byte[] Mp3(byte[] audio, params string[] frames)
        {
            MemoryStream tag = new MemoryStream();
            for (int i = 0; i < frames.Length; i += 2)
            {
                // Code page 28591 is ISO-8859-1, one byte per character, which matches the
                // encoding byte 0 written into the frame header.
                byte[] text = Encoding.GetEncoding(28591).GetBytes(frames[i + 1]);
                tag.Write(Encoding.ASCII.GetBytes(frames[i]), 0, 4);
                // The frame header holds four size bytes with the size in the last one only, two
                // flag bytes, then the text encoding byte. The size counts that encoding byte,
                // hence the +1: "The Wall" gives 9.
                tag.Write(new byte[] { 0, 0, 0, (byte)(text.Length + 1), 0, 0, 0 }, 0, 7);
                tag.Write(text, 0, text.Length);
            }
            MemoryStream file = new MemoryStream();
            // The ten-byte header holds ID3, version 3.0, no flags, and the tag size in the last
            // size byte only, so the frames must stay short. The three frames of 01.mp3 add up to
            // 67 bytes.
            file.Write(new byte[] { (byte)'I', (byte)'D', (byte)'3', 3, 0, 0, 0, 0, 0, (byte)tag.Length }, 0, 10);
            tag.WriteTo(file);
            file.Write(audio, 0, audio.Length);
            return file.ToArray();
        }

        /// <summary>One second of 128 kbit/s MPEG-1 layer III at 44.1 kHz, stereo.</summary>
        private static byte[] Audio()
        {
            // At 128 kbit/s, 16000 bytes is one second, which the scan reports as 0:01. Only the
            // frame header bytes are set.
            byte[] audio = new byte[16000];
            audio[0] = 0xFF;
            audio[1] = 0xFB;
            audio[2] = 0x90;
            return audio;
        }

        private MediaFileInfo.MediaFileInfo Read(string name, byte[] content)
        {
            File.WriteAllBytes(Path.Combine(folder, name), content);
            return TagReader.Read(Path.Combine(folder, name));
        }

        private MediaExchangeStructure Scan(MediaFileFormats formats, bool subfolders, bool combineSimilar)
        {
            return new MediaBrowser(folder, formats, new BackgroundWorker(), subfolders, combineSimilar, false, true, true, true).structure;
        }

        [Fact]
        public void ScanReadsTagsOfTheSelectedFormatsAndSubfoldersWhenAsked()
        {
            Helpers.isFullPath = true;
            // With MP3 and MKV only and no subfolders, just 01.mp3 and matrix.mkv count; the AVI
            // file and More/02.mp3 are left out.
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
            // Sorting keeps the check independent of the order in which files are found.
            Assert.Equal(new[] { "Comfortably Numb", "Hey You" }, Assert.Single(all.Music.Values).Tracks.Values.Select(t => t.Title).OrderBy(t => t));
        }

        /// <summary>
        /// A variable bitrate takes its length from the first frame's Xing frame count; only
        /// "(n)", "(n)text" or a bare number name a genre by its number.
        /// </summary>
        [Fact]
        public void Mp3LengthAndGenreFollowTheirHeaders()
        {
            byte[] variable = Audio();
            // The Xing header starts 36 bytes in, after the 4-byte frame header and 32 bytes of
            // MPEG-1 stereo side information. Flag byte 43 = 1 says a frame count follows, stored
            // big-endian in bytes 44 to 47.
            Encoding.ASCII.GetBytes("Xing").CopyTo(variable, 36);
            variable[43] = 1;
            variable[46] = 2297 >> 8;
            variable[47] = 2297 & 0xFF;
            MediaFileInfo.MediaFileInfo song = Read("vbr.mp3", Mp3(variable, "TCON", "80s Pop"));
            // 2297 frames of 1152 samples at 44100 Hz come to about 60.0 seconds, so the length is
            // 1:00 rather than the 0:01 the byte size alone gives.
            Assert.Equal("1:00", song.Length);
            // A value that merely starts with digits is kept as text.
            Assert.Equal("80s Pop", song.Genre);
            Assert.Equal("Rock", Read("a.mp3", Mp3(Audio(), "TCON", "(17)")).Genre);
            Assert.Equal("Rock", Read("b.mp3", Mp3(Audio(), "TCON", "17")).Genre);
        }

        /// <summary>
        /// Title, author and date come from the information dictionary the trailer names, not from
        /// a bookmark; escapes and hexadecimal UTF-16 strings are decoded.
        /// </summary>
        [Fact]
        public void PdfInformationComesFromTheTrailersDictionary()
        {
            string pdf = "%PDF-1.4\n1 0 obj << /Type /Catalog /Outlines 2 0 R /Pages 3 0 R >> endobj\n"
                + "2 0 obj << /Type /Outlines /First 4 0 R >> endobj\n"
                + "4 0 obj << /Title (Kapitel 1) /Parent 2 0 R >> endobj\n"
                + "3 0 obj << /Type /Pages /Kids [5 0 R] /Count 1 >> endobj\n"
                + "5 0 obj << /Type /Page /Parent 3 0 R >> endobj\n"
                + "16 0 obj << /Title (Entwurf) >> endobj\n"
                + "6 0 obj << /Title <FEFF004B00E4006600650072> /Author (Ren\\351\\tGoscinny \\(Hrsg.\\)) /CreationDate (D:19150101) >> endobj\n"
                + "trailer << /Root 1 0 R /Info 6 0 R >>\n%%EOF";
            // Object 16 and bookmark 4 also carry a Title, but only object 6, named by /Info in
            // the trailer, supplies the information.
            MediaFileInfo.MediaFileInfo book = Read("book.pdf", Encoding.GetEncoding(28591).GetBytes(pdf));
            Assert.Equal("K\u00e4fer", book.Title);
            // The octal escape, the escaped tab and the escaped parentheses become the characters
            // themselves.
            Assert.Equal("Ren\u00e9\tGoscinny (Hrsg.)", book.Author);
            // Only the year of the D:19150101 creation date is kept.
            Assert.Equal("1915", book.Year);
            Assert.Equal("1", book.Pages);
        }

        [Fact]
        public void SimilarTitlesShareOneKey()
        {
            MediaExchangeStructure combined = Scan(new MediaFileFormats { IsAVI = true, IsMKV = true }, false, true);
            // With combining on, "The Matrix" and "matrix" share the one key CombineSimilar gives
            // for "The Matrix"; without it they stay two entries.
            Assert.Equal(Helpers.CombineSimilar("The Matrix"), Assert.Single(combined.Movies.Keys));
            Assert.Equal(2, Scan(new MediaFileFormats { IsAVI = true, IsMKV = true }, false, false).Movies.Count);
        }
    }
}
