using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Util;
using MediaBase.ViewModels;
using MediaBase.Views.PopupViews;

namespace MediaBase.Views
{
    /// <summary>
    /// What the music, game and movie views and the software cover view do with their selected
    /// entry, as the book and software views do it: flags for the main window's commands, the
    /// edit mask, cover, recommendation, website, file or playlist, rating and trailer.
    /// </summary>
    public abstract class EntryView : UserControl, IViewList
    {
        protected readonly MainView mainview;

        /// <summary>Item-dependent commands of the main window stay off until an item is selected.</summary>
        protected EntryView(MainView mainview)
        {
            this.mainview = mainview;
            mainview.IsWebsite = false;
            mainview.IsYouTube = false;
            mainview.IsItem = false;
            mainview.IsFileToOpen = false;
        }

        /// <summary>The view's list, named ListViewControl in its XAML as the print menu reads it.</summary>
        protected ListView Entries
        {
            get { return (ListView)FindName("ListViewControl"); }
        }

        protected RecommendationView Recommender
        {
            get { return (RecommendationView)FindName("recommender"); }
        }

        /// <summary>The trailer viewer, named viewer, where the kind has trailers.</summary>
        protected TrailerView Trailer
        {
            get { return FindName("viewer") as TrailerView; }
        }

        /// <summary>The product category the recommendation searches.</summary>
        protected abstract string Category { get; }

        protected DataManager Data
        {
            get { return (DataManager)DataContext; }
        }

        /// <summary>Call after InitializeComponent.</summary>
        protected void Connect()
        {
            Entries.SelectionChanged += Entries_SelectionChanged;
            if (Trailer != null)
                Trailer.ClosedEvent += (sender, e) =>
                {
                    Entries.Opacity = 1;
                    Entries.IsEnabled = true;
                };
        }

        private void Entries_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            mainview.IsItem = false;
            if (e.AddedItems == null || e.AddedItems.Count == 0)
                return;
            EntryBase entry = (EntryBase)e.AddedItems[0];
            Music music = entry as Music;
            mainview.IsWebsite = !string.IsNullOrEmpty(entry.Website);
            mainview.IsFileToOpen = !string.IsNullOrEmpty(entry.Filename) || (music != null && music.Songlist.Count > 0);
            mainview.IsYouTube = !string.IsNullOrEmpty(TrailerOf(entry));
            mainview.IsItem = true;
        }

        private static string TrailerOf(EntryBase entry)
        {
            Movie movie = entry as Movie;
            Game game = entry as Game;
            return movie != null ? movie.Trailer : game != null ? game.Trailer : null;
        }

        public void freeRessources()
        {
            Entries.ItemsSource = null;
        }

        protected void ItemKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                CallMask();
        }

        protected void ItemClicked(object sender, RoutedEventArgs e)
        {
            CallMask();
        }

        public abstract void CallMask();

        /// <summary>
        /// Edits the selected entry in the mask; on OK the original leaves its borrower's entries,
        /// the edited copy joins its own borrower's and takes the original's place in the
        /// collection, which is sorted by title again.
        /// </summary>
        protected void Edit<T>(MaskViewModel vm, SortableObservableCollection<T> collection, Func<MaskViewModel, T> edited, Func<MaskViewModel, T> original)
            where T : EntryBase
        {
            vm.InjectPersonList(Data.Persons);
            if (vm.Mask.ShowDialog() == true)
            {
                T entry = edited(vm);
                if (original(vm).Borrower != null)
                {
                    original(vm).Borrower.Entrys.Remove(original(vm));
                }
                if (entry.Borrower != null)
                {
                    entry.Borrower.Entrys.Add(entry);
                }
                collection.Remove(original(vm));
                collection.Add(entry);
                collection.Sort(e => e.Title, ListSortDirection.Ascending);
            }
            // Rebinds so the list shows the collection's objects after the swap and re-sort.
            Entries.ItemsSource = null;
            Entries.ItemsSource = collection;
        }

        /// <summary>Shows the entry's cover in a window of its size; nothing without a cover.</summary>
        public void showCover(object sender, RoutedEventArgs e)
        {
            try
            {
                BitmapFrame cover = ((EntryBase)Entries.SelectedItem).GetConverted_BigImgJPG();
                Window window = new Window { Width = cover.Width, Height = cover.Height, ResizeMode = ResizeMode.NoResize };
                window.Content = new Image { Source = cover };
                window.ShowDialog();
            }
            catch
            {
            }
        }

        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (Entries.SelectedItem != null)
                Recommender.showRecommendation((EntryBase)Entries.SelectedItem, Category);
        }

        public void visitWebsite(object sender, RoutedEventArgs e)
        {
            if (Entries.SelectedItem != null && !string.IsNullOrEmpty(((EntryBase)Entries.SelectedItem).Website))
                Process.Start(((EntryBase)Entries.SelectedItem).Website);
        }

        /// <summary>Opens the entry's file; an album without one plays its songs as a playlist.</summary>
        public void openFile(object sender, RoutedEventArgs e)
        {
            EntryBase entry = Entries.SelectedItem as EntryBase;
            if (entry == null)
                return;
            Music music = entry as Music;
            string file = string.IsNullOrEmpty(entry.Filename) && music != null ? PlaylistUtil.CreatePlayList(music.Songlist) : entry.Filename;
            if (!string.IsNullOrEmpty(file))
                Process.Start(file);
        }

        public void ratingPlus10(object sender, RoutedEventArgs e)
        {
            if (Entries.SelectedItem != null)
                ((EntryBase)Entries.SelectedItem).Rating += 10;
        }

        public void ratingMinus10(object sender, RoutedEventArgs e)
        {
            if (Entries.SelectedItem != null)
                ((EntryBase)Entries.SelectedItem).Rating -= 10;
        }

        /// <summary>
        /// Plays the selected entry's trailer; the list is dimmed and locked until the viewer
        /// closes. Kinds without trailers do nothing.
        /// </summary>
        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {
            EntryBase entry = Entries.SelectedItem as EntryBase;
            if (Trailer == null || entry == null)
                return;
            Entries.Opacity = .6;
            Entries.IsEnabled = false;
            Trailer.VideoUrl = TrailerOf(entry);
        }
    }
}
