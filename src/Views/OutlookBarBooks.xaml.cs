/*
 * A search side panel for a collection of books, which is the control's DataContext. Initialize
 * must run after DataContext is set. It takes the collection's default view and keeps the count
 * label in step with that view. Every search input reapplies FilterEntryItem to the view. The
 * genre and language combo boxes are filled lazily from the books when opened. The add and delete
 * buttons pass the click on to the MainView handler that matches the collection's runtime type.
 * MainView must be assigned before the dropdowns, the deferred search or the buttons are used.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using MediaBase.Data;
using MediaBase.Data.Structure;
using System.Windows.Threading;
using System.Collections.Specialized;

namespace MediaBase.Views
{
    public partial class OutlookBarBooks : UserControl
    {
        /// <summary>
        /// Supplies the isChanged flag that decides whether the combo boxes are rebuilt, the
        /// visualWrap overlay used during deferred searches, and the menu handlers behind the add
        /// and delete buttons.
        /// </summary>
        public MainView MainView { get; set; }

        /// <summary>
        /// Null until Initialize runs; every handler below and SetSort use it.
        /// </summary>
        public ICollectionView view;

        public OutlookBarBooks()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GetDefaultView returns the view shared by every binding to the same collection, so the
        /// filter and sort set here also apply to the other lists bound to it. Enumerating the view
        /// yields only items that pass the current filter, so the count is the number of visible
        /// entries.
        /// </summary>
        public void Initialize()
        {
            view = CollectionViewSource.GetDefaultView(this.DataContext);
            view.CollectionChanged += new NotifyCollectionChangedEventHandler(view_CollectionChanged);
            this.currentCount.Content = view.Cast<EntryBase>().Count();  
        }

        /// <summary>
        /// Refreshes the count whenever the view changes, which includes the refresh caused by a
        /// new filter.
        /// </summary>
        void view_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.currentCount.Content = view.Cast<EntryBase>().Count();
        }

        /// <summary>
        /// Clearing the filter and then assigning it again makes the view run FilterEntryItem over
        /// every item with the current search values.
        /// </summary>
        private void OnSearch(object sender, TextChangedEventArgs e)
        {
            view.Filter = null;
            view.Filter = FilterEntryItem;
        }
        

        /// <summary>
        /// Same refilter for the seen slider. Its value picks the seen criterion used in
        /// FilterEntryItem.
        /// </summary>
        private void OnSearch(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            view.Filter = null;
            view.Filter = FilterEntryItem;
        }

        /// <summary>
        /// Shows the MainView overlay first and posts the refilter at SystemIdle priority, so the
        /// overlay can render before the filter runs. After filtering, the count is set here and
        /// the overlay is hidden again.
        /// </summary>
        private void OnSearch(object sender, EventArgs e)
        {   
            this.MainView.visualWrap.Visibility = Visibility.Visible;
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                view.Filter = null;
                view.Filter = FilterEntryItem;
                this.currentCount.Content = view.Cast<EntryBase>().Count();
                this.MainView.visualWrap.Visibility = Visibility.Collapsed;
            }), System.Windows.Threading.DispatcherPriority.SystemIdle);           
        }

        /// <summary>
        /// A SortDescription with an empty property name sorts the items by their own value, which
        /// here is the genre or language string. The count check stops a second description being
        /// added on later openings.
        /// </summary>
        private void comboBoxSorting(ComboBox box)
        {
            if (box.Items.SortDescriptions.Count == 0)
            {                
                box.Items.SortDescriptions.Add(new SortDescription("", ListSortDirection.Ascending));
            }
        }
        
        /// <summary>
        /// Rebuilding is skipped when MainView reports no changes and the box already holds more
        /// than the blank entry. The blank first entry means no genre filter.
        /// </summary>
        private void genreComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (!this.MainView.isChanged && genreComboBox.Items.Count > 1)
            {
                return;
            }

            this.genreComboBox.Items.Clear();
            this.genreComboBox.Items.Add(string.Empty);
            
            // The DataContext must be an ObservableCollection of Book, otherwise this cast throws.
            ObservableCollection<Book> src = (ObservableCollection<Book>)this.DataContext;
                        
            for (int x = 0; x < src.Count; x++)
            {

                if (src[x].Genre != null)
                {
                    // Worked example: "SCI-FI; drama/ Drama" splits into "SCI-FI", " drama" and "
                    // Drama". After trimming, lowercasing and capitalizing, these become "Sci-fi",
                    // "Drama" and "Drama", and the duplicate is skipped. Pieces of one character
                    // stay lowercase. A piece that is only spaces trims to empty and matches the
                    // existing blank entry, so it is not added.
                    string[] items = src[x].Genre.Split(new string[] { ",", ";", "/", "\\", ":" }, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i] = items[i].Trim().ToLower();

                        if (items[i].Length > 1)
                        {
                            items[i] = items[i].Substring(0, 1).ToUpper() + items[i].Substring(1);
                        }

                        if (!genreComboBox.Items.Contains(items[i]))
                        {
                            genreComboBox.Items.Add(items[i]);
                        }
                    }
                }
            }

            comboBoxSorting(this.genreComboBox);
        }

        /// <summary>
        /// Same lazy rebuild as the genre list, but languages are added exactly as stored. Case
        /// variants therefore appear as separate entries, matching the exact comparison in
        /// FilterEntryItem.
        /// </summary>
        private void languageComboBox_DropDownOpened(object sender, EventArgs e)
        {
            if (!this.MainView.isChanged && languageComboBox.Items.Count > 1)
            {
                return;
            }

            this.languageComboBox.Items.Clear();
            this.languageComboBox.Items.Add(string.Empty);

            ObservableCollection<Book> src = (ObservableCollection<Book>)this.DataContext;

            for (int x = 0; x < src.Count; x++)
            {
                if (src[x].Language != null && !this.languageComboBox.Items.Contains(src[x].Language))
                {
                    this.languageComboBox.Items.Add(src[x].Language);
                }
            }

            comboBoxSorting(this.languageComboBox);
        }
                        
        /// <summary>
        /// Anything that is not a Book is hidden. Slider value 1 means seen only, 2 means unseen
        /// only, and any other value ignores the seen state.
        /// </summary>
        private bool FilterEntryItem(object obj)
        {
            Book item = obj as Book;
            if (item == null)
            {
                return false;
            }

            string find = this.titleTextBox.Text;
            string year = this.yearTextBox.Text;
            string author = this.authorTextBox.Text;
            string genre = string.Empty;
            string language = string.Empty;
            bool? seen = null;

            if (this.genreComboBox.SelectedIndex != -1)
            {
                // Selecting the blank entry yields an empty string, which turns off the genre
                // criterion just like having nothing selected.
                genre = this.genreComboBox.SelectedValue.ToString();
            }

            if (this.languageComboBox.SelectedIndex != -1)
            {
                language = this.languageComboBox.SelectedValue.ToString();
            }

            if (this.seenSlider.Value == 1)
            {
                seen = true;
            }

            if (this.seenSlider.Value == 2)
            {
                seen = false;
            }

            // With every criterion empty, each Book passes without its fields being read.
            if (find.Trim().Length == 0 &&
               year.Trim().Length == 0 &&
               author.Trim().Length == 0 &&                  
               language.Trim().Length == 0 &&
               genre.Trim().Length == 0 &&
               !seen.HasValue)
            {
                return true;
            }
                                                             
            // Title and author match as case-insensitive substrings, so an empty box matches
            // anything. A null Year, Genre or Language passes its test. Genre also matches as a
            // substring, so "Drama" accepts "Crime, Drama". Language must match exactly.
            if (item.Title.ToLower().Contains(find.ToLower()) &&
                item.Author.ToLower().Contains(author.ToLower()) &&
                (item.Year == null || item.Year.ToLower().Contains(year.ToLower())) &&                
                (item.Genre == null || genre == string.Empty || item.Genre.ToLower().Contains(genre.ToLower())) &&
                (item.Language == null || language == string.Empty || item.Language == language) &&
                  (!seen.HasValue || item.Seen == seen)
                  )
            {
                return true;
            }

            return false;
        }
                
        #region buttons

        /// <summary>
        /// Compares the exact runtime type of the collection, so at most one branch runs. Any other
        /// collection type does nothing.
        /// </summary>
        private void AddButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Book>))
            {
                this.MainView.MenuNewBook_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Music>))
            {
                this.MainView.MenuNewMusic_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Movie>))
            {
                this.MainView.MenuNewMovie_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Game>))
            {
                this.MainView.MenuNewGame_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Software>))
            {
                this.MainView.MenuNewSoftware_Click(sender, e);
            }
        }

        /// <summary>
        /// Uses the same exact-type dispatch as AddButton_Click, sending the click to the matching
        /// MainView delete handler.
        /// </summary>
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Book>))
            {
                this.MainView.MenuDeleteBook_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Music>))
            {
                this.MainView.MenuDeleteMusic_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Movie>))
            {
                this.MainView.MenuDeleteMovie_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Game>))
            {
                this.MainView.MenuDeleteGame_Click(sender, e);
            }
            if (this.DataContext.GetType() == typeof(SortableObservableCollection<Software>))
            {
                this.MainView.MenuDeleteSoftware_Click(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Replaces any existing sort with this single one. The view must already exist, so
        /// Initialize has to run first.
        /// </summary>
        public void SetSort(SortDescription sort)
        {
            view.SortDescriptions.Clear();
            this.view.SortDescriptions.Add(sort);
        }

        /// <summary>
        /// Each of these clear buttons empties one search box, which turns off that field's
        /// criterion in FilterEntryItem.
        /// </summary>
        private void DeleteTextBoxTitle_Click(object sender, RoutedEventArgs e)
        {
            this.titleTextBox.Text = "";
        }

        private void DeleteTextBoxAuthor_Click(object sender, RoutedEventArgs e)
        {
            this.authorTextBox.Text = "";
        }

        private void DeleteTextBoxYear_Click(object sender, RoutedEventArgs e)
        {
            this.yearTextBox.Text = "";
        }             
    }
}
