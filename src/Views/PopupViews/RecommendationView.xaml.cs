/*
 * Collapsible user control that looks up and shows a product recommendation for an entry.
 * showRecommendation starts a MaskRecommendationController search on a separate thread, passing
 * this view to the controller, and plays the OnMouseEnter storyboard. The two
 * UpdateRecommendationGrid overloads show either the found item, with image, title, price and a
 * clickable link, or a no-result label. The close button hides both, plays OnMouseLeave and raises
 * ClosedEvent once that animation completes. A static flag tracks the expanded state.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

using MediaBase.Data;
using MediaBase.Controller;
using MediaBase.Controller.Mask;
using MediaBase.Manager;
using MediaBase.Manager.Websearch;

namespace MediaBase.Views.PopupViews
{
    /// <summary>
    ///	Interaction logic for RecommendationView.xaml
    /// </summary>
    public partial class RecommendationView : UserControl
    {
        /// <summary>
        /// Static, so every instance shares it: while any view is expanded, showRecommendation on
        /// every other instance does nothing until a close resets the flag.
        /// </summary>
        private static Boolean IsExpanded = false;

        #region ClosedEvent

        public event EventHandler ClosedEvent;

        #endregion
        /// <summary>
        /// Filled by UpdateRecommendationGrid(container); while it is empty, clicking the grid
        /// opens nothing.
        /// </summary>
        private String RecommendationURL = String.Empty;

        #region Constructor

        public RecommendationView()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        ///	Starts the recommendation search for the entry and expands the view.
        ///	</summary>
        ///	<param name="entry">
        ///	Entry whose title is searched for.
        ///	</param>
        ///	<param name="category">
        ///	Actual category name (uppercase).
        ///	</param>
        public void showRecommendation(EntryBase entry, String category)
        {

            // Calls made while already expanded are ignored, so no second search thread or enter
            // animation starts.
            if (!IsExpanded)
            {
                // An entry without a title starts no search, yet the view still expands and
                // animates.
                if (entry.Title != null && entry.Title != string.Empty)
                {
                    MaskRecommendationController controllerRecommendation = new MaskRecommendationController(category, this, this);
                    // The search runs on its own thread so the UI does not wait for it; the title
                    // is handed over as the thread's start argument.
                    Thread controlThread = new Thread(controllerRecommendation.ItemRecommendation);
                    controlThread.Start(entry.Title);
                }
                IsExpanded = true;
                Storyboard animation;
                // TryFindResource yields null when the storyboard is missing; the state still
                // changes, only the animation is skipped.
                animation = TryFindResource("OnMouseEnter") as Storyboard;

                if (animation != null)
                {
                    animation.Begin(this);
                }
            }
        }

        /// <summary>        
        /// Zeigt eine Empfehlung als Mouseover. Diese wird für das angebotene Item beim Medium Anbieter gesucht. 
        /// </summary>        
        /// <param name="entry">Übergibt die Empfehlung in Form eines RecommendationContainers.</param>
        public void UpdateRecommendationGrid(RecommendationContainer entry)
        {
            // BitmapImage decodes the byte array through this stream on EndInit; a null Image
            // array makes the MemoryStream constructor throw.
            MemoryStream bitmap = new MemoryStream(entry.Image);
            BitmapImage bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = bitmap;
            bitmapImage.EndInit();
            this.recommendationImage.Stretch = System.Windows.Media.Stretch.Uniform;
            this.recommendationImage.Source = bitmapImage;
            this.recommendationTitle.Text = entry.Title;
            this.recommendationPrice.Content = entry.Price;
            this.RecommendationURL = entry.URL;       

            // The grid stays hidden until a recommendation arrives, and btnClose_Click hides it
            // again.
            this.RecommendationGrid.Visibility = Visibility.Visible;
        }

        /// <summary>        
        /// Zeigt eine Empfehlung als Mouseover. Findet aber keine Empfehlung in der Anbieter-Datenbank zu den gesuchten Titeln.
        /// Deshalb wird nur ein Label angezeigt.
        /// </summary>
        public void UpdateRecommendationGrid()
        {
            this.noRecLabel.Visibility = Visibility.Visible;
        }

        private void RecommendationGrid_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Any exception from parsing or launching is swallowed so a failed open cannot crash
            // the view.
            try
            {
                if (this.RecommendationURL != null && this.RecommendationURL != string.Empty)
                {
                    Uri recommendationUri;
                    // Only absolute http or https addresses are handed to the system's default
                    // handler; any other scheme or a relative string is ignored.
                    if (Uri.TryCreate(this.RecommendationURL, UriKind.Absolute, out recommendationUri)
                        && (recommendationUri.Scheme == Uri.UriSchemeHttp || recommendationUri.Scheme == Uri.UriSchemeHttps))
                    {
                        System.Diagnostics.Process.Start(recommendationUri.AbsoluteUri);
                    }
                }
            }
            catch
            {
            }
        }

        protected virtual void OnClosedEvent(EventArgs e)
        {
            if (ClosedEvent != null)
                ClosedEvent(this, e);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closing a view that is not expanded does nothing and raises no event.
            if (IsExpanded)
            {
                this.noRecLabel.Visibility = Visibility.Hidden;
                this.RecommendationGrid.Visibility = Visibility.Hidden;
                IsExpanded = false;
                Storyboard animation;
                animation = TryFindResource("OnMouseLeave") as Storyboard;

                if (animation != null)
                {
                    // ClosedEvent fires only when the leave animation completes; if the storyboard
                    // resource is missing, it is never raised.
                    animation.Completed += new EventHandler(sbLeave_Completed);
                    animation.Begin(this);
                }
            }
        }

        private void sbLeave_Completed(object sender, EventArgs e)
        {
            // Raised with empty arguments, so subscribers learn only that the view has closed.
            OnClosedEvent(new EventArgs());
        }

        #endregion

    }
}
