/*
 * Holds one disc's data as a freedb server's read returns it: disc id, artist, title, year, genre,
 * extended text and its tracks in disc order.
 */
using System.Collections.Generic;

namespace Freedb
{
    /// <summary>A disc's entry as freedb's cddb read gives it.</summary>
    public class CDEntry
    {
        private readonly List<Track> tracks = new List<Track>();

        public string Discid { get; set; }
        public string Artist { get; set; }
        public string Title { get; set; }
        public string Year { get; set; }
        public string Genre { get; set; }
        public string ExtendedData { get; set; }

        /// <summary>
        /// There is no setter, so callers fill the one list each entry creates.
        /// </summary>
        public List<Track> Tracks
        {
            get { return tracks; }
        }
    }
}
