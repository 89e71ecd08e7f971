/*
 * Shows the book list in a WPF table and turns the current selection into flags on the shared main
 * view, which decide which item actions it offers. A double-click or Return opens an edit dialog
 * through a mask view model. On confirm, the edited book replaces the old object in the data
 * manager's book list and in the borrowers' entry lists, and the list is then rebound. The other
 * handlers act on the single selected row: cover window, recommendation, website, file and rating
 * steps of ten. Collapsed column headers get zero width so their columns vanish.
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
    public partial class TableViewBooks : UserControl, IViewList
    {
        #region Constructor + Deconstructor
        /// <summary>
        /// Shared main view whose item flags this control sets; it is also handed to each edit
        /// mask.
        /// </summary>
        private MainView mainview;

        public TableViewBooks(MainView mainview)
        {
            this.mainview = mainview;
            // Flags are cleared before any row is selected, so the main view offers no item
            // actions until one is picked.
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;
            
            InitializeComponent();
            // The handler is attached after InitializeComponent because ListViewControl exists
            // only once the markup has loaded.
            ListViewControl.SelectionChanged += new SelectionChangedEventHandler(ListViewControl_SelectionChanged);
        }
        #endregion
        private void ListViewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsItem is cleared first and raised only when something was added, so a change that
            // only removes the selection leaves it false.
            mainview.IsItem = false;
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                mainview.IsWebsite = false;
                mainview.IsFileToOpen = false;
                // Only the first added item is read, and it is cast to EntryBase, so every row
                // must be one. Example: Website empty and Filename "a.pdf" give IsWebsite false,
                // IsFileToOpen true and IsItem true.
                if (((EntryBase)e.AddedItems[0]).Website != null && ((EntryBase)e.AddedItems[0]).Website != String.Empty)
                {
                    mainview.IsWebsite = true;
                }
                if (((EntryBase)e.AddedItems[0]).Filename != null && ((EntryBase)e.AddedItems[0]).Filename != String.Empty)
                {
                    mainview.IsFileToOpen = true;
                }
                mainview.IsItem = true;
            }
        }

        #region IViewList Members

        public void freeRessources()
        {
            // Dropping ItemsSource releases the control's hold on the data manager's book list.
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
            // The mask gets the main view, the data manager's selected book and the person list
            // that borrowers are chosen from.
            MaskViewModel viewmodel = new MaskViewModel(new MaskBook(mainview));

            viewmodel.InjectDataContext(((DataManager)DataContext).BookSelected);
            viewmodel.InjectPersonList(((DataManager)DataContext).Persons);
            // Only a true result commits; false or null skips straight to the rebind below.
            bool? DialogReturn = viewmodel.Mask.ShowDialog();
            if (DialogReturn == true)
            {
                // Neuer Entleiher ?!
                if (viewmodel.UndoBook.Borrower != null)
                {
                    // The old object leaves the old borrower's list even when the edited book has
                    // no borrower, so clearing a borrower also empties that person's entry.
                    viewmodel.UndoBook.Borrower.Entrys.Remove(viewmodel.UndoBook);
                }
                if (viewmodel.Book.Borrower != null)
                {
                    // The borrower's list gains the edited book; the old object has left its
                    // own borrower's list above, mirroring the swap in Books below.
                    viewmodel.Book.Borrower.Entrys.Add(viewmodel.Book);
                }

                ((DataManager)DataContext).Books.Remove(viewmodel.UndoBook);
                ((DataManager)DataContext).Books.Add(viewmodel.Book);
                ((DataManager)DataContext).Books.Sort(entry => entry.Title, System.ComponentModel.ListSortDirection.Ascending);
            }

            // Setting null first makes the ListView rebuild from Books, since assigning the same
            // list reference again is not a change; this runs whatever the dialog returned.
            ListViewControl.ItemsSource = null;
            ListViewControl.ItemsSource = ((DataManager)DataContext).Books;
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
            // The view is cast to GridView, so it must be one; headers that are not
            // GridViewColumnHeader objects are passed over by the as cast.
            foreach (GridViewColumn column in ((GridView)ListViewControl.View).Columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                if (header != null && header.Visibility == Visibility.Collapsed)
                {
                    column.Width = 0;
                }
            }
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
                // by default, appears a little smaller than the frame.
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
                // "Books" tells the recommender which category to use; the movie table passes
                // "DVD".
                recommender.showRecommendation(entry, "Books");
            }
        }

        public void visitWebsite(Object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null && !string.IsNullOrEmpty(((EntryBase)ListViewControl.SelectedItem).Website))
            {
                // The Website string goes to Process.Start unchanged; the check above only rules
                // out null or empty.
                System.Diagnostics.Process.Start(((EntryBase)ListViewControl.SelectedItem).Website);
            }
        }

        public void openFile(Object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                // Filename is passed to Process.Start unchanged; the IsFileToOpen flag set on
                // selection is what tells the main view a file name exists.
                System.Diagnostics.Process.Start(((EntryBase)ListViewControl.SelectedItem).Filename);
            }
        }

        public void ratingPlus10(Object sender, RoutedEventArgs e)
        {
            // Rating rises by exactly 10, for example 70 becomes 80; no bound is applied here.
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)ListViewControl.SelectedItem).Rating = ((EntryBase)ListViewControl.SelectedItem).Rating + 10;
            }
        }

        public void ratingMinus10(Object sender, RoutedEventArgs e)
        {
            // Rating falls by exactly 10, for example 70 becomes 60.
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)ListViewControl.SelectedItem).Rating = ((EntryBase)ListViewControl.SelectedItem).Rating - 10;
            }
        }
        /// <summary>
        /// Does nothing here; only the movie table plays trailers.
        /// </summary>
        public void MenuTrailer_Click(Object sender, RoutedEventArgs e)
        {
        }

        #endregion
    }
}
