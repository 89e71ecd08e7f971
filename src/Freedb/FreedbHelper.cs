using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Freedb
{
    /// <summary>
    /// Asks a freedb server over CDDB's HTTP protocol: cddb query finds the discs that match a
    /// table of contents, cddb read gives the entry of one of them. The server is the application
    /// setting FreedbUrl.
    /// </summary>
    public class FreedbHelper
    {
        private const string Hello = "hello=user+localhost+MediaBase+1.0&proto=6";

        /// <summary>
        /// The CDDB disc id: the digit sums of the tracks' start seconds, the playing time in
        /// seconds, and the track count. offsets are the tracks' start frames (75 a second, the
        /// first at 150 after the lead-in), leadOut the lead-out's frame.
        /// </summary>
        public static string DiscId(IList<int> offsets, int leadOut)
        {
            int sum = offsets.Sum(o => (o / 75).ToString().Sum(c => c - '0'));
            int seconds = leadOut / 75 - offsets[0] / 75;
            return ((uint)(sum % 0xFF) << 24 | (uint)seconds << 8 | (uint)offsets.Count).ToString("x8");
        }

        /// <summary>The arguments of cddb query: disc id, track count, each offset, the disc's seconds.</summary>
        public static string DiscQuery(IList<int> offsets, int leadOut)
        {
            return DiscId(offsets, leadOut) + " " + offsets.Count + " " + string.Join(" ", offsets) + " " + leadOut / 75;
        }

        /// <summary>The discs that match (none when the server knows none).</summary>
        public QueryResultCollection Query(string discQuery)
        {
            string[] lines = Ask("cddb query " + discQuery);
            QueryResultCollection results = new QueryResultCollection();
            string code = lines[0].Substring(0, 3);
            if (code == "200")
                results.Add(new QueryResult(lines[0]));
            else if (code == "210" || code == "211")
                foreach (string line in lines.Skip(1).TakeWhile(l => l != "."))
                    results.Add(new QueryResult(line, true));
            else if (code != "202")
                throw new Exception(lines[0]);
            return results;
        }

        /// <summary>The entry of one disc: artist, title, year, genre and its tracks in order.</summary>
        public CDEntry Read(QueryResult disc)
        {
            string[] lines = Ask("cddb read " + disc.Category + " " + disc.Discid);
            if (!lines[0].StartsWith("210"))
                throw new Exception(lines[0]);
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (string line in lines.Skip(1).TakeWhile(l => l != ".").Where(l => !l.StartsWith("#") && l.Contains('=')))
            {
                string key = line.Substring(0, line.IndexOf('='));
                string value;
                // A long value goes on over several lines of the same key.
                fields[key] = (fields.TryGetValue(key, out value) ? value : string.Empty) + line.Substring(key.Length + 1);
            }
            CDEntry entry = new CDEntry { Discid = disc.Discid };
            string title = Field(fields, "DTITLE");
            int slash = title.IndexOf(" / ");
            entry.Artist = slash < 0 ? title : title.Substring(0, slash);
            entry.Title = slash < 0 ? title : title.Substring(slash + 3);
            entry.Year = Field(fields, "DYEAR");
            entry.Genre = Field(fields, "DGENRE");
            entry.ExtendedData = Field(fields, "EXTD");
            for (int i = 0; fields.ContainsKey("TTITLE" + i); i++)
                entry.Tracks.Add(new Track(fields["TTITLE" + i], Field(fields, "EXTT" + i)));
            return entry;
        }

        private static string Field(Dictionary<string, string> fields, string key)
        {
            string value;
            return fields.TryGetValue(key, out value) ? value.Replace("\\n", Environment.NewLine) : string.Empty;
        }

        private static string[] Ask(string command)
        {
            string url = MediaBase.Properties.Settings.Default.FreedbUrl + "?cmd=" + Uri.EscapeDataString(command).Replace("%20", "+") + "&" + Hello;
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return client.DownloadString(url).Replace("\r", string.Empty).Split('\n');
            }
        }
    }
}
