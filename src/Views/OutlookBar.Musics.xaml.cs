/*
 * Musics section of the outlook bar: it hands its search controls to OutlookBarFilter, makes the
 * person filter match an album's artist, and passes add and delete on to the main view's music
 * menu handlers.
 */
using System.Windows;
using MediaBase.Data;

namespace MediaBase.Views
{
    /// <summary>
    /// The musics section of the outlook bar.
    /// </summary>
    public partial class OutlookBarMusics
    {
        public OutlookBarMusics()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because only then do the named controls from the
            // XAML exist.
            Connect(titleTextBox, personTextBox, yearTextBox, genreComboBox, formatComboBox, seenSlider, currentCount);
        }

        protected override string PersonOf(EntryBase entry)
        {
            // The cast assumes the section's collection holds only albums.
            return ((Music)entry).Artist;
        }

        protected override void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // Add and delete behave exactly like the main menu's music items.
            MainView.MenuNewMusic_Click(sender, e);
        }

        protected override void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            MainView.MenuDeleteMusic_Click(sender, e);
        }
    }
}
