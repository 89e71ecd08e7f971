/*
 * Movies section of the outlook bar: it hands its search controls to OutlookBarFilter, makes the
 * person filter match a movie's director, and passes add and delete on to the main view's movie
 * menu handlers.
 */
using System.Windows;
using MediaBase.Data;

namespace MediaBase.Views
{
    /// <summary>
    /// The movies section of the outlook bar.
    /// </summary>
    public partial class OutlookBarMovies
    {
        public OutlookBarMovies()
        {
            InitializeComponent();
            // Runs after InitializeComponent, because only then do the named controls from the
            // XAML exist.
            Connect(titleTextBox, personTextBox, yearTextBox, genreComboBox, formatComboBox, seenSlider, currentCount);
        }

        protected override string PersonOf(EntryBase entry)
        {
            // The cast assumes the section's collection holds only movies.
            return ((Movie)entry).Director;
        }

        protected override void AddButton_Click(object sender, RoutedEventArgs e)
        {
            // Add and delete behave exactly like the main menu's movie items.
            MainView.MenuNewMovie_Click(sender, e);
        }

        protected override void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            MainView.MenuDeleteMovie_Click(sender, e);
        }
    }
}
