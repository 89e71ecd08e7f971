/*
 * A dialog with one combo box per kind, filled by Fill with the shared fields plus three fields of
 * the kind's own, each offered ascending and descending. The box starts at the sort stored in
 * Preferences. OK writes each box's selection back to Preferences; closing any other way leaves
 * them untouched.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.SortManager;

namespace MediaBase.Views.Sort
{
    /// <summary>
    /// Chooses how each kind is sorted: ascending or descending on a field its views show,
    /// starting at the sort the preferences hold; OK keeps the choice in the preferences.
    /// </summary>
    public partial class SortView : Window
    {
        public SortView(MainView owner)
        {
            Owner = owner;
            InitializeComponent();
            musicsLabel.Content = Extensions.LocalizeName("Music");
            moviesLabel.Content = Extensions.LocalizeName("Movies");
            booksLabel.Content = Extensions.LocalizeName("Books");
            gamesLabel.Content = Extensions.LocalizeName("Games");
            softwaresLabel.Content = Extensions.LocalizeName("Software");
            // Each kind adds its own three fields after the shared ones, so music offers nine
            // fields and eighteen items.
            Fill(MusicsSort, Preferences.MusicSort, "Artist", "Length", "Label");
            Fill(MoviesSort, Preferences.MovieSort, "Director", "Length", "Country");
            Fill(BooksSort, Preferences.BookSort, "Author", "Publisher", "PageCount");
            Fill(GamesSort, Preferences.GameSort, "Developer", "Publisher", "System");
            Fill(SoftwaresSort, Preferences.SoftwareSort, "Developer", "Publisher", "Platform");
        }

        /// <summary>
        /// Fields every kind offers, in display order, ahead of the kind's own fields.
        /// </summary>
        private static readonly string[] CommonFields = { "Title", "Year", "Genre", "Format", "Rating", "BuyDate" };

        /// <summary>Both directions for the fields all kinds share and the kind's own.</summary>
        private static void Fill(ComboBox box, SortDescription current, params string[] own)
        {
            // Each field yields two adjacent items: ascending first, then descending.
            foreach (string field in CommonFields.Concat(own))
                foreach (ListSortDirection direction in new[] { ListSortDirection.Ascending, ListSortDirection.Descending })
                    box.Items.Add(new SortComboBoxItem(field, field == "Platform" ? "DataSystem" : "Data" + field, direction));
            // The stored sort is matched by property name and direction; with no match, the first
            // item, Title ascending, is selected.
            box.SelectedItem = box.Items.Cast<SortComboBoxItem>().FirstOrDefault(i => i.SortDescription == current) ?? box.Items[0];
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // Fill always selects an item, so the casts here always find one.
            Preferences.MusicSort = ((SortComboBoxItem)MusicsSort.SelectedItem).SortDescription;
            Preferences.MovieSort = ((SortComboBoxItem)MoviesSort.SelectedItem).SortDescription;
            Preferences.BookSort = ((SortComboBoxItem)BooksSort.SelectedItem).SortDescription;
            Preferences.GameSort = ((SortComboBoxItem)GamesSort.SelectedItem).SortDescription;
            Preferences.SoftwareSort = ((SortComboBoxItem)SoftwaresSort.SelectedItem).SortDescription;
            DialogResult = true;
        }
    }
}
