using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaction logic for ListViewBooks.xaml
    /// </summary>
    public partial class ListViewBooks : UserControl, IViewList
    {
        private MainView mainview;

        //######################################################################
        //# Start Constructor
        //######################################################################

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewBooks"/> class.
        /// </summary>
        /// <param name="mainview">The mainview.</param>
        public ListViewBooks(MainView mainview)
        {
            // A new list starts with no item, website or YouTube flag set in the main view.
            this.mainview = mainview;
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;

            InitializeComponent();

            ListViewControl.SelectionChanged += new SelectionChangedEventHandler(ListViewControl_SelectionChanged);
        }

        private void ListViewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Cleared first, so it stays false when the selection only loses items.
            mainview.IsItem = false;

            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                mainview.IsWebsite = false;
                mainview.IsFileToOpen = false;

                // The selected item is cast to EntryBase, so every item in Books must derive from
                // it. A null or empty Website leaves the website flag false.
                if (((EntryBase)e.AddedItems[0]).Website != null && ((EntryBase)e.AddedItems[0]).Website != string.Empty)
                {
                    mainview.IsWebsite = true;
                }

                // The same rule applies to Filename: the file flag is set only for a non-empty
                // name.
                if (((EntryBase)e.AddedItems[0]).Filename != null && ((EntryBase)e.AddedItems[0]).Filename != string.Empty)
                {
                    mainview.IsFileToOpen = true;
                }

                mainview.IsItem = true;
            }
        }

        //######################################################################
        //# End Constructor
        //######################################################################
        //######################################################################
        //# Start Methods
        //######################################################################


        /// <summary>
        /// Frees the resources.
        /// </summary>
        public void freeRessources()
        {
            // Detaching the source drops the list's reference to the collection.
            ListViewControl.ItemsSource = null;

        }

        private void ItemKeyPressed(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                CallMask();
            }
        }


        /// <summary>
        /// Handles the item double click.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void ItemClicked(object sender, RoutedEventArgs e)
        {
            CallMask();
        }

        /// <summary>
        /// Calls the mask.
        /// </summary>
        public void CallMask()
        {

            // DataContext must be a DataManager. The mask edits its BookSelected and can assign a
            // borrower from Persons.
            MediaBase.ViewModels.MaskViewModel viewModel = new MaskViewModel(new MaskBook(mainview));
            viewModel.InjectDataContext(((DataManager)DataContext).BookSelected);
            viewModel.InjectPersonList(((DataManager)DataContext).Persons);

            if (viewModel.Mask.ShowDialog() == true)
            {
                //set borrower entrylist
                if (viewModel.UndoBook.Borrower != null)
                {
                    viewModel.UndoBook.Borrower.Entrys.Remove(viewModel.UndoBook);
                }
                if (viewModel.Book.Borrower != null)
                {
                    // The pre-edit copy (UndoBook) has left its own borrower's list above; the
                    // edited Book joins its borrower's, just as Books swaps them below.
                    viewModel.Book.Borrower.Entrys.Add(viewModel.Book);
                }

                ((DataManager)DataContext).Books.Remove(viewModel.UndoBook);
                ((DataManager)DataContext).Books.Add(viewModel.Book);
                ((DataManager)DataContext).Books.Sort<string>(entry => entry.Title, ListSortDirection.Ascending);
            }

            // Setting the source to null and back makes the list reload from Books after the
            // remove, add and title sort. This runs even when the dialog was cancelled.
            ListViewControl.ItemsSource = null;
            ListViewControl.ItemsSource = ((DataManager)DataContext).Books;
        }


        /// <summary>
        /// Handles the Click event of the showCover control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void showCover(object sender, RoutedEventArgs e)
        {
            try
            {

                // Any failure, such as no selection or an entry without a usable image, is
                // swallowed, and no window is shown.
                System.Windows.Window coverWindow = new Window();

                EntryBase entry = ((EntryBase)ListViewControl.SelectedItem);
                System.Windows.Media.Imaging.BitmapFrame bf = entry.GetConverted_BigImgJPG();

                // The window takes the frame's size in device-independent units, and resizing is
                // turned off.
                coverWindow.Width = bf.Width;
                coverWindow.Height = bf.Height;

                Image img = new System.Windows.Controls.Image();
                coverWindow.Content = img;
                img.Source = bf;

                coverWindow.ResizeMode = System.Windows.ResizeMode.NoResize;
                coverWindow.ShowDialog();

            }
            catch
            {

            }
        }

        /// <summary>
        /// Handles the Click event of the MenuRecommendation control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                EntryBase entry = ((EntryBase)ListViewControl.SelectedItem);
                // "Books" tells the recommender which category the entry comes from.
                recommender.showRecommendation(entry, "Books");
            }
        }

        /// <summary>
        /// Handles the Click event of the visitWebsite control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void visitWebsite(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                // Process.Start hands the Website string to the shell, which opens it with the
                // default handler.
                System.Diagnostics.Process.Start(((EntryBase)ListViewControl.SelectedItem).Website);
            }
        }


        /// <summary>
        /// Handles the Click event of the openFile control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void openFile(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                // The Filename is passed to the shell and opened with the program associated with
                // its type.
                System.Diagnostics.Process.Start(((EntryBase)ListViewControl.SelectedItem).Filename);
            }
        }

        /// <summary>
        /// Handles the Click event of the ratingPlus10 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void ratingPlus10(object sender, RoutedEventArgs e)
        {
            // Adds 10 to Rating. No upper limit is applied here.
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)ListViewControl.SelectedItem).Rating += 10;
            }
        }

        /// <summary>
        /// Handles the Click event of the ratingMinus10 control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void ratingMinus10(object sender, RoutedEventArgs e)
        {
            // Subtracts 10 from Rating. No lower limit is applied here.
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)ListViewControl.SelectedItem).Rating -= 10;
            }
        }

        /// <summary>
        /// Handles the Click event of the MenuTrailer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {
         
        }

    }

        //######################################################################
        //# End Methods
        //######################################################################
}
