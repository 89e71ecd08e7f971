using System.IO;
using System.Linq;

namespace MediaFileInfo
{
    /// <summary>
    /// Where a file's title comes from when it is read (set from the preferences before a scan):
    /// isFilename takes the file name over the tags; isFullPath fills what the tags lack from the
    /// path (…\Artist\Album\Title.mp3); isSkipFile takes the tags alone, the file name only where
    /// a file has no title at all.
    /// </summary>
    public static class Helpers
    {
        public static bool isFilename;
        public static bool isFullPath;
        public static bool isSkipFile;

        /// <summary>
        /// The key under which similar titles fall together: lower case, a leading "the" dropped,
        /// only letters and digits kept. "The Wall (Remastered)" and "wall remastered" share it.
        /// </summary>
        public static string CombineSimilar(string title)
        {
            string key = new string((title ?? string.Empty).ToLowerInvariant().Where(char.IsLetterOrDigit).ToArray());
            string words = (title ?? string.Empty).TrimStart().ToLowerInvariant();
            return words.StartsWith("the ") && key.Length > 3 ? key.Substring(3) : key;
        }

        /// <summary>Fills what the tags left empty as the settings above ask.</summary>
        internal static void CompleteFromPath(MediaFileInfo info)
        {
            string name = Path.GetFileNameWithoutExtension(info.Filename);
            if (isFilename || string.IsNullOrEmpty(info.Title))
                info.Title = name;
            if (!isFullPath)
                return;
            DirectoryInfo album = Directory.GetParent(info.Filename);
            if (string.IsNullOrEmpty(info.Album) && album != null)
                info.Album = album.Name;
            if (string.IsNullOrEmpty(info.Artist) && album != null && album.Parent != null)
                info.Artist = album.Parent.Name;
        }
    }
}
