/*
 * Shows the movie list in a WPF table and turns the current selection into flags on the shared
 * main view, including whether the movie has a trailer. Editing follows the book table's path: an
 * edit mask opens on a click or Return, and on confirm the edited movie replaces the old object in
 * Movies and in the borrowers' entry lists before the list is rebound. A trailer plays in the
 * embedded viewer; while it plays, the list is dimmed and disabled, and the viewer's closed event
 * restores it. The remaining handlers act on the selected row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using MediaBase.Data;
using MediaBase.ViewModels;


namespace MediaBase.Views.TableView
{
    
    public partial class TableViewMovies : UserControl, IViewList
    {
        #region Constructor + Deconstructor

        /// <summary>
        /// Shared main view whose item flags this control sets; it is also handed to each edit
        /// mask.
        /// </summary>
        private MainView mainview;

        public TableViewMovies(MainView mainview)
        {
            this.mainview = mainview;
            // All flags start cleared, so no item action is offered until a row is selected.
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;
            
            InitializeComponent();
            // The viewer's ClosedEvent is the only path that re-enables the list after
            // MenuTrailer_Click disables it, so this subscription must stay.
            viewer.ClosedEvent += new EventHandler(viewer_ClosedEvent);
            ListViewControl.SelectionChanged+= new SelectionChangedEventHandler(ListViewControl_SelectionChanged);
        }

        private void ListViewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsItem is cleared first and raised only when something was added, so a pure
            // deselection leaves it false.
            mainview.IsItem = false;
            if(e.AddedItems != null && e.AddedItems.Count >0)
            {
                mainview.IsWebsite = false;
                mainview.IsFileToOpen = false;
                mainview.IsYouTube = false;
                // The first added item is cast to Movie, so every row must be one. Example:
                // Website "x", Filename empty and Trailer "y" give IsWebsite true, IsFileToOpen
                // false, IsYouTube true and IsItem true.
                if(((Movie)e.AddedItems[0]).Website != null && ((Movie)e.AddedItems[0]).Website != String.Empty)
                {
                    mainview.IsWebsite = true;
                }
                if (((Movie)e.AddedItems[0]).Filename != null && ((Movie)e.AddedItems[0]).Filename != String.Empty)
                {
                    mainview.IsFileToOpen = true;
                }
                if (((Movie)e.AddedItems[0]).Trailer != null && ((Movie)e.AddedItems[0]).Trailer != String.Empty)
                {
                    mainview.IsYouTube = true;
                }
                mainview.IsItem = true;
            }
        }


        #endregion

        
        #region IViewList Members

        public void freeRessources()
        {
            // Dropping ItemsSource releases the control's hold on the data manager's movie list.
            ListViewControl.ItemsSource = null;
        }

        #endregion

        #region Feature

        
        private void ItemKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CallMask();
            }
        }

        private void ItemClicked(object sender, RoutedEventArgs e)
        {
            CallMask();
        }

        public void CallMask()
        {
            // The mask gets the main view, the data manager's selected movie and the person list
            // that borrowers are chosen from.
            MaskViewModel viewmodel = new MaskViewModel(new MaskMovie(mainview));

            viewmodel.InjectDataContext(((DataManager)DataContext).MovieSelected);
            viewmodel.InjectPersonList(((DataManager)DataContext).Persons);
            // Only a true result commits; false or null skips to the rebind.
            bool? DialogReturn = viewmodel.Mask.ShowDialog();
            if (DialogReturn == true)
            {
                // Neuer Entleiher ?!
                if (viewmodel.UndoMovie.Borrower != null)
                {
                    // The old object leaves the old borrower's list even when the edited movie has
                    // no borrower, so clearing a borrower also removes the entry there.
                    viewmodel.UndoMovie.Borrower.Entrys.Remove(viewmodel.UndoMovie);
                }
                if (viewmodel.Movie.Borrower != null)
                {
                    // The borrower's list gains the edited movie; the old object has left its
                    // own borrower's list above, mirroring the swap in Movies below.
                    viewmodel.Movie.Borrower.Entrys.Add(viewmodel.Movie);
                }


                ((DataManager)DataContext).Movies.Remove(viewmodel.UndoMovie);
                ((DataManager)DataContext).Movies.Add(viewmodel.Movie);
                ((DataManager)DataContext).Movies.Sort(entry => entry.Title, System.ComponentModel.ListSortDirection.Ascending);
            }

            // Setting null first makes the ListView rebuild from Movies; reassigning the same
            // reference alone is not a change. This runs on every dialog result.
            ListViewControl.ItemsSource = null;
            ListViewControl.ItemsSource = ((DataManager)DataContext).Movies;
        }

        /// <summary>
        /// A collapsed header zeroes its column's width; once it is shown again, the local width is
        /// cleared so the column falls back to its non-local width.
        /// </summary>
        private void GridViewColumnHeader_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            GridViewColumnHeader header = sender as GridViewColumnHeader;

            if (header != null)
            {
                if (header.Visibility == Visibility.Collapsed)
                {
                    header.Column.Width = 0;
                }
                else
                {
                    header.Column.ClearValue(GridViewColumn.WidthProperty);
                }
            }
        }

        /// <summary>
        /// A header that the preferences collapse from the start never changes IsVisible, so its
        /// column gets no width here.
        /// </summary>
        private void ListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The view must be a GridView; headers that are not GridViewColumnHeader objects are
            // passed over.
            foreach (GridViewColumn column in ((GridView)ListViewControl.View).Columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                if (header != null && header.Visibility == Visibility.Collapsed)
                {
                    column.Width = 0;
                }
            }
        }

        public void MenuTrailer_Click(Object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                Movie entry = (Movie)ListViewControl.SelectedItem;
                
                // listviewcontrol greyen
                ListViewControl.Opacity = .6;
                // listviewcontrol sperren
                ListViewControl.IsEnabled = false;
                // Handing the Trailer string to the viewer's VideoUrl is what starts playback in
                // the embedded viewer.
                viewer.VideoUrl = entry.Trailer;
            }
        }

        private void viewer_ClosedEvent(object sender, EventArgs e)
        {
            // Undoes both steps of MenuTrailer_Click: full opacity and input enabled again.
            ListViewControl.Opacity = 1;
            // listviewcontrol entsperren
            ListViewControl.IsEnabled = true;
        }

        public void showCover(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception inside, such as no selected row or an image that fails to convert,
                // is swallowed by the empty catch, and no window appears.
                Window newWindow = new Window();

                EntryBase entry = (EntryBase)ListViewControl.SelectedItem;

                BitmapFrame bitmapFrame = entry.GetConverted_BigImgJPG();

                // Window size includes its border and title bar, so the image, stretched uniformly
                // by default, appears slightly smaller than the frame.
                newWindow.Width = bitmapFrame.Width;
                newWindow.Height = bitmapFrame.Height;

                System.Windows.Controls.Image myImage = new System.Windows.Controls.Image();
                newWindow.Content = myImage;
                myImage.Source = bitmapFrame;

                newWindow.ResizeMode = ResizeMode.NoResize;
                newWindow.ShowDialog();
            }
            catch { }

        }

        public void MenuRecommendation_Click(Object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                EntryBase entry = (EntryBase)ListViewControl.SelectedItem;
                // "DVD" tells the recommender which category to use; the book table passes
                // "Books".
                recommender.showRecommendation(entry , "DVD");
            }
        }

        public void visitWebsite(Object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null && !string.IsNullOrEmpty(((Data.EntryBase)ListViewControl.SelectedItem).Website))
            {
                // The Website string goes to Process.Start unchanged; the check above only rules
                // out null or empty.
                System.Diagnostics.Process.Start(((Data.EntryBase)ListViewControl.SelectedItem).Website);
            }
        }


        public void openFile(Object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                // Filename is passed to Process.Start unchanged; the selection handler's
                // IsFileToOpen flag tells the main view whether one exists.
                System.Diagnostics.Process.Start(((Data.EntryBase)ListViewControl.SelectedItem).Filename);
            }
        }

        public void ratingPlus10(Object sender, RoutedEventArgs e)
        {
            // Rating rises by exactly 10, for example 70 becomes 80; no bound is applied here.
            if (ListViewControl.SelectedItem != null)
            {
                ((Data.EntryBase)ListViewControl.SelectedItem).Rating = ((Data.EntryBase)ListViewControl.SelectedItem).Rating + 10;
            }
        }

        public void ratingMinus10(Object sender, RoutedEventArgs e)
        {
            // Rating falls by exactly 10, for example 70 becomes 60.
            if (ListViewControl.SelectedItem != null)
            {
                ((Data.EntryBase)ListViewControl.SelectedItem).Rating = ((Data.EntryBase)ListViewControl.SelectedItem).Rating - 10;
            }
        }

        #endregion
    }
}
