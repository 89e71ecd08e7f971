namespace MediaFileInfo
{
    /// <summary>The file formats a scan takes, by kind: music, movies and books.</summary>
    public class MediaFileFormats
    {
        public bool IsMP3 { get; set; }
        public bool IsWMA { get; set; }
        public bool IsOGG { get; set; }
        public bool IsWMV { get; set; }
        public bool IsAVI { get; set; }
        public bool IsMKV { get; set; }
        public bool IsMP4 { get; set; }
        public bool IsPDF { get; set; }
        public bool IsDOC { get; set; }

        /// <summary>The kind of a file by its extension ("mp3" is music), or null when not taken.</summary>
        public MediaKind? KindOf(string extension)
        {
            switch (extension.TrimStart('.').ToLowerInvariant())
            {
                case "mp3": return IsMP3 ? MediaKind.Music : (MediaKind?)null;
                case "wma": return IsWMA ? MediaKind.Music : (MediaKind?)null;
                case "ogg": return IsOGG ? MediaKind.Music : (MediaKind?)null;
                case "wmv": return IsWMV ? MediaKind.Movie : (MediaKind?)null;
                case "avi": return IsAVI ? MediaKind.Movie : (MediaKind?)null;
                case "mkv": return IsMKV ? MediaKind.Movie : (MediaKind?)null;
                case "mp4": return IsMP4 ? MediaKind.Movie : (MediaKind?)null;
                case "pdf": return IsPDF ? MediaKind.Book : (MediaKind?)null;
                case "doc": return IsDOC ? MediaKind.Book : (MediaKind?)null;
                default: return null;
            }
        }
    }

    public enum MediaKind
    {
        Music,
        Movie,
        Book
    }

    /// <summary>How far a scan is: the file at hand, of how many, in percent.</summary>
    public class ProgressInfo
    {
        public int FileNumber { get; set; }
        public int FileTotal { get; set; }
        public int Percentage { get; set; }
    }
}
