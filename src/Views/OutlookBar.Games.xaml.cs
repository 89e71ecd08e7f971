/*
 * Side panel for a game collection that filters and counts the entries of the default collection
 * view over the DataContext. Initialize must run once DataContext holds the collection, because it
 * creates the view, hooks its change event and sets the count label. Text, slider and other search
 * events all rebuild the filter. FilterEntryItem applies that filter using the title and year
 * boxes, the genre, format and system combo boxes and the seen slider. The combo boxes fill
 * themselves from the games when opened, and the add and delete buttons forward to main view menu
 * handlers chosen by the collection type.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Xml.XPath;
using MediaBase.Data;
using MediaBase.Data.Structure;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaktionslogik für OutlookBar.Games.xaml
    /// </summary>
    public partial class OutlookBarGames : UserControl
    {
        #region Properties
        
        public MainView MainView { get; set; }

        #endregion Properties

        #region Variables
        
        /// <summary>
        /// Default view shared by every binding to the same collection, so a filter or sort set
        /// here shows wherever that view is used.
        /// </summary>
        public ICollectionView view;
        
        #endregion Variables

        #region BaseCode

        public OutlookBarGames()
        {
            InitializeComponent();
        }

        public void Initialize()
        {
            view = CollectionViewSource.GetDefaultView(DataContext);
            view.CollectionChanged += view_CollectionChanged;
            // Counts only the entries that pass the current filter, since enumerating the view
            // yields only visible items.
            currentCount.Content = view.Cast<EntryBase>().Count();
        }

        /// <summary>
        /// Keeps the label in step when entries are added or removed or the view refreshes.
        /// </summary>
        private void view_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            currentCount.Content = view.Cast<EntryBase>().Count();
        }

        # region onsearch

            /// <summary>
            /// Assigning a filter again after clearing it makes the view re-run FilterEntryItem
            /// over every entry with the new input.
            /// </summary>
            private void OnSearch(object sender, TextChangedEventArgs e)
            {
                    view.Filter = null;
                    view.Filter += FilterEntryItem;
            }

            private void OnSearch(object sender, RoutedPropertyChangedEventArgs<double> e)
            {
                    view.Filter = null;
                    view.Filter += FilterEntryItem;
            }

            /// <summary>
            /// Shows the overlay first and queues the filtering at SystemIdle priority, so the
            /// overlay gets a chance to be drawn before filtering starts; the overlay is hidden
            /// again once the count is updated.
            /// </summary>
            private void OnSearch(object sender, EventArgs e)
            {
                MainView.visualWrap.Visibility = Visibility.Visible;
                Dispatcher.BeginInvoke(new Action(() =>
                                                      {
                                                          view.Filter = null;
                                                          view.Filter += FilterEntryItem;

                                                          currentCount.Content = view.Cast<EntryBase>().Count();
                                                          MainView.visualWrap.Visibility = Visibility.Hidden;
                                                      }), DispatcherPriority.SystemIdle);
            }

            #endregion onsearch

            #region comboboxes
            
            /// <summary>
            /// An empty property path sorts the items by their own string values, so the blank
            /// first entry ends up at the top.
            /// </summary>
            private void comboBoxSorting(ComboBox box)
            {
                box.Items.SortDescriptions.Clear();
                box.Items.SortDescriptions.Add(new SortDescription("", ListSortDirection.Ascending));
            }

            /// <summary>
            /// Rebuilds the list only when MainView reports a change or the box holds at most the
            /// blank entry. Each Genre value is split on , ; / \ and :, then trimmed, lowercased
            /// and given an upper-case first letter, so action; RPG/ sci-fi yields Action, Rpg and
            /// Sci-fi. A one-letter genre stays lower-case, and duplicates are skipped.
            /// </summary>
            private void genreComboBox_DropDownOpened(object sender, EventArgs e)
            {
                if (!MainView.isChanged && genreComboBox.Items.Count > 1)
                {
                    return;
                }

                genreComboBox.Items.Clear();
                // Choosing the blank entry means no genre, which FilterEntryItem treats as no
                // restriction.
                genreComboBox.Items.Add(string.Empty);
                var games = (ObservableCollection<Game>)DataContext;
                for (var i = 0; i < games.Count; i++)
                {
                    if (games[i].Genre != null)
                    {
                        var genres = games[i].Genre.Split(new[] { ",", ";", "/", "\\", ":" }, StringSplitOptions.RemoveEmptyEntries);
                        for (var j = 0; j < genres.Length; j++)
                        {
                            genres[j] = genres[j].Trim().ToLower();
                            if (genres[j].Length > 1)
                                genres[j] = genres[j].Substring(0, 1).ToUpper() + genres[j].Substring(1);

                            if (!genreComboBox.Items.Contains(genres[j]))
                            {
                                genreComboBox.Items.Add(genres[j]);
                            }
                        }
                    }
                }
                comboBoxSorting(genreComboBox);
            }

            /// <summary>
            /// Same rebuild rule as the genre box, but each distinct Format value is added as it
            /// is, with no splitting or case change.
            /// </summary>
            private void formatComboBox_DropDownOpened(object sender, EventArgs e)
            {
                if (!MainView.isChanged && formatComboBox.Items.Count > 1)
                {
                    return;
                }

                formatComboBox.Items.Clear();
                formatComboBox.Items.Add(string.Empty);
                var games = (ObservableCollection<Game>)DataContext;
                for (var i = 0; i < games.Count; i++)
                {
                    var item = games[i];
                    if (item.Format != null && !formatComboBox.Items.Contains(item.Format))
                    {
                        formatComboBox.Items.Add(item.Format);
                    }
                }
                comboBoxSorting(formatComboBox);
            }

            /// <summary>
            /// Same as the format box, using System values.
            /// </summary>
            private void systemComboBox_DropDownOpened(object sender, EventArgs e)
            {
                if (!MainView.isChanged && systemComboBox.Items.Count > 1)
                {
                    return;
                }

                systemComboBox.Items.Clear();
                systemComboBox.Items.Add(string.Empty);
                var systems = (ObservableCollection<Game>)DataContext;
                for (var i = 0; i < systems.Count; i++)
                {
                    var item = systems[i];
                    if (item.System != null && !systemComboBox.Items.Contains(item.System))
                    {
                        systemComboBox.Items.Add(item.System);
                    }
                }
                comboBoxSorting(systemComboBox);
            }

            #endregion comboboxes

            #region filter

            /// <summary>
            /// Returns false for anything that is not a Game, and true when every criterion is
            /// empty. Otherwise all checks must pass: title and year are case-insensitive substring
            /// matches, genre is also a substring match, and format and system must be equal. A
            /// null Year, Genre, Format or System on the game passes its own check.
            /// </summary>
            private bool FilterEntryItem(object obj)
            {
                var entry = obj as Game;
                if (entry == null)
                {
                    return false;
                }

                string titleText = titleTextBox.Text;
                string yearText = yearTextBox.Text;
                string genreText = string.Empty;
                string formatText = string.Empty;
                string systemText = string.Empty;
                bool? ratingText = null;

                if (genreComboBox.SelectedIndex != -1)
                {
                    genreText = genreComboBox.SelectedValue.ToString();
                }

                if (formatComboBox.SelectedIndex != -1)
                {
                    formatText = formatComboBox.SelectedValue.ToString();
                }

                if (systemComboBox.SelectedIndex != -1)
                {
                    systemText = systemComboBox.SelectedValue.ToString();
                }

                // Slider position 1 keeps only seen games and 2 only unseen ones; any other value
                // ignores Seen.
                if (seenSlider.Value == 1)
                {
                    ratingText = true;
                }

                if (seenSlider.Value == 2)
                {
                    ratingText = false;
                }

                if (titleText.Trim().Length == 0 && yearText.Trim().Length == 0 && genreText.Trim().Length == 0 && formatText.Trim().Length == 0 &&
                    systemText.Trim().Length == 0 && !ratingText.HasValue)
                {
                    return true;
                }

                if (entry.Title.ToLower().Contains(titleText.ToLower()))
                {
                    // Because this is a substring match, year text 199 keeps a game from 1998, and
                    // genre text Sci-fi below matches a game tagged Action, Sci-fi.
                    if (entry.Year == null || entry.Year.ToLower().Contains(yearText.ToLower()))
                    {
                        if (entry.Genre == null || genreText == string.Empty || entry.Genre.ToLower().Contains(genreText.ToLower()))
                        {
                            if (entry.Format == null || formatText == string.Empty || entry.Format == formatText)
                            {
                                if (entry.System == null || systemText == string.Empty || entry.System == systemText)
                                {
                                    if (!ratingText.HasValue || (entry.Seen == ratingText.GetValueOrDefault() && ratingText.HasValue))
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

                return false;
            }

        # endregion filter

        # region buttons

            /// <summary>
            /// Picks the main view handler by the exact runtime type of DataContext, so a subclass
            /// of these collection types matches no branch and nothing happens.
            /// </summary>
            private void AddButton_Click(object sender, RoutedEventArgs e)
            {
                if (DataContext.GetType() == typeof(SortableObservableCollection<Book>))
                    MainView.MenuNewBook_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Music>))
                    MainView.MenuNewMusic_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Movie>))
                    MainView.MenuNewMovie_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Game>))
                    MainView.MenuNewGame_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Software>))
                    MainView.MenuNewSoftware_Click(sender, e);
            }
            /// <summary>
            /// Uses the same exact-type dispatch as the add button.
            /// </summary>
            private void DeleteButton_Click(object sender, RoutedEventArgs e)
            {
                if (DataContext.GetType() == typeof(SortableObservableCollection<Book>))
                    MainView.MenuDeleteBook_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Music>))
                    MainView.MenuDeleteMusic_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Movie>))
                    MainView.MenuDeleteMovie_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Game>))
                    MainView.MenuDeleteGame_Click(sender, e);

                if (DataContext.GetType() == typeof(SortableObservableCollection<Software>))
                    MainView.MenuDeleteSoftware_Click(sender, e);
            }

        # endregion buttons

        # endregion BaseCode

        # region special methods

        /// <summary>
        /// Clears any existing sort, so the view is ordered by this one description only.
        /// </summary>
        public void SetSort(SortDescription sort)
        {
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(sort);
        }

        private void DeleteTextBoxTitle_Click(object sender, RoutedEventArgs e)
        {
            titleTextBox.Text = "";
        }
        
        private void DeleteTextBoxYear_Click(object sender, RoutedEventArgs e)
        {
            yearTextBox.Text = "";
        }

        #endregion special methods
    }
}
