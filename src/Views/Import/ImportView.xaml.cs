namespace MediaBase.Views.Import
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using MediaBase.Data;
    using MediaBase.Data.Structure;

    /// <summary>
    /// Interaction logic for ImportView.xaml, the mirror of ExportView: the user picks a kind,
    /// reads a text or Excel file in that tab, and OK adds what it read to that kind's
    /// collection.
    /// </summary>
    public partial class ImportView : Window
    {
        private readonly DataManager DataManager;

        public ImportView(DataManager DataManager, Window owner)
        {
            this.InitializeComponent();
            this.Owner = owner;
            this.DataManager = DataManager;
            // The order fixes SelectedIndex 0 to 4 in typeComboBox_SelectionChanged and Add.
            this.typeComboBox.ItemsSource = new[] { Extensions.LocalizeName("Books"), Extensions.LocalizeName("Movies"), Extensions.LocalizeName("Music"), Extensions.LocalizeName("Games"), Extensions.LocalizeName("Software") };
        }

        private static EntryBase NewEntry(int kind)
        {
            switch (kind)
            {
                case 0: return new Book();
                case 1: return new Movie();
                case 2: return new Music();
                case 3: return new Game();
                default: return new Software();
            }
        }

        private void typeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Text.Content = new ImportText(NewEntry(typeComboBox.SelectedIndex));
            this.Excel.Content = new ImportExcel(NewEntry(typeComboBox.SelectedIndex));
            this.importTabControl.IsEnabled = true;
        }

        /// <summary>
        /// Adds the entries the open tab read to the chosen kind's collection, sorted by title, as
        /// far as the unregistered version's limit allows.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            IImport import = ((TabItem)importTabControl.SelectedItem).Content as IImport;
            if (import == null)
                return;
            SortableObservableCollection<EntryBase> entries = import.ButtonOk_Click(sender, e);
            // Null while the tab does not show its column mapping yet: OK then does nothing.
            if (entries == null)
                return;
            foreach (EntryBase entry in entries)
            {
                if (this.DataManager.hitUnregisteredMax())
                {
                    MessageBox.Show(Extensions.LocalizeName("MessageBoxUnregisteredMax"), Extensions.LocalizeName("MessageBoxUnregisteredMaxCaption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    break;
                }
                Add(entry);
            }
            this.DataManager.Books.Sort(item => item.Title, ListSortDirection.Ascending);
            this.DataManager.Movies.Sort(item => item.Title, ListSortDirection.Ascending);
            this.DataManager.Musics.Sort(item => item.Title, ListSortDirection.Ascending);
            this.DataManager.Games.Sort(item => item.Title, ListSortDirection.Ascending);
            this.DataManager.Softwares.Sort(item => item.Title, ListSortDirection.Ascending);
            if (entries.Count > 0)
                this.Close();
        }

        private void Add(EntryBase entry)
        {
            if (entry is Book)
                this.DataManager.Books.Add((Book)entry);
            else if (entry is Movie)
                this.DataManager.Movies.Add((Movie)entry);
            else if (entry is Music)
                this.DataManager.Musics.Add((Music)entry);
            else if (entry is Game)
                this.DataManager.Games.Add((Game)entry);
            else if (entry is Software)
                this.DataManager.Softwares.Add((Software)entry);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
