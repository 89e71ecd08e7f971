using System.Windows;

namespace MediaBase.Views
{
    /// <summary>
    /// A view of one kind's collection (list, cover, table or cube) as the main window's menus
    /// and toolbar drive it.
    /// </summary>
    public interface IViewList
    {
        void freeRessources();

        void CallMask();

        void showCover(object sender, RoutedEventArgs e);

        void MenuRecommendation_Click(object sender, RoutedEventArgs e);

        void visitWebsite(object sender, RoutedEventArgs e);

        void openFile(object sender, RoutedEventArgs e);

        void ratingPlus10(object sender, RoutedEventArgs e);

        void ratingMinus10(object sender, RoutedEventArgs e);

        void MenuTrailer_Click(object sender, RoutedEventArgs e);
    }
}
