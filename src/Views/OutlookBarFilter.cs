using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using MediaBase.Data;

namespace MediaBase.Views
{
    /// <summary>
    /// A section of the outlook bar for the music or the movies: filters the entries by title,
    /// artist or director, year, genre, format and whether they were heard or seen, sorts them,
    /// and adds or deletes one.
    /// </summary>
    public abstract class OutlookBarFilter : UserControl
    {
        public MainView MainView { get; set; }

        public ICollectionView view;

        private TextBox titleTextBox, personTextBox, yearTextBox;
        private ComboBox genreComboBox, formatComboBox;
        private Slider seenSlider;
        private Label currentCount;

        /// <summary>Hands over the section's search controls; call after InitializeComponent.</summary>
        protected void Connect(TextBox title, TextBox person, TextBox year, ComboBox genre, ComboBox format, Slider seen, Label count)
        {
            titleTextBox = title;
            personTextBox = person;
            yearTextBox = year;
            genreComboBox = genre;
            formatComboBox = format;
            seenSlider = seen;
            currentCount = count;
        }

        /// <summary>The artist of an album, the director of a movie.</summary>
        protected abstract string PersonOf(EntryBase entry);

        protected abstract void AddButton_Click(object sender, RoutedEventArgs e);

        protected abstract void DeleteButton_Click(object sender, RoutedEventArgs e);

        /// <summary>DataContext is the section's collection; call after setting it.</summary>
        public void Initialize()
        {
            view = CollectionViewSource.GetDefaultView(DataContext);
            view.CollectionChanged += (sender, e) => currentCount.Content = view.Cast<EntryBase>().Count();
            currentCount.Content = view.Cast<EntryBase>().Count();
        }

        public void SetSort(SortDescription sort)
        {
            view.SortDescriptions.Clear();
            view.SortDescriptions.Add(sort);
        }

        protected void OnSearch(object sender, TextChangedEventArgs e)
        {
            view.Filter = FilterEntryItem;
        }

        protected void OnSearch(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            view.Filter = FilterEntryItem;
        }

        protected void OnSearch(object sender, EventArgs e)
        {
            MainView.visualWrap.Visibility = Visibility.Visible;
            Dispatcher.BeginInvoke(new Action(() =>
            {
                view.Filter = FilterEntryItem;
                currentCount.Content = view.Cast<EntryBase>().Count();
                MainView.visualWrap.Visibility = Visibility.Collapsed;
            }), DispatcherPriority.SystemIdle);
        }

        /// <summary>
        /// Fills a combo box with the values of its field once, and again after the collection
        /// changed: genres split at separators and capitalised, formats as they are; empty values
        /// are left out.
        /// </summary>
        protected void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox box = (ComboBox)sender;
            if (!MainView.isChanged && box.Items.Count > 1)
                return;
            IEnumerable<string> values = box == genreComboBox
                ? Entries.Where(m => m.Genre != null)
                    .SelectMany(m => m.Genre.Split(new[] { ",", ";", "/", "\\", ":" }, StringSplitOptions.RemoveEmptyEntries))
                    .Select(g => g.Trim().ToLower()).Where(g => g.Length > 0).Select(g => g.Substring(0, 1).ToUpper() + g.Substring(1))
                : Entries.Where(m => !string.IsNullOrEmpty(m.Format)).Select(m => m.Format);
            box.Items.Clear();
            box.Items.Add(string.Empty);
            foreach (string value in values.Distinct().OrderBy(v => v))
                box.Items.Add(value);
        }

        private IEnumerable<EntryBase> Entries
        {
            get { return ((System.Collections.IEnumerable)DataContext).Cast<EntryBase>(); }
        }

        private static bool Contains(string value, string part)
        {
            return value == null || value.ToLower().Contains(part.ToLower());
        }

        /// <summary>
        /// Title, artist or director and year match as parts of the text, a genre inside a
        /// combined genre field, a format exactly; a field the entry lacks excludes nothing.
        /// </summary>
        private bool FilterEntryItem(object obj)
        {
            EntryBase entry = obj as EntryBase;
            if (entry == null)
                return false;
            string genre = genreComboBox.SelectedIndex > 0 ? genreComboBox.SelectedValue.ToString() : string.Empty;
            string format = formatComboBox.SelectedIndex > 0 ? formatComboBox.SelectedValue.ToString() : string.Empty;
            bool? seen = seenSlider.Value == 1 ? true : seenSlider.Value == 2 ? false : (bool?)null;
            return Contains(entry.Title, titleTextBox.Text)
                && Contains(PersonOf(entry), personTextBox.Text)
                && Contains(entry.Year, yearTextBox.Text)
                && (genre.Length == 0 || Contains(entry.Genre, genre))
                && (format.Length == 0 || entry.Format == null || entry.Format == format)
                && (!seen.HasValue || entry.Seen == seen.Value);
        }

        /// <summary>Empties the search box the button stands beside.</summary>
        protected void DeleteTextBox_Click(object sender, RoutedEventArgs e)
        {
            ((TextBox)((FrameworkElement)sender).Tag).Text = string.Empty;
        }
    }
}
