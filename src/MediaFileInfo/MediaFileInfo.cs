using System.Collections.Generic;
using System.Linq;

namespace MediaFileInfo
{
    /// <summary>What a scan reads from one media file, as the scan manager copies it into an entry.</summary>
    public class MediaFileInfo : AbstractTreeItem
    {
        public string Filename { get; set; }
        public string Title { get; set; }
        public string Artist { get; set; }
        public string Album { get; set; }
        public string Author { get; set; }
        public string Year { get; set; }
        public string Genre { get; set; }
        public string Composer { get; set; }
        public string Publisher { get; set; }
        public string Language { get; set; }
        public string Length { get; set; }
        public string Pages { get; set; }
        public byte[] Picture { get; set; }

        public override string Text
        {
            get { return string.IsNullOrEmpty(Length) ? Title : Title + " (" + Length + ")"; }
        }
    }

    /// <summary>The music files of one artist's album, keyed by their file names.</summary>
    public class AlbumInfo : AbstractTreeItem
    {
        private readonly Dictionary<string, MediaFileInfo> tracks = new Dictionary<string, MediaFileInfo>();

        public string Artist { get; set; }
        public string Album { get; set; }

        public Dictionary<string, MediaFileInfo> Tracks
        {
            get { return tracks; }
        }

        public override string Text
        {
            get { return string.IsNullOrEmpty(Artist) ? Album : Artist + " - " + Album; }
        }

        public override IEnumerable<AbstractTreeItem> Children
        {
            get { return tracks.Values.Cast<AbstractTreeItem>(); }
        }
    }

    /// <summary>
    /// A scan's result: books and movies by title key, albums by artist and album key. The lists
    /// the result trees show are the same objects, so what is unticked there is left out of the
    /// collection.
    /// </summary>
    public class MediaExchangeStructure
    {
        private readonly Dictionary<string, MediaFileInfo> books = new Dictionary<string, MediaFileInfo>();
        private readonly Dictionary<string, MediaFileInfo> movies = new Dictionary<string, MediaFileInfo>();
        private readonly Dictionary<string, AlbumInfo> music = new Dictionary<string, AlbumInfo>();

        public Dictionary<string, MediaFileInfo> Books
        {
            get { return books; }
        }

        public Dictionary<string, MediaFileInfo> Movies
        {
            get { return movies; }
        }

        public Dictionary<string, AlbumInfo> Music
        {
            get { return music; }
        }

        public List<AbstractTreeItem> bookList
        {
            get { return books.Values.Cast<AbstractTreeItem>().ToList(); }
        }

        public List<AbstractTreeItem> movieList
        {
            get { return movies.Values.Cast<AbstractTreeItem>().ToList(); }
        }

        public List<AbstractTreeItem> musicList
        {
            get { return music.Values.Cast<AbstractTreeItem>().ToList(); }
        }
    }
}
