/*
 * Moves scanned media from a MediaExchangeStructure into the DataManager's book, movie and music
 * collections, running on a BackgroundWorker whose DoWork the constructor wires. When update is
 * set, CreateUpdateDatabase first indexes existing entries under keys built from their titles. A
 * scan result whose key matches one of these overwrites that entry instead of adding a new one,
 * and the Check methods return either the indexed object or a fresh one. MoveToDatabase then
 * copies metadata from each selected scan result and adds new items through an
 * ObservableCollectionMarshaler. It stops early once the unregistered limit is hit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MediaFileInfo;
using System.ComponentModel;
using MediaBase.Data.Structure;
using System.IO;
using MediaBase.Data;
using MediaBase.Manager;
using System.Collections.ObjectModel;
using System.Windows.Media.Imaging;

namespace MediaBase.Manager.ScanManager
{
    public class ScanManager
    {
        /// <summary>
        /// When true, keys pass through Helpers.CombineSimilar, and tracks are matched by title
        /// against the album's existing songs even for a newly scanned album.
        /// </summary>
        private bool combineSimilar = false;
        ByteArrayConverter iconv = new ByteArrayConverter();
        /// <summary>
        /// Without it, CreateUpdateDatabase does not run, so the dictionaries stay empty and every
        /// scanned item is added as new.
        /// </summary>
        private bool update = false;
        private ObservableCollectionMarshaler marshaler;
        /// <summary>
        /// Filled only by CreateUpdateDatabase. Whether a scan key is present here decides between
        /// updating an entry in place and adding a new one.
        /// </summary>
        public Dictionary<string, Movie> MovieDictionary = new Dictionary<string, Movie>();
        public Dictionary<string, Music> MusicDictionary = new Dictionary<string, Music>();
        public Dictionary<string, Book> BookDictionary = new Dictionary<string, Book>();

        public MediaExchangeStructure Structure { get; set; }
        public BackgroundWorker worker;
        public DataManager Manager { get; set; }

        public ScanManager(MediaExchangeStructure structure, DataManager manager, bool update, bool combineSimilar) {
            Structure = structure;
            Manager = manager;
            this.update = update;
            this.combineSimilar = combineSimilar;

            marshaler = new ObservableCollectionMarshaler();
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Indexing has to happen before MoveToDatabase, otherwise no scan key matches and
            // existing items are appended again as duplicates.
            if (update)
            {
                CreateUpdateDatabase();
            }

            MoveToDatabase();
        }

        public void CreateUpdateDatabase()
        {
            foreach (Movie movie in Manager.Movies)
            {
                string key = movie.Title;
                if (combineSimilar)
                {
                    key = Helpers.CombineSimilar(key);
                }

                // The first entry with a given key wins, so later entries with the same key are
                // never updated by a scan.
                if (!MovieDictionary.ContainsKey(key))
                {
                    MovieDictionary.Add(key, movie);
                }
            }

            foreach (Book book in Manager.Books)
            {
                // Author and title are joined with no separator, so "Ann" + "Lee Story" and
                // "AnnLee" + " Story" both give the key "AnnLee Story".
                string key = book.Author + book.Title;
                if (combineSimilar)
                {
                    key = Helpers.CombineSimilar(key);
                }

                if (!BookDictionary.ContainsKey(key))
                {
                    BookDictionary.Add(key, book);
                }
            }

            foreach (Music music in Manager.Musics)
            {
                string key = music.Artist + music.Title;
                if (combineSimilar)
                {
                    key = Helpers.CombineSimilar(key);
                }

                if (!MusicDictionary.ContainsKey(key))
                {
                    MusicDictionary.Add(key, music);
                }
            }
        }

        /// <summary>
        /// Returns the indexed entry so it can be changed in place, or a new unattached Movie that
        /// MoveToDatabase adds later. The book and music variants below work the same way.
        /// </summary>
        public Movie CheckMovie(string key)
        {
            if (MovieDictionary.ContainsKey(key))
            {
                return MovieDictionary[key];
            }
            else
            {
                return new Movie();
            }
        }

        public Book CheckBook(string key)
        {
            if (BookDictionary.ContainsKey(key))
            {
                return BookDictionary[key];
            }
            else
            {
                return new Book();
            }
        }

        public Music CheckMusic(string key)
        {
            if (MusicDictionary.ContainsKey(key))
            {
                return MusicDictionary[key];
            }
            else
            {
                return new Music();
            }
        }

        public void MoveToDatabase()
        {
            // An IsChecked of null counts as selected, so only explicitly unchecked items are
            // skipped.
            foreach (KeyValuePair<string, MediaFileInfo.MediaFileInfo> item in Structure.Books.Where(v => v.Value.IsChecked == null || v.Value.IsChecked.Value))
            {
                // Fields are assigned before the limit check, so an existing entry is still
                // updated when the method then returns.
                Book book = CheckBook(item.Key);
                MediaFileInfo.MediaFileInfo fileInfo = item.Value;

                book.Title = fileInfo.Title;
                book.Author = fileInfo.Author;
                book.PageCount = fileInfo.Pages;
                book.Year = fileInfo.Year;
                book.Filename = fileInfo.Filename;

                // Check limit of the unregistered version
                if (Manager.hitUnregisteredMax())
                {
                    // Returning here leaves Structure.Books uncleared and skips the movie and
                    // music passes.
                    return;
                }

                // An existing entry is already in Manager.Books, so only new ones are added.
                if (!BookDictionary.ContainsKey(item.Key))
                {
                    marshaler.AddItem<Book>(Manager.Books, book);
                }
            }
            Structure.Books.Clear();

            foreach (KeyValuePair<string, MediaFileInfo.MediaFileInfo> item in Structure.Movies.Where(v => v.Value.IsChecked == null || v.Value.IsChecked.Value))
            {
                Movie movie = CheckMovie(item.Key);
                MediaFileInfo.MediaFileInfo fileInfo = item.Value;

                movie.Title = fileInfo.Title;
                movie.Length = fileInfo.Length;
                movie.Year = fileInfo.Year;
                movie.Studio = fileInfo.Publisher;
                movie.Filename = fileInfo.Filename;

                // Check limit of the unregistered version
                if (Manager.hitUnregisteredMax())
                {
                    return;
                }

                if (!MovieDictionary.ContainsKey(item.Key))
                {
                    marshaler.AddItem<Movie>(Manager.Movies, movie);
                }
            }
            Structure.Movies.Clear();

            foreach (KeyValuePair<string, MediaFileInfo.AlbumInfo> item in Structure.Music.Where(v => v.Value.IsChecked == null || v.Value.IsChecked.Value))
            {
                Music music = CheckMusic(item.Key);
                MediaFileInfo.AlbumInfo albumInfo = item.Value;

                music.Artist = albumInfo.Artist;
                music.Title = albumInfo.Album;

                if (albumInfo.Tracks != null && albumInfo.Tracks.Count > 0)
                {
                    // The first track carrying an embedded picture supplies the album cover.
                    IEnumerable<MediaFileInfo.MediaFileInfo> tracks = albumInfo.Tracks.Values.Where(v => v.Picture != null);
                    if (tracks.Count() > 0)
                    {
                        try
                        {
                            // If the bytes fail to decode, the catch drops the original image but
                            // leaves any earlier ProductImageSmall unchanged.
                            music.ProductImageOriginal = tracks.First().Picture;

                            var bi = new BitmapImage();
                            bi.BeginInit();
                            // With only the height set, decoding keeps the aspect ratio. For
                            // example, a 600×600 cover becomes an 85×85 thumbnail stored in
                            // ProductImageSmall.
                            bi.DecodePixelHeight = 85;
                            bi.StreamSource = new MemoryStream(music.ProductImageOriginal);
                            bi.EndInit();
                            music.ProductImageSmall = iconv.GetEncodedImageData(bi);
                        }
                        catch
                        {
                            // Broken Image
                            music.ProductImageOriginal = null;
                        }
                    }                    

                    // Genre, composer, year, language and label come from the first track in
                    // Tracks, not from the track that supplied the picture.
                    MediaFileInfo.MediaFileInfo mediaFileInfo = albumInfo.Tracks.Values.First();

                    music.Genre = mediaFileInfo.Genre;
                    music.Composer = mediaFileInfo.Composer;
                    music.Year = mediaFileInfo.Year;
                    music.Language = mediaFileInfo.Language;
                    music.Label = mediaFileInfo.Publisher;
                }

                // Tracks
                foreach (MediaFileInfo.MediaFileInfo fileInfo in albumInfo.Tracks.Values)
                {
                    Song tmp_song = new Song();
                    if (combineSimilar || MusicDictionary.ContainsKey(item.Key))
                    {
                        ObservableCollection<Song> songs = music.Songlist;
                        // With combineSimilar, or on an album already in the collection, a track
                        // whose title matches an existing song reuses that song, so a rescan
                        // updates its filename and length.
                        IEnumerable<Song> foundSong = songs.Where(song => song.Name == fileInfo.Title);
                        // Only the first match is reused. For example, two tracks titled Intro on
                        // a combined album end up as one song holding the second track's file and
                        // length.
                        if (foundSong.Count() > 0)
                        {
                            tmp_song = foundSong.First();
                        }
                    }

                    // Populate
                    tmp_song.Filename = fileInfo.Filename;
                    tmp_song.Length = fileInfo.Length;
                    tmp_song.Name = fileInfo.Title;

                    // A reused song is already in the list.
                    if (!music.Songlist.Contains(tmp_song))
                    {
                        marshaler.AddItem<Song>(music.Songlist, tmp_song);
                    }
                }

                // Check limit of the unregistered version
                if (Manager.hitUnregisteredMax())
                {
                    // The songs are already in music.Songlist at this point, so an existing album
                    // is updated even when the method stops here.
                    return;
                }
                if (!MusicDictionary.ContainsKey(item.Key))
                {
                    marshaler.AddItem<Music>(Manager.Musics, music);
                }
            }
        }
    }
}
