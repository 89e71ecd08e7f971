/*
 * Scans a folder tree for media files and files what their tags and paths say into a
 * MediaExchangeStructure, all inside the constructor. Collect walks the folders depth-first,
 * gathering full paths sorted by name within each folder, and the formats then keep only the files
 * of a taken kind. Each kept file goes through TagReader.Read and Helpers.CompleteFromPath, so the
 * Helpers flags must be set before a scan starts, and Add files it under a key. Cancellation is
 * checked before each folder and each file; a file that fails with an IO or access error is passed
 * over.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace MediaFileInfo
{
    /// <summary>
    /// Scans a folder for the media files of the chosen formats and leaves what it read in
    /// structure. The scan runs in the constructor, on the BackgroundWorker's thread: it reports
    /// its progress there and stops, setting isCancel, when the worker is asked to cancel.
    /// </summary>
    public class MediaBrowser
    {
        public MediaExchangeStructure structure = new MediaExchangeStructure();
        /// <summary>
        /// Collect sets this too, so a cancel during the folder walk also keeps the read loop below
        /// from running at all.
        /// </summary>
        public bool isCancel;

        private readonly bool combineSimilar;
        private readonly bool notHidden;
        private readonly bool notSystem;
        private readonly bool musicViaAlbum;

        /// <summary>updateDB is the result window's business; the scan itself does not need it.</summary>
        public MediaBrowser(string dir, MediaFileFormats formats, BackgroundWorker worker, bool subfolders, bool combineSimilar,
            bool updateDB, bool notHidden, bool notSystem, bool musicViaAlbum)
        {
            // These are set before Collect runs because Skipped reads notHidden and notSystem, and
            // Add reads combineSimilar and musicViaAlbum.
            this.combineSimilar = combineSimilar;
            this.notHidden = notHidden;
            this.notSystem = notSystem;
            this.musicViaAlbum = musicViaAlbum;

            List<string> files = new List<string>();
            Collect(dir, subfolders, files, worker);
            // KindOf yields null for unknown or untaken extensions, so with IsMP3 false "song.mp3"
            // is dropped here; the extension is lower-cased first, so "SONG.MP3" counts as mp3.
            List<KeyValuePair<string, MediaKind>> media = files
                .Select(f => new KeyValuePair<string, MediaKind?>(f, formats.KindOf(Path.GetExtension(f))))
                .Where(f => f.Value.HasValue)
                .Select(f => new KeyValuePair<string, MediaKind>(f.Key, f.Value.Value))
                .ToList();

            for (int i = 0; i < media.Count && !isCancel; i++)
            {
                if (worker != null && worker.CancellationPending)
                {
                    isCancel = true;
                    break;
                }
                if (worker != null && worker.WorkerReportsProgress)
                {
                    // Integer division, reported before the file is read: the 3rd of 8 files gives
                    // 300 / 8 = 37, and the last always gives 100.
                    int percentage = (i + 1) * 100 / media.Count;
                    worker.ReportProgress(percentage, new ProgressInfo { FileNumber = i + 1, FileTotal = media.Count, Percentage = percentage });
                }
                // Only this file is lost when it vanishes or is locked mid-scan; the scan goes on
                // with the next.
                try
                {
                    Add(media[i].Key, media[i].Value);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }

        private bool Skipped(FileSystemInfo info)
        {
            // With both flags false nothing is skipped; since folders pass through here too, a
            // hidden folder's whole subtree is left out.
            return (notHidden && (info.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                || (notSystem && (info.Attributes & FileAttributes.System) == FileAttributes.System);
        }

        private void Collect(string dir, bool subfolders, List<string> files, BackgroundWorker worker)
        {
            if (worker != null && worker.CancellationPending)
            {
                isCancel = true;
                return;
            }
            try
            {
                DirectoryInfo folder = new DirectoryInfo(dir);
                // Each folder's own files are added before its subfolders are walked, so the list
                // runs folder by folder in name order.
                files.AddRange(folder.GetFiles().Where(f => !Skipped(f)).Select(f => f.FullName).OrderBy(f => f, StringComparer.OrdinalIgnoreCase));
                if (subfolders)
                    foreach (DirectoryInfo sub in folder.GetDirectories().Where(d => !Skipped(d)).OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase))
                        Collect(sub.FullName, true, files, worker);
            }
            catch (UnauthorizedAccessException)
            {
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Without combineSimilar the raw text is the key and the dictionaries compare it
        /// case-sensitively. With it, Artist "The Beatles" plus title "Help!" becomes
        /// "beatleshelp": the leading "the" is dropped from the joined string, so it applies to the
        /// artist.
        /// </summary>
        private string Key(string key)
        {
            return combineSimilar ? Helpers.CombineSimilar(key) : key;
        }

        private void Add(string file, MediaKind kind)
        {
            MediaFileInfo info = TagReader.Read(file);
            Helpers.CompleteFromPath(info);
            switch (kind)
            {
                case MediaKind.Book:
                    // On a duplicate key the first file read is kept and later ones are ignored; a
                    // null Author or Title joins as empty text.
                    string bookKey = Key(info.Author + info.Title);
                    if (!structure.Books.ContainsKey(bookKey))
                        structure.Books.Add(bookKey, info);
                    break;
                case MediaKind.Movie:
                    string movieKey = Key(info.Title);
                    if (!structure.Movies.ContainsKey(movieKey))
                        structure.Movies.Add(movieKey, info);
                    break;
                default:
                    // With musicViaAlbum and an album tag, tracks group by artist and album;
                    // otherwise each title forms its own entry.
                    string album = musicViaAlbum && !string.IsNullOrEmpty(info.Album) ? info.Album : info.Title;
                    string albumKey = Key(info.Artist + album);
                    AlbumInfo albumInfo;
                    if (!structure.Music.TryGetValue(albumKey, out albumInfo))
                    {
                        albumInfo = new AlbumInfo { Artist = info.Artist, Album = album };
                        structure.Music.Add(albumKey, albumInfo);
                    }
                    // Tracks are keyed by full path, so a file appears once; the album keeps the
                    // Artist of the first file that created it.
                    albumInfo.Tracks[file] = info;
                    break;
            }
        }
    }
}
