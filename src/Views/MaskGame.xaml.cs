/*
 * Window code for the mask that edits a game, working against a MaskViewModel that the caller sets
 * as DataContext through SetGlobalDataContext before any handler that casts DataContext runs.
 * Image, screenshot and rating buttons forward to that view model, while the import button runs a
 * web search dialog for the chosen source and puts its returned game back into the view model. OK
 * leaves with DialogResult true and Cancel clears Entry, so the caller can tell the two apart. The
 * logo images open the matching web sites, and the developer, publisher, genre and language boxes
 * get suggestion lists and autocompletion from a controller created on first use.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Odyssey.Controls;
using MediaBase.Controller;
using MediaBase.Data;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Manager.Websearch.OGDB;
using MediaBase.Manager.Websearch.Ozon;
using MediaBase.ViewModels;
using MediaBase.Views.Mask;
using MediaBase.Views.Websearch;
using MediaBase.Views.YouTube;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaction logic for Mask.Game.xaml
    /// </summary>
    public partial class MaskGame : Window, IMaskView
    {
        private string identifier = "Game";

        /// <summary>
        /// Game the mask works on; Cancel sets it to null, and ImportButton_Click creates an empty
        /// one if none is set.
        /// </summary>
        public MediaBase.Data.Game Entry;
        /// <summary>
        /// Created lazily by box_GotFocus or box_TextChanged, whichever runs first, and then shared
        /// by both.
        /// </summary>
        private MediaBaseController mediaBaseController;

        #region Interface Implementation
        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }
        public void SetGlobalDataContext(object datacontext)
        {
            // Set local data context
            this.DataContext = datacontext;
        }
        #endregion

        public MaskGame(Window owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        #region Button Events
        /// <summary>
        /// Nulling Entry before closing lets the caller treat a null entry as a cancelled edit.
        /// </summary>
        void cancelButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            Entry = null;
            this.Close();
        }

        void okButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Enter on this default button leaves the focus in the box typed last; moving it here
            // makes that box hand its text to the entry before the mask closes.
            okButton.Focus();
            DialogResult = true;
            this.Close();
        }

        void CoverImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Opens the image's context menu on a plain click, so loading or clearing the cover
            // needs no right click.
            CoverImage.ContextMenu.IsOpen = true;
        }

        void LoadImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ((MaskViewModel)DataContext).OpenImage();
        }

        void ClearImage_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            ((MaskViewModel)DataContext).ClearImage();
        }
        #endregion

        #region Mouse Events
        /// <summary>
        /// Sets the rating from where the bar was clicked as a share of its width, 0 to 100: a
        /// click at X 75 on a bar 150 wide gives Math.Round(0.5 * 100) = 50.
        /// </summary>
        void Rating_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ratingBar.Value = Math.Round((e.GetPosition(ratingBar).X / ratingBar.Width) * 100, 0);
        }
        #endregion

        #region Games Filter
        private void OnRatingGroupChanged(object sender,
            System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                ratingItemsComboBox.IsEnabled = true;
            }
            catch (NullReferenceException)
            {
                ratingItemsComboBox.IsEnabled = false;
            }
        }
        #endregion

        private void clearRating_Click(object sender, RoutedEventArgs e)
        {
            // Clearing both selections and the view model's GovRating removes the rating from the
            // boxes and from the game alike.
            ratingItemsComboBox.SelectedIndex = -1;
            ratingGroupComboBox.SelectedIndex = -1;
            ((MaskViewModel)DataContext).Game.GovRating = null;
        }

        void borrowerClear_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            borrowerComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// The combo box index picks the search source: 0 is the game database search, 1 to 5 the
        /// store search for the de, co.uk, com, ca and fr sites in that order, and 6 the Ozon
        /// search. An index outside 0 to 6 leaves the game unchanged.
        /// </summary>
        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            WebsearchView websearchView = new WebsearchView(this);
            if(Entry == null) Entry = new MediaBase.Data.Game();

            // Each case hands the current game to the dialog and stores whatever it returns as the
            // view model's game.
            switch (importComboBox.SelectedIndex)
            {
                case 0:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new OGDBRequest(), ((MaskViewModel)DataContext).Game);
                    break;
                case 1:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new AmazonRequest("de", "VideoGames"), ((MaskViewModel)DataContext).Game);
                    break;
                case 2:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new AmazonRequest("co.uk", "VideoGames"), ((MaskViewModel)DataContext).Game);
                    break;
                case 3:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new AmazonRequest("com", "VideoGames"), ((MaskViewModel)DataContext).Game);
                    break;
                case 4:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new AmazonRequest("ca", "VideoGames"), ((MaskViewModel)DataContext).Game);
                    break;
                case 5:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new AmazonRequest("fr", "VideoGames"), ((MaskViewModel)DataContext).Game);
                    break;
                case 6:
                    ((MaskViewModel)DataContext).Game = websearchView.ShowDialog(new OzonRequest("div_soft"), ((MaskViewModel)DataContext).Game);
                    break;
                default:
                    break;
            }
            ((MaskViewModel)DataContext).SetGovRatingGame();
        }
        /// <summary>
        /// Preselects the user's preferred import source.
        /// </summary>
        private void importTabLoaded(object sender, RoutedEventArgs e)
        {
            String source = ((MaskViewModel)DataContext).Preferences.FavSourceGames;

            importComboBox.SelectedValue = source;
            // A preference that matches no entry leaves the index at -1, so the first source is
            // chosen instead.
            if (importComboBox.SelectedIndex < 0) importComboBox.SelectedIndex = 0;
        }

        private void screenshotAdd_click(object sender, RoutedEventArgs e)
        {
            ((MaskViewModel)DataContext).OpenImages();
        }

        private void screenshotRemove_click(object sender, RoutedEventArgs e)
        {
            ((MaskViewModel)DataContext).RemoveScreenshot();
        }

        #region Youtube
        private void youTubeButtonClick_Click(object sender, RoutedEventArgs e)
        {
            YouTubeView youTubeView = new YouTubeView(this);
            bool? dialogresult = youTubeView.ShowDialog();
            // A closed or cancelled dialog gives false or null, so only a confirmed selection sets
            // the trailer link.
            if (dialogresult.HasValue && dialogresult.Value == true)
            {
                ((MaskViewModel)DataContext).Game.Trailer = youTubeView.SelectedYouTube.Link;
            }
        }
        #endregion

        #region Solutions
        /// <summary>
        /// Opens the store site for the current culture's IETF tag; any tag without its own case,
        /// such as en-US, falls to the .com site.
        /// </summary>
        private void imageAmazon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                String ietfLanguageTag = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag;
                switch (ietfLanguageTag)
                {
                    case "de-DE":
                        Process.Start("http://www.amazon.de?tag=ASSOCIATE_TAG_DE");
                        break;
                    case "fr-FR":
                        Process.Start("http://www.amazon.fr?tag=ASSOCIATE_TAG_FR");
                        break;
                    case "ja-JP":
                        Process.Start("http://www.amazon.jp/");
                        break;
                    case "en-GB":
                        Process.Start("http://www.amazon.co.uk?tag=ASSOCIATE_TAG_UK");
                        break;
                    case "en-CA":
                        Process.Start("http://www.amazon.ca/");
                        break;
                    default:
                        Process.Start("http://www.amazon.com/");
                        break;
                }
            }
            catch { }
        }

        private void imageFreedb_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try { Process.Start("http://www.freedb.org"); }
            catch { }
        }

        private void imageOFDB_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try { Process.Start("http://www.ofdb.de/"); }
            catch { }
        }
        private void imageOGDB_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try { Process.Start("http://www.ogdb.de/"); }
            catch { }
        }
        private void imageOzon_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try { Process.Start("http://www.ozon.ru/"); }
            catch { }
        }
        #endregion

        /// <summary>
        /// Loads the suggestion list that fits whichever box got the focus; boxes other than these
        /// four only get the controller created.
        /// </summary>
        private void box_GotFocus(object sender, RoutedEventArgs e)
        {
            if (mediaBaseController == null)
            {
                mediaBaseController = new MediaBaseController();
            }

            if (sender == developerTextBox)
            {
                mediaBaseController.setGameDeveloperList();
            }
            if (sender == publisher)
            {
                mediaBaseController.setGamePublisherList();
            }
            if (sender == genre)
            {
                mediaBaseController.setGameGenreList();
            }
            if (sender == language)
            {
                mediaBaseController.setGameLanguageList();
            }
        }

        private void box_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs only when the first text change adds exactly one character, so typing asks for
            // a completion but pasting several characters or deleting does not.
            if (sender is TextBox 
                && e.Changes.First().AddedLength == 1)
            {
                if (mediaBaseController == null)
                {
                    mediaBaseController = new MediaBaseController();
                }

                // The controller receives the box itself, not its text, so it can work on the box
                // directly.
                mediaBaseController.getAutoComplete(sender as TextBox);
            }
        }
    }
}
