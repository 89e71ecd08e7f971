/*
 * Code-behind for a modal dialog that edits a book, with its data held in a MaskViewModel that
 * every handler reaches by casting DataContext. The overridden properties hand the rating bar,
 * borrower combo box and cover image to the base mask window, and GetElement gives it the view
 * model's Book. Import runs a web search dialog for the source picked in the import combo box and
 * puts the result back into the view model. Typing help comes from a MediaBaseController that is
 * created on first use: focusing a field prepares that field's list, and typing one character asks
 * for completions. Logo clicks open websites and ignore any failure.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MediaBase.Data;
using Odyssey.Controls;
using MediaBase.Controller;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaktionslogik für MaskBook.xaml
    /// </summary>
    public partial class MaskBook :MediaBase.Views.Mask.AbstractMaskWindow,  MediaBase.Views.Mask.IMaskView
    {
        /// <summary>
        /// Created lazily by box_GotFocus or box_TextChanged, whichever runs first, and then reused
        /// for the life of the window.
        /// </summary>
        private MediaBaseController mediaBaseController;

        public override EntryBase Entry { get; set; }
        public override System.Windows.Controls.ProgressBar RatingBar
        {
            get { return this.ratingBar; }
            set { ratingBar = value; }
        }

        public override System.Windows.Controls.ComboBox BorrowerComboBox
        {
            get
            {
                return this.borrowerComboBox;
            }

            set
            {
                this.borrowerComboBox = value;
            }
        }

        public override System.Windows.Controls.Image CoverImage
        {
            get
            {
                return this.coverImage;
            }

            set
            {
                this.coverImage = value;
            }
        }

        /// <summary>
        /// Defaults to "Book".
        /// </summary>
        string identifier = "Book";
        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        /// <summary>
        /// Every handler casts DataContext to ViewModels.MaskViewModel, so the object passed here
        /// must be of that type or those casts throw.
        /// </summary>
        public void SetGlobalDataContext(object datacontext)
        {
            this.DataContext = datacontext;
        }

        /// <summary>
        /// Owner must be set before the window is shown. Both date pickers start at the current
        /// date and time.
        /// </summary>
        public MaskBook(System.Windows.Window owner)
        {
            InitializeComponent();
            this.Owner = owner;
            this.buydate.SelectedDate = DateTime.Now;
            this.releasedate.SelectedDate = DateTime.Now;
        }

        /// <summary>
        /// Returns the view model's Book, not the Entry property. Import replaces that Book, so the
        /// base window sees the imported data.
        /// </summary>
        protected override EntryBase GetElement()
        {
            return ((ViewModels.MaskViewModel)DataContext).Book;
        }        

        /// <summary>
        /// Clears Entry and closes without setting DialogResult, so a modal ShowDialog call returns
        /// false.
        /// </summary>
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.Entry = null;
            this.Close();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// Opens the cover image's context menu on a plain click, so the load and clear items need
        /// no right-click.
        /// </summary>
        private void CoverImage_Click(object sender, RoutedEventArgs e)
        {
            this.CoverImage.ContextMenu.IsOpen = true;
        }

        private void LoadImage_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModels.MaskViewModel)DataContext).OpenImage();
        }
        private void ClearImage_Click(object sender, RoutedEventArgs e)
        {
            ((ViewModels.MaskViewModel)DataContext).ClearImage();
        }

        /// <summary>
        /// Sets the rating to the click's horizontal position as a rounded percentage of the bar's
        /// width. For example, a click at X = 75 on a bar 150 wide gives 75 / 150 * 100 = 50.
        /// </summary>
        private void Rating_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ratingBar.Value = Math.Round(e.GetPosition(ratingBar).X / ratingBar.Width * 100, 0);
        }

        private void borrowerClear_Click(object sender, RoutedEventArgs e)
        {
            // An index of -1 leaves the borrower combo box with no selection.
            this.BorrowerComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Creates a Book when Entry is empty, but the search itself is seeded with the view
        /// model's Book, and its result replaces that Book.
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            Views.Websearch.WebsearchView view = new Websearch.WebsearchView(this);

            if (Entry == null)
                Entry = new Book();

            // The cases must match the order of the import combo box's items. Indexes 0 to 5 build
            // the Amazon request with a site suffix and category, 6 builds the Ozon request and 7
            // the Google Books request. Any other index does nothing.
            switch (importComboBox.SelectedIndex)
            {
                case 0:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Amazon.AmazonRequest("de", "Books"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 1:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Amazon.AmazonRequest("de", "ForeignBooks"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 2:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Amazon.AmazonRequest("co.uk", "Books"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 3:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Amazon.AmazonRequest("com", "Books"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 4:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Amazon.AmazonRequest("ca", "Books"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 5:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Amazon.AmazonRequest("fr", "Books"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 6:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Ozon.OzonRequest("div_book"), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
                case 7:
                    ((ViewModels.MaskViewModel)DataContext).Book = view.ShowDialog(new Manager.Websearch.Google.GoogleBooksRequest(), ((ViewModels.MaskViewModel)DataContext).Book);
                    break;
            }
        }

        /// <summary>
        /// Preselects the favourite book source from preferences by value. If no item matches,
        /// SelectedIndex is -1 and the first source is chosen instead.
        /// </summary>
        private void importTabLoaded(object sender, RoutedEventArgs e)
        {
            String sel = ((ViewModels.MaskViewModel)DataContext).Preferences.FavSourceBooks;
            this.importComboBox.SelectedValue = sel;
            if (this.importComboBox.SelectedIndex < 0)
                this.importComboBox.SelectedIndex = 0;    
        }

        /// <summary>
        /// Picks the store site from the current culture's IETF tag, and any tag not listed falls
        /// to the default case. Process.Start opens the address, and the empty catch keeps a failed
        /// launch from bringing down the dialog.
        /// </summary>
        private void imageAmazon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CurrentCulture;
                switch (ci.IetfLanguageTag)
                {
                    case "de-DE":
                        System.Diagnostics.Process.Start("http://www.amazon.de?tag=AFFILIATE-TAG-DE");
                        break;
                    case "fr-FR":
                        System.Diagnostics.Process.Start("http://www.amazon.fr?tag=AFFILIATE-TAG-FR");
                        break;
                    case "ja-JP":
                        System.Diagnostics.Process.Start("http://www.amazon.jp/");
                        break;
                    case "en-GB":
                        System.Diagnostics.Process.Start("http://www.amazon.co.uk?tag=AFFILIATE-TAG-UK");
                        break;
                    case "en-CA":
                        System.Diagnostics.Process.Start("http://www.amazon.ca/");
                        break;
                    default:
                        System.Diagnostics.Process.Start("http://www.amazon.com/");
                        break;
                }
            }
            catch
            {
            }
        }

        private void imageFreedb_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.freedb.org");
            }
            catch
            {
            }
        }

        private void imageOFDB_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.ofdb.de/");
            }
            catch
            {
            }
        }

        private void imageOGDB_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.ogdb.de/");
            }
            catch
            {
            }
        }

        private void imageOzon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.ozon.ru/");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only the author, publisher, genre and language boxes call a list method, each calling
        /// the one for its own field. Focus comes before typing, so that list is set before
        /// box_TextChanged asks for completions.
        /// </summary>
        private void box_GotFocus(object sender, RoutedEventArgs e)
        {
            if(mediaBaseController == null)
                mediaBaseController = new MediaBaseController();

            if (sender == this.author)
            {
                mediaBaseController.setBookAuthorList();
            }
            if (sender == this.publisher)
            {
                mediaBaseController.setBookPublisherList();
            }
            if (sender == this.genre)
            {
                mediaBaseController.setBookGenreList();
            }
            if (sender == this.language)
            {
                mediaBaseController.setBookLanguageList();
            }
        }

        private void box_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only edits whose first change adds exactly one character pass. Typing "a" adds 1 and
            // asks for completions, while pasting "abc" adds 3 and deleting adds 0, so both return
            // here.
            if (!(sender is TextBox) || e.Changes.First().AddedLength != 1)
                return;

            if (mediaBaseController == null)
                mediaBaseController = new MediaBaseController();

            mediaBaseController.getAutoComplete(sender as TextBox);
        }
    }
}
