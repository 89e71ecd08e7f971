/*
 * Turns one file's bytes into a MediaFileInfo: Read loads the whole file and, by extension, hands
 * it to ReadMp3 or ReadPdf, while other extensions return with only Filename set. ReadMp3 walks
 * the ID3v2 frames at the start, fills remaining gaps from a 128-byte ID3v1 block at the end, and
 * takes the playing time from TLEN or, failing that, from EstimateLength's look at the first audio
 * frame. ReadPdf turns the bytes into one char per byte so regular expressions can search them,
 * then pulls values through PdfString and Unescape. The remaining helpers decode integers, text
 * encodings, genres and picture frames.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace MediaFileInfo
{
    /// <summary>
    /// Reads what a media file says about itself: the ID3 tags of an MP3 (version 2.3/2.4, else
    /// version 1) with its playing time, and the document information of a PDF. Other formats
    /// carry nothing read here and get their title from the path.
    /// </summary>
    internal static class TagReader
    {
        /// <summary>
        /// Indexed by the ID3v1 genre byte; a number beyond the table leaves Genre unset in ReadMp3
        /// and the text unchanged in Genre.
        /// </summary>
        private static readonly string[] Genres = ("Blues,Classic Rock,Country,Dance,Disco,Funk,Grunge,Hip-Hop,Jazz,Metal,New Age,Oldies,Other,Pop,R&B,Rap,"
            + "Reggae,Rock,Techno,Industrial,Alternative,Ska,Death Metal,Pranks,Soundtrack,Euro-Techno,Ambient,Trip-Hop,Vocal,Jazz+Funk,Fusion,Trance,"
            + "Classical,Instrumental,Acid,House,Game,Sound Clip,Gospel,Noise,AlternRock,Bass,Soul,Punk,Space,Meditative,Instrumental Pop,"
            + "Instrumental Rock,Ethnic,Gothic,Darkwave,Techno-Industrial,Electronic,Pop-Folk,Eurodance,Dream,Southern Rock,Comedy,Cult,Gangsta,"
            + "Top 40,Christian Rap,Pop/Funk,Jungle,Native American,Cabaret,New Wave,Psychadelic,Rave,Showtunes,Trailer,Lo-Fi,Tribal,Acid Punk,"
            + "Acid Jazz,Polka,Retro,Musical,Rock & Roll,Hard Rock").Split(',');

        /// <summary>kbit/s by bitrate index, for MPEG-1 and for MPEG-2/2.5 layer III.</summary>
        private static readonly int[] Mpeg1Bitrates = { 0, 32, 40, 48, 56, 64, 80, 96, 112, 128, 160, 192, 224, 256, 320 };
        /// <summary>
        /// Both tables have 15 entries, indices 0 to 14; EstimateLength skips index 0 (no fixed
        /// rate, which would divide by zero) and index 15.
        /// </summary>
        private static readonly int[] Mpeg2Bitrates = { 0, 8, 16, 24, 32, 40, 48, 56, 64, 80, 96, 112, 128, 144, 160 };

        /// <summary>Hz by sample rate index for MPEG-1; MPEG-2 halves them, MPEG-2.5 quarters them.</summary>
        private static readonly int[] Mpeg1SampleRates = { 44100, 48000, 32000 };

        public static MediaFileInfo Read(string file)
        {
            MediaFileInfo info = new MediaFileInfo { Filename = file };
            // The extension test is case-insensitive; file read errors propagate to the caller.
            string extension = Path.GetExtension(file).ToLowerInvariant();
            if (extension == ".mp3")
                ReadMp3(info, File.ReadAllBytes(file));
            else if (extension == ".pdf")
                ReadPdf(info, File.ReadAllBytes(file));
            return info;
        }

        private static void ReadMp3(MediaFileInfo info, byte[] data)
        {
            int audioStart = 0;
            long lengthMs = 0;
            if (data.Length >= 10 && data[0] == 'I' && data[1] == 'D' && data[2] == '3')
            {
                int version = data[3];
                // The syncsafe size in bytes 6 to 9 excludes the 10-byte header, so audio starts
                // after both.
                audioStart = 10 + Syncsafe(data, 6);
                int pos = 10;
                if ((data[5] & 0x40) != 0)
                    pos += version == 4 ? Syncsafe(data, pos) : 4 + BigEndian(data, pos);
                // Stops at padding (a zero byte), at the tag's end, or at once for versions below
                // 3, whose frames are not read here.
                while (version >= 3 && pos + 10 <= Math.Min(audioStart, data.Length) && data[pos] != 0)
                {
                    string id = Encoding.ASCII.GetString(data, pos, 4);
                    int size = version == 4 ? Syncsafe(data, pos + 4) : BigEndian(data, pos + 4);
                    int body = pos + 10;
                    // A zero or overrunning size ends the walk, keeping the fields read so far.
                    if (size <= 0 || body + size > data.Length)
                        break;
                    // Only frames whose id starts with T are decoded, so text is never null in the
                    // text cases below.
                    string text = id[0] == 'T' ? Text(data, body, size) : null;
                    switch (id)
                    {
                        case "TIT2": info.Title = text; break;
                        case "TPE1": info.Artist = text; break;
                        case "TALB": info.Album = text; break;
                        case "TYER":
                        // Dates keep the year: "2004-05-12" becomes "2004".
                        case "TDRC": info.Year = text.Length > 4 ? text.Substring(0, 4) : text; break;
                        case "TCON": info.Genre = Genre(text); break;
                        case "TCOM": info.Composer = text; break;
                        case "TPUB": info.Publisher = text; break;
                        case "TLAN": info.Language = text; break;
                        // A failed parse leaves lengthMs at 0, which sends the length to
                        // EstimateLength below.
                        case "TLEN": long.TryParse(text, out lengthMs); break;
                        case "APIC": info.Picture = Picture(data, body, size); break;
                    }
                    pos = body + size;
                }
            }
            // The v1 fields fill only what the v2 frames left null; an empty v2 string counts as
            // set.
            if (data.Length >= 128 && Encoding.ASCII.GetString(data, data.Length - 128, 3) == "TAG")
            {
                int v1 = data.Length - 128;
                info.Title = info.Title ?? Latin1(data, v1 + 3, 30);
                info.Artist = info.Artist ?? Latin1(data, v1 + 33, 30);
                info.Album = info.Album ?? Latin1(data, v1 + 63, 30);
                info.Year = info.Year ?? Latin1(data, v1 + 93, 4);
                if (info.Genre == null && data[v1 + 127] < Genres.Length)
                    info.Genre = Genres[data[v1 + 127]];
            }
            if (lengthMs == 0)
                lengthMs = EstimateLength(data, audioStart);
            if (lengthMs > 0)
                info.Length = string.Format("{0}:{1:00}", lengthMs / 60000, lengthMs / 1000 % 60);
        }

        /// <summary>
        /// Playing time from the first MPEG layer III frame: the frame count of its Xing or Info
        /// header where it has one (a variable bitrate), else its bitrate, for a constant bitrate.
        /// </summary>
        private static long EstimateLength(byte[] data, int start)
        {
            for (int i = Math.Max(start, 0); i + 4 <= data.Length; i++)
            {
                // A frame sync is 0xFF then three set bits; the mask also takes the two layer
                // bits, and 0xE2 requires them to be 01, meaning layer III.
                if (data[i] != 0xFF || (data[i + 1] & 0xE6) != 0xE2)
                    continue;
                bool mpeg1 = (data[i + 1] & 0x18) == 0x18;
                int index = data[i + 2] >> 4;
                if (index == 0 || index == 15)
                    continue;
                int kbit = mpeg1 ? Mpeg1Bitrates[index] : Mpeg2Bitrates[index];
                // The header stands behind the side information, which is shorter for mono.
                bool mono = data[i + 3] >> 6 == 3;
                int tag = i + 4 + (mpeg1 ? (mono ? 17 : 32) : (mono ? 9 : 17));
                int rateIndex = (data[i + 2] >> 2) & 3;
                // Sample rate index 3 has no entry in Mpeg1SampleRates; bit 0 of the header's
                // flags says a frame count follows at offset 8.
                if (rateIndex < 3 && tag + 12 <= data.Length && (data[tag + 7] & 1) != 0)
                {
                    string name = Encoding.ASCII.GetString(data, tag, 4);
                    if (name == "Xing" || name == "Info")
                    {
                        int version = (data[i + 1] >> 3) & 3;
                        // Version bits 3 keep the MPEG-1 rate, 2 halve it, others quarter it:
                        // index 0 under MPEG-2 gives 44100 >> 1 = 22050 Hz.
                        int rate = Mpeg1SampleRates[rateIndex] >> (version == 3 ? 0 : version == 2 ? 1 : 2);
                        // The uint operand makes the product long arithmetic. 10000 frames of
                        // MPEG-1 at 44100 Hz give 10000 * 1152 * 1000 / 44100 = 261224 ms, "4:21".
                        return (uint)BigEndian(data, tag + 8) * (mpeg1 ? 1152 : 576) * 1000 / rate;
                    }
                }
                // Bytes from this frame to the end, less any 128-byte v1 tag; with kbit being bits
                // per millisecond, 4,000,000 bytes at 128 give 32,000,000 / 128 = 250000 ms.
                long audioBytes = data.Length - i - (data.Length >= 128 && Encoding.ASCII.GetString(data, data.Length - 128, 3) == "TAG" ? 128 : 0);
                return audioBytes * 8 / kbit;
            }
            // Reached only when no usable frame follows, so ReadMp3 sets no Length.
            return 0;
        }

        private static void ReadPdf(MediaFileInfo info, byte[] data)
        {
            // Code page 28591 (ISO-8859-1) maps each byte to the char of the same value, so byte
            // values survive in the string and turn back into bytes unchanged in PdfString.
            string pdf = Encoding.GetEncoding(28591).GetString(data);
            // Title, author and date stand in the document information dictionary that the
            // trailer's /Info names, the last trailer being the newest; the whole file is searched
            // only where there is none.
            string document = pdf;
            MatchCollection infos = Regex.Matches(pdf, @"/Info\s+(\d+)\s+(\d+)\s+R");
            if (infos.Count > 0)
            {
                Match reference = infos[infos.Count - 1];
                // "/Info 12 0 R" seeks "12 0 obj … endobj"; the lookbehind keeps "112 0 obj" from
                // matching, and the last such object is taken.
                MatchCollection objects = Regex.Matches(pdf, @"(?<!\d)" + reference.Groups[1].Value + @"\s+" + reference.Groups[2].Value + @"\s+obj(.*?)endobj", RegexOptions.Singleline);
                if (objects.Count > 0)
                    document = objects[objects.Count - 1].Groups[1].Value;
            }
            info.Title = PdfString(document, "Title");
            info.Author = PdfString(document, "Author");
            string created = PdfString(document, "CreationDate");
            // "D:20040512…" gives Year "2004".
            if (created != null && created.StartsWith("D:") && created.Length >= 6)
                info.Year = created.Substring(2, 4);
            // The lookahead keeps "/Type /Pages" out of the count; the whole file is searched, not
            // just the information dictionary.
            int pages = Regex.Matches(pdf, @"/Type\s*/Page(?![a-zA-Z])").Count;
            if (pages > 0)
                info.Pages = pages.ToString();
        }

        /// <summary>
        /// A string of the document information, literal as /Title (Dune) or hexadecimal as
        /// /Title &lt;FEFF0044...&gt;, or null.
        /// </summary>
        private static string PdfString(string pdf, string key)
        {
            // In the literal form an escaped pair such as "\)" is taken whole, so it does not end
            // the string; the hexadecimal form may hold whitespace.
            Match m = Regex.Match(pdf, "/" + key + @"\s*(?:\(((?:\\.|[^\\)])*)\)|<([0-9A-Fa-f\s]*)>)", RegexOptions.Singleline);
            if (!m.Success)
                return null;
            string text;
            if (m.Groups[1].Success)
            {
                text = Unescape(m.Groups[1].Value);
            }
            else
            {
                string hex = Regex.Replace(m.Groups[2].Value, @"\s", string.Empty);
                // A missing last digit counts as 0.
                if (hex.Length % 2 == 1)
                    hex += "0";
                StringBuilder bytes = new StringBuilder();
                for (int i = 0; i < hex.Length; i += 2)
                    bytes.Append((char)Convert.ToByte(hex.Substring(i, 2), 16));
                text = bytes.ToString();
            }
            if (text.StartsWith("\u00FE\u00FF"))
                text = Encoding.BigEndianUnicode.GetString(Encoding.GetEncoding(28591).GetBytes(text.Substring(2)));
            return text.Trim();
        }

        /// <summary>The bytes a literal string's escapes stand for: \n \r \t \b \f, \ddd in octal, and \( \) \\.</summary>
        private static string Unescape(string text)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                // A lone backslash at the end of the string is kept as it is.
                if (text[i] != '\\' || i + 1 == text.Length)
                {
                    result.Append(text[i]);
                    continue;
                }
                i++;
                int digits = 0;
                int code = 0;
                // At most three octal digits are read: "\101" gives 65, "A", and "\0531" gives 053
                // = 43, "+", then "1".
                while (digits < 3 && i + digits < text.Length && text[i + digits] >= '0' && text[i + digits] <= '7')
                {
                    code = code * 8 + text[i + digits] - '0';
                    digits++;
                }
                if (digits > 0)
                {
                    // Masking keeps the value a byte: "\777" is 511 and becomes 255.
                    result.Append((char)(code & 0xFF));
                    // One less than the digit count, since the for loop's i++ steps past the last
                    // digit.
                    i += digits - 1;
                    continue;
                }
                switch (text[i])
                {
                    case 'n': result.Append('\n'); break;
                    case 'r': result.Append('\r'); break;
                    case 't': result.Append('\t'); break;
                    case 'b': result.Append('\b'); break;
                    case 'f': result.Append('\f'); break;
                    // A backslash at the end of a line continues the string on the next.
                    case '\r':
                        if (i + 1 < text.Length && text[i + 1] == '\n')
                            i++;
                        break;
                    case '\n': break;
                    // Covers \( \) \\ and any other escaped char: the char is kept without its
                    // backslash.
                    default: result.Append(text[i]); break;
                }
            }
            return result.ToString();
        }

        private static int Syncsafe(byte[] data, int pos)
        {
            // Seven bits a byte: 00 00 02 01 gives 2 << 7 | 1 = 257.
            return (data[pos] & 0x7F) << 21 | (data[pos + 1] & 0x7F) << 14 | (data[pos + 2] & 0x7F) << 7 | (data[pos + 3] & 0x7F);
        }

        private static int BigEndian(byte[] data, int pos)
        {
            // 00 00 01 00 gives 256; a first byte of 0x80 or more makes the result negative.
            return data[pos] << 24 | data[pos + 1] << 16 | data[pos + 2] << 8 | data[pos + 3];
        }

        private static Encoding TextEncoding(byte code)
        {
            switch (code)
            {
                // Encoding byte 1 is UTF-16 defaulting to little-endian unless Text finds a
                // big-endian mark, 2 is UTF-16 big-endian, 3 UTF-8, and any other value Latin-1.
                case 1: return Encoding.Unicode;
                case 2: return Encoding.BigEndianUnicode;
                case 3: return Encoding.UTF8;
                default: return Encoding.GetEncoding(28591);
            }
        }

        /// <summary>A text frame: its encoding byte, then the text; a byte-order mark decides UTF-16's order.</summary>
        private static string Text(byte[] data, int pos, int size)
        {
            Encoding encoding = TextEncoding(data[pos]);
            int start = pos + 1, count = size - 1;
            if (data[pos] == 1 && count >= 2 && data[start] == 0xFE && data[start + 1] == 0xFF)
                encoding = Encoding.BigEndianUnicode;
            // For encoding 1, a first byte of FE or FF is taken as a byte-order mark and both of
            // its bytes are skipped.
            if (data[pos] == 1 && count >= 2 && (data[start] == 0xFE || data[start] == 0xFF))
            {
                start += 2;
                count -= 2;
            }
            // Only the text before the first null is kept, so a frame holding several
            // null-separated values yields the first.
            return encoding.GetString(data, start, count).TrimEnd('\0').Split('\0')[0].Trim();
        }

        /// <summary>"(17)", "(17)Rock" or "17" name genre 17 of ID3 version 1; any other text is the genre.</summary>
        private static string Genre(string text)
        {
            // "(17)Rock" returns "Rock", "(17)" and "17" give Genres[17]; a number too large to
            // parse or beyond the table leaves the text as it came.
            Match m = Regex.Match(text, @"^\((\d+)\)(.*)$|^(\d+)$");
            int number;
            if (!m.Success || !int.TryParse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[3].Value, out number))
                return text;
            return m.Groups[2].Value.Length > 0 ? m.Groups[2].Value : number < Genres.Length ? Genres[number] : text;
        }

        /// <summary>An APIC frame: encoding, MIME type, picture type, description, then the picture's bytes.</summary>
        private static byte[] Picture(byte[] data, int pos, int size)
        {
            int end = pos + size;
            // The first zero after the encoding byte ends the MIME type; adding 2 steps past it
            // and the picture type byte. With no zero IndexOf gives -1, so i is 1 and null
            // follows.
            int i = Array.IndexOf(data, (byte)0, pos + 1, size - 1) + 2;
            if (i < 2)
                return null;
            if (data[pos] == 1 || data[pos] == 2)
            {
                // UTF-16 descriptions end at a two-byte zero, read in pairs; the other encodings
                // end at a single zero.
                while (i + 1 < end && (data[i] != 0 || data[i + 1] != 0))
                    i += 2;
                i += 2;
            }
            else
            {
                while (i < end && data[i] != 0)
                    i++;
                i++;
            }
            // Nothing left after the description yields no picture.
            if (i >= end)
                return null;
            byte[] picture = new byte[end - i];
            Array.Copy(data, i, picture, 0, picture.Length);
            return picture;
        }

        private static string Latin1(byte[] data, int pos, int count)
        {
            // Fields are padded with nulls or spaces; an empty field returns null, so the ??
            // fallbacks and CompleteFromPath still treat it as missing.
            string text = Encoding.GetEncoding(28591).GetString(data, pos, count).TrimEnd('\0', ' ').Split('\0')[0];
            return text.Length > 0 ? text : null;
        }
    }
}
