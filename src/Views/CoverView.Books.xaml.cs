/*
 * Code-behind for a book list that keeps the main view's flags for selected item, website and file
 * in step with the selection, and opens the edit mask for the selected book. Once the mask is
 * confirmed, CallMask puts the edited copy in place of the old book in the data manager's
 * collection and in the borrowers' entry lists, sorts by title and rebinds the list. The remaining
 * handlers act on the selected entry: showing its large cover, starting its website or file, and
 * changing its rating by 10.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using MediaBase.Data;
using MediaBase.ViewModels;
using MediaBase.Views.PopupViews;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaktionslogik für CoverView.xaml
    /// </summary>
    public partial class CoverViewBooks : IViewList
    {
        private readonly MainView mainview;

        /// <summary>
        /// The four main view flags are cleared before any selection exists, so they stay false
        /// until an item is selected.
        /// </summary>
        public CoverViewBooks(MainView mainview)
        {
            this.mainview = mainview;
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;
            this.mainview.IsFileToOpen = false;

            
            InitializeComponent();
            
            ListViewControl.SelectionChanged += ListViewControl_SelectionChanged;
        }

        /// <summary>
        /// IsItem is cleared first and set again only when at least one item was added, so an
        /// emptied selection leaves it false. IsWebsite and IsFileToOpen become true only for a
        /// non-empty Website or Filename on the first added item, and they keep their old values
        /// when nothing was added.
        /// </summary>
        private void ListViewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            mainview.IsItem = false;
            if (e.AddedItems != null)
                if (e.AddedItems.Count > 0)
                {
                    mainview.IsWebsite = false;
                    mainview.IsFileToOpen = false;
                    if (((EntryBase)e.AddedItems[0]).Website != null) { if (((EntryBase)e.AddedItems[0]).Website != string.Empty) { mainview.IsWebsite = true; } }
                    if (((EntryBase)e.AddedItems[0]).Filename != null) { if (((EntryBase)e.AddedItems[0]).Filename != string.Empty) { mainview.IsFileToOpen = true; } }
                    mainview.IsItem = true;
                }
        }

        /// <summary>
        /// Detaches the list from its collection.
        /// </summary>
        public void freeRessources()
        {
            ListViewControl.ItemsSource = null;
        }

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

        /// <summary>
        /// Opens the book mask on the data manager's selected book and person list. Only a true
        /// dialog result commits: the old copy held in UndoBook leaves its borrower's entry list
        /// and the Books collection, and the edited Book joins both. Cancelling or closing the
        /// dialog leaves everything as it was.
        /// </summary>
        public void CallMask()
        {
            var vm = new MaskViewModel(new MaskBook(mainview));
            vm.InjectDataContext(((DataManager)DataContext).BookSelected);
            vm.InjectPersonList(((DataManager)DataContext).Persons);
            
            bool ? b = vm.Mask.ShowDialog();
            
            if (b!=null && ((bool)b) == true)
            {              
                if (vm.UndoBook.Borrower != null)
                {
                    vm.UndoBook.Borrower.Entrys.Remove(vm.UndoBook);
                }
                if (vm.Book.Borrower != null)
                {
                    // The old book has left its own borrower's list above.
                    vm.Book.Borrower.Entrys.Add(vm.Book);
                }
                ((DataManager)DataContext).Books.Remove(vm.UndoBook);
                ((DataManager)DataContext).Books.Add(vm.Book);
                ((DataManager)DataContext).Books.Sort(entry => entry.Title, ListSortDirection.Ascending);
                // Setting the source to null before assigning the same collection again forces the
                // list to rebind and show the new title order.
                ListViewControl.ItemsSource = null;
                ListViewControl.ItemsSource = ((DataManager)DataContext).Books;
            }
        }

        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                var selItem = (EntryBase)ListViewControl.SelectedItem;

                recommender.showRecommendation(selItem, "Books");
            }
        }

        /// <summary>
        /// Opens a modal, non-resizable window sized to the big cover image's width and height. Any
        /// failure, such as having no selection, is swallowed, and no window is shown.
        /// </summary>
        public void showCover(object sender, RoutedEventArgs e)
        {
            try
            {
                var win = new Window();
                var item = (EntryBase)ListViewControl.SelectedItem;
                var big = item.GetConverted_BigImgJPG();
                win.Width = big.Width;
                win.Height = big.Height;
                var img = new Image();
                win.Content = img;
                img.Source = big;
                win.ResizeMode = ResizeMode.NoResize;
                win.ShowDialog();
            }
            catch
            {
                // ignored
            }
        }

        public void visitWebsite(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                // Hands the stored website string to the operating system to open.
                Process.Start(((EntryBase)ListViewControl.SelectedItem).Website);
            }
        }

        public void openFile(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                Process.Start(((EntryBase)ListViewControl.SelectedItem).Filename);
            }
        }

        /// <summary>
        /// Adds 10 to the selected entry's rating; ratingMinus10 subtracts 10 in the same way.
        /// </summary>
        public void ratingPlus10(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)ListViewControl.SelectedItem).Rating = ((EntryBase)ListViewControl.SelectedItem).Rating + 10;
            }
        }

        public void ratingMinus10(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)ListViewControl.SelectedItem).Rating = ((EntryBase)ListViewControl.SelectedItem).Rating - 10;
            }
        }

        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
