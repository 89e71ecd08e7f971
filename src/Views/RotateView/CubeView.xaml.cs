/*
 * Shows the entries of one DataManager collection, chosen by viewIdent, one at a time inside
 * TransitionBox. A rotating transition plays when the user steps left or right by mouse or arrow
 * keys. selectedEntryIndex is the only navigation state. Each step moves it with wrap-around, sets
 * the transition direction, then rebuilds the cell from the DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MediaBase.Data;
using MediaBase.Data.Structure;
using Transitionals.Transitions;

namespace MediaBase.Views.RotateView
{
    /// <summary>
    /// Interaktionslogik für CubeView.xaml
    /// </summary>
    public partial class CubeView : UserControl, IViewList
    {
        MainView mainview;
        int selectedEntryIndex;
        /// <summary>
        /// Selects the collection: ListViewBooks, ListViewMusics, ListViewMovies, ListViewGames or
        /// ListViewSoftware; any other value never produces a new cell.
        /// </summary>
        string viewIdent;

        public CubeView(MainView mainview,string viewIdent)
        {
            this.mainview = mainview;
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;
            this.viewIdent = viewIdent;
            this.selectedEntryIndex = 0;
            this.InitializeComponent();
        }

        private ContentControl CreateCell()
        {
            EntryBase item = null;

            // Before a DataManager is bound, an empty cell is returned instead of touching the
            // collections.
            if(this.DataContext as DataManager == null)
            {
                return new ContentControl();
            }
            switch (this.viewIdent)
            {
                case "ListViewBooks":
                    // The count check leaves item null for an out-of-range index rather than
                    // throwing.
                    if (((DataManager)this.DataContext).Books.Count > selectedEntryIndex)
                        item = ((DataManager)this.DataContext).Books[selectedEntryIndex];
                    break;
                case "ListViewMusics":
                    if (((DataManager)this.DataContext).Musics.Count > selectedEntryIndex)
                        item = ((DataManager)this.DataContext).Musics[selectedEntryIndex];
                    break;
                case "ListViewMovies":
                    if (((DataManager)this.DataContext).Movies.Count > selectedEntryIndex)
                        item = ((DataManager)this.DataContext).Movies[selectedEntryIndex];
                    break;
                case "ListViewGames":
                    if (((DataManager)this.DataContext).Games.Count > selectedEntryIndex)
                        item = ((DataManager)this.DataContext).Games[selectedEntryIndex];
                    break;
                case "ListViewSoftware":
                    if (((DataManager)this.DataContext).Softwares.Count > selectedEntryIndex)
                        item = ((DataManager)this.DataContext).Softwares[selectedEntryIndex];
                    break;
                default:
                    break;
            }

            // With no item (unknown viewIdent or index out of range) the current content is
            // returned, so setContent reassigns the same cell and the title is left unchanged.
            if (item == null)
            {
                return ((ContentControl)TransitionBox.Content);
            }
            lblTitle.Text = item.Title;
            ContentControl cc = new ContentControl();
            // Each step builds a fresh ContentControl and CubeImage for the entry instead of
            // reusing the previous cell.
            CubeImage cb = new CubeImage(item);
            cc.Content = cb;
            return cc;
        }

        public void setContent()
        {
                // Replacing TransitionBox.Content lets it animate from the previous cell to the
                // new one with whatever Transition is currently set.
                TransitionBox.Content = CreateCell();
        }

        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {

        }

        public void showCover(object sender, RoutedEventArgs e)
        {

        }

        public void visitWebsite(object sender, RoutedEventArgs e)
        {
        }

        public void openFile(object sender, RoutedEventArgs e)
        {

        }

        public void ratingPlus10(object sender, RoutedEventArgs e)
        {
        }

        public void ratingMinus10(object sender, RoutedEventArgs e)
        {
        }

        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {

        }

        public void CallMask()
        {
        }

        public void freeRessources()
        {
        }

        #region random events

        /// <summary>
        /// Assumes DataContext is a DataManager; an unknown viewIdent counts as zero entries.
        /// </summary>
        private int getCount()
        {
            switch (this.viewIdent)
            {
                case "ListViewBooks":
                    return ((DataManager)this.DataContext).Books.Count;
                case "ListViewMusics":
                    return ((DataManager)this.DataContext).Musics.Count;
                case "ListViewMovies":
                    return ((DataManager)this.DataContext).Movies.Count;
                case "ListViewGames":
                    return ((DataManager)this.DataContext).Games.Count;
                case "ListViewSoftware":
                    return ((DataManager)this.DataContext).Softwares.Count;
            }
            return 0;
        }

        private void MoveRight_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Wraps to the first entry after the last: with 3 entries, index 2 becomes 0; with
            // none the index stays 0.
            if (selectedEntryIndex < getCount()-1)
                selectedEntryIndex++;
            else
                selectedEntryIndex = 0;

            // The transition is set before setContent so the content change uses this direction.
            RotateTransition rt = new RotateTransition();
            rt.Direction = RotateDirection.Left;
            TransitionBox.Transition = rt;

            setContent();
        }

        private void MoveLeft_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Wraps to the last entry from the first: with 3 entries, index 0 becomes 2; Math.Max
            // keeps it at 0 when the list is empty.
            if (selectedEntryIndex > 0)
                selectedEntryIndex --;
            else
                selectedEntryIndex = Math.Max(getCount() -1, 0);

            RotateTransition rt = new RotateTransition();
            rt.Direction = RotateDirection.Right;
            TransitionBox.Transition = rt;

            setContent();
        }

        private void Grid_KeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys reuse the mouse handlers; neither handler reads its event arguments, so
            // null is passed.
            if (e.Key == System.Windows.Input.Key.Right)
                MoveRight_MouseUp(sender, null);
            if (e.Key == System.Windows.Input.Key.Left)
                MoveLeft_MouseUp(sender, null);
        }
    }
    #endregion
}
