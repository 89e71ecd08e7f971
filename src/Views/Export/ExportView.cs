/*
 * A window that lets the user pick one media type and export that collection as text or HTML.
 * Choosing a type in typeComboBox copies that collection from the DataManager into a new sortable
 * list and refreshes each item's exchange container. It then puts new ExportText and ExportHTML
 * views into the two tabs, giving each a blank item of the type, the list and this window.
 * startExport_block and endExport bracket an export: the first disables the window, and the second
 * re-enables it and closes it.
 */
namespace MediaBase.Views.Export
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using MediaBase.Data;
    using MediaBase.Data.Structure;
    using WPFLocalizeExtension.Extensions;
    using System.Windows.Media.Animation;
    using System.Windows.Controls.Primitives;

    /// <summary>
    /// Interaction logic for ExportView.xaml
    /// </summary>
    public partial class ExportView : Window
    {
        private DataManager DataManager;

        /// <summary>
        /// Resolves the key "MediaBase:Language:" followed by name. If the lookup throws, whatever
        /// name then holds is returned, so the combo box still gets a label.
        /// </summary>
        private string LocalizeName(string name)
        {
            try
            {
                new LocTextExtension("MediaBase:Language:" + name).ResolveLocalizedValue(out name);
            }
            catch { }
            return name;
        }

        public ExportView(DataManager DataManager, Window owner)
        {
            // Initialize component content window
            this.InitializeComponent();

            // Defines owner (Swith to that window)
            this.Owner = owner;

            // Init Data Manager
            this.DataManager = DataManager;

            // The order of this array fixes the SelectedIndex values 0 to 4 that
            // typeComboBox_SelectionChanged tests.
            this.typeComboBox.ItemsSource = new[] { LocalizeName("Books"), LocalizeName("Movies"), LocalizeName("Music"), LocalizeName("Games"), LocalizeName("Software") };
        }

        /// <summary>
        /// Both this button and okButton only close the window; no export runs from either.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Close window
            this.Close();
        }

        private void typeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A new list is built on every change and holds only the chosen type's items, typed as
            // EntryBase.
            var list = new SortableObservableCollection<MediaBase.Data.EntryBase>();
            if (((ComboBox)sender).SelectedIndex == 0)
            {
                foreach (Book item in this.DataManager.Books)
                {
                    item.UpdateExchangeContainer();
                    list.Add(item);
                }

                this.Text.Content = new ExportText(new Book(), list, this);
                this.HTML.Content = new ExportHTML(new Book(), list, this);
            }

            if (((ComboBox)sender).SelectedIndex == 1)
            {
                foreach (Movie item in this.DataManager.Movies)
                {
                    item.UpdateExchangeContainer();
                    list.Add(item);
                }

                this.Text.Content = new ExportText(new Movie(), list, this);
                this.HTML.Content = new ExportHTML(new Movie(), list, this);
            }

            if (((ComboBox)sender).SelectedIndex == 2)
            {
                foreach (Music item in this.DataManager.Musics)
                {
                    item.UpdateExchangeContainer();
                    list.Add(item);
                }

                this.Text.Content = new ExportText(new Music(), list, this);
                this.HTML.Content = new ExportHTML(new Music(), list, this);
            }

            if (((ComboBox)sender).SelectedIndex == 3)
            {
                foreach (Game item in this.DataManager.Games)
                {
                    item.UpdateExchangeContainer();
                    list.Add(item);
                }

                this.Text.Content = new ExportText(new Game(), list, this);
                this.HTML.Content = new ExportHTML(new Game(), list, this);
            }

            if (((ComboBox)sender).SelectedIndex == 4)
            {
                foreach (Software item in this.DataManager.Softwares)
                {
                    item.UpdateExchangeContainer();
                    list.Add(item);
                }

                this.Text.Content = new ExportText(new Software(), list, this);
                this.HTML.Content = new ExportHTML(new Software(), list, this);
            }
            // This line runs for any index, including -1 when nothing is selected, and then
            // enables the tabs with whatever content they already held.
            this.exportTabControl.IsEnabled = true;
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only endExport undoes this, so the window stays disabled with a wait cursor until
        /// endExport is called.
        /// </summary>
        public void startExport_block()
        {
            this.Cursor = Cursors.Wait;
            this.IsEnabled = false;
        }

        public void endExport()
        {
            this.IsEnabled = true;
            this.Cursor = Cursors.Arrow;
            // Close window
            this.Close();
        }
    }
}
