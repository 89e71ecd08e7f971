/*
 * Edits one entry of a kind in a mask window: each InjectDataContext overload keeps the given
 * entry as UndoX, sets X to its Clone, and hands itself to the mask through
 * IMaskView.SetGlobalDataContext. Cover, screenshot and rating actions change only the clone.
 * Current picks whichever of the five edited fields is set, checked in the order book, movie,
 * music, game, software. For movies and games the stored age rating is then loaded into the group
 * and item boxes. Each setter raises PropertyChanged under the bound property's name so the mask
 * refreshes.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.RatingManager;
using MediaBase.Views.Mask;
using Microsoft.Win32;

namespace MediaBase.ViewModels
{
    /// <summary>
    /// Binds a mask window to the entry it edits. InjectDataContext keeps the entry of the
    /// collection as UndoX and lets the mask edit a copy as X; the caller puts X in place of
    /// UndoX when the mask's ShowDialog returns true, so Cancel leaves the collection as it was.
    /// </summary>
    public class MaskViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by OpenImage and OpenImages: the text before the bar is the name shown, the part
        /// after it lists the extensions allowed.
        /// </summary>
        private const string ImageFilter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif";

        /// <summary>
        /// Turns the decoded small cover back into bytes for ProductImageSmall.
        /// </summary>
        private readonly ByteArrayConverter imageConverter = new ByteArrayConverter();
        private readonly RatingVisualManager ratingVisualManager = new RatingVisualManager();
        private Book book;
        private Movie movie;
        private Music music;
        private Game game;
        private Software software;
        private string selectedRatingGroup;
        private RatingComboBoxItem selectedRatingItem;
        /// <summary>
        /// Starts empty, not null, so the item box has a list before any group is chosen.
        /// </summary>
        private List<RatingComboBoxItem> ratingItems = new List<RatingComboBoxItem>();

        public event PropertyChangedEventHandler PropertyChanged;

        public MaskViewModel(Window mask)
        {
            Mask = mask;
            Preferences = new Preferences();
        }

        public Window Mask { get; private set; }

        public Preferences Preferences { get; private set; }

        public SortableObservableCollection<Person> Persons { get; private set; }

        public Book Book { get { return book; } set { book = value; Changed("Book"); } }
        public Movie Movie { get { return movie; } set { movie = value; Changed("Movie"); } }
        public Music Music { get { return music; } set { music = value; Changed("Music"); } }
        public Software Software { get { return software; } set { software = value; Changed("Software"); } }

        public Game Game
        {
            get { return game; }
            set
            {
                game = value;
                Changed("Game");
                // Screenshots is read through game, so its binding must be refreshed whenever Game
                // is replaced.
                Changed("Screenshots");
            }
        }

        public Book UndoBook { get; private set; }
        public Movie UndoMovie { get; private set; }
        public Music UndoMusic { get; private set; }
        public Game UndoGame { get; private set; }
        public Software UndoSoftware { get; private set; }

        /// <summary>The edited game's screenshots, for the mask's list.</summary>
        public ObservableCollection<byte[]> Screenshots
        {
            get { return game == null ? null : game.Screenshots; }
        }

        public byte[] SelectedScreenshot { get; set; }

        public void InjectDataContext(Book entry)
        {
            // The reference stays the collection's own object; the mask edits only the clone, so a
            // cancelled mask discards every change.
            UndoBook = entry;
            Book = entry.Clone();
            Show();
        }

        public void InjectDataContext(Movie entry)
        {
            UndoMovie = entry;
            Movie = entry.Clone();
            Show();
            // Runs after Movie is set, since ShowRating reads movie.GovRating.
            SetGovRatingMovie();
        }

        public void InjectDataContext(Music entry)
        {
            UndoMusic = entry;
            Music = entry.Clone();
            Show();
        }

        public void InjectDataContext(Game entry)
        {
            UndoGame = entry;
            Game = entry.Clone();
            Show();
            SetGovRatingGame();
        }

        public void InjectDataContext(Software entry)
        {
            UndoSoftware = entry;
            Software = entry.Clone();
            Show();
        }

        /// <summary>The people an entry can be lent to.</summary>
        public void InjectPersonList(SortableObservableCollection<Person> persons)
        {
            Persons = persons;
            Changed("Persons");
        }

        private void Show()
        {
            ((IMaskView)Mask).SetGlobalDataContext(this);
        }

        /// <summary>The entry the mask edits, and the name under which it is bound.</summary>
        private EntryBase Current
        {
            // Null until an entry is injected, so the cover actions need an InjectDataContext call
            // first.
            get { return (EntryBase)book ?? (EntryBase)movie ?? (EntryBase)music ?? (EntryBase)game ?? software; }
        }

        private void CurrentChanged()
        {
            // The runtime type's name doubles as the property name: a Movie object raises "Movie",
            // so the mask rereads the cover through that binding.
            Changed(Current.GetType().Name);
        }

        /// <summary>Lets the user pick a picture as the cover; the small cover is made from it.</summary>
        public void OpenImage()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = ImageFilter };
            // ShowDialog gives a nullable bool; cancel or null leaves the cover as it was.
            if (dialog.ShowDialog() != true)
                return;
            // The file's bytes are kept unchanged as the original cover.
            byte[] picture = File.ReadAllBytes(dialog.FileName);
            BitmapImage small = new BitmapImage();
            small.BeginInit();
            // Only the height is given, so the width keeps the aspect ratio: an 800 by 600 picture
            // decodes to about 113 by 85.
            small.DecodePixelHeight = 85;
            small.StreamSource = new MemoryStream(picture);
            small.EndInit();
            Current.ProductImageOriginal = picture;
            Current.ProductImageSmall = imageConverter.GetEncodedImageData(small);
            CurrentChanged();
        }

        public void ClearImage()
        {
            Current.ProductImageOriginal = null;
            Current.ProductImageSmall = null;
            CurrentChanged();
        }

        /// <summary>Adds the pictures the user picks to the game's screenshots.</summary>
        public void OpenImages()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = ImageFilter, Multiselect = true };
            if (dialog.ShowDialog() != true)
                return;
            // Adding to the observable collection updates the bound list itself, so no Changed
            // call is needed; the mask must be editing a game.
            foreach (string file in dialog.FileNames)
                game.Screenshots.Add(File.ReadAllBytes(file));
        }

        /// <summary>Removes the screenshot selected in the mask's list.</summary>
        public void RemoveScreenshot()
        {
            // Byte arrays compare by reference, so this removes the exact array selected; with
            // nothing selected nothing changes.
            if (SelectedScreenshot != null)
                game.Screenshots.Remove(SelectedScreenshot);
        }

        #region age rating

        /// <summary>The rating systems of the edited kind (movies or games).</summary>
        public List<string> RatingGroups
        {
            get { return ratingVisualManager.RatingGroup(Current); }
        }

        public string SelectedRatingGroup
        {
            get { return selectedRatingGroup; }
            set
            {
                selectedRatingGroup = value;
                // A new group reloads the items of that rating system; a null group empties the
                // list.
                ratingItems = value == null ? new List<RatingComboBoxItem>() : ratingVisualManager.RatingItems(value);
                Changed("SelectedRatingGroup");
                Changed("RatingItems");
            }
        }

        public List<RatingComboBoxItem> RatingItems
        {
            get { return ratingItems; }
        }

        /// <summary>Choosing a rating sets it on the edited movie or game.</summary>
        public RatingComboBoxItem SelectedRatingItem
        {
            get { return selectedRatingItem; }
            set
            {
                selectedRatingItem = value;
                if (value != null)
                {
                    // The group and the item's age together pick the RatingEntry; it goes to the
                    // movie if one is edited, else to the game, and other kinds keep nothing.
                    RatingEntry rating = ratingVisualManager.ResolveRatingEntry(selectedRatingGroup, value.RestrictionAge);
                    if (movie != null)
                        movie.GovRating = rating;
                    else if (game != null)
                        game.GovRating = rating;
                }
                Changed("SelectedRatingItem");
            }
        }

        /// <summary>Shows the movie's rating, as after a web search, in the rating boxes.</summary>
        public void SetGovRatingMovie()
        {
            ShowRating(movie.GovRating);
        }

        public void SetGovRatingGame()
        {
            ShowRating(game.GovRating);
        }

        private void ShowRating(RatingEntry rating)
        {
            // Going through the property refills ratingItems before the next line searches it.
            SelectedRatingGroup = rating == null ? null : rating.Locale;
            // Set on the field so loading a stored rating does not resolve and write it back; for
            // a stored age of 12 the item with RestrictionAge 12 is chosen, and no match leaves
            // the box empty.
            selectedRatingItem = rating == null ? null : ratingItems.FirstOrDefault(i => i.RestrictionAge == rating.RestrictionAge);
            Changed("SelectedRatingItem");
        }

        #endregion

        private void Changed(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
