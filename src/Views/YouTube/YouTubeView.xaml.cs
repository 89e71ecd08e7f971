/*
 * Dialog window that searches a YouTube feed for a term and lets the user pick a result. Each
 * search runs on its own thread. It shows a busy animation and queries the feed with the Google
 * GData client. It then downloads each entry's thumbnail and queues the finished YouTubeEntry onto
 * the UI dispatcher. Errors end the search and show in errorLabel. The animation runs on a
 * separate STA thread with its own dispatcher.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using MediaBase.Data.Structure;
using System.Windows.Threading;
using System.Threading;
using System.IO;
using System.Windows.Controls.Primitives;
using System.Web;


namespace MediaBase.Views.YouTube {
    /// <summary>
    /// Interaction logic for YouTubeView.xaml
    /// </summary>
    public partial class YouTubeView : Window {       

        public ObservableCollection<YouTubeEntry> YouTubeCollection { get { return youtubeCollection; } set { youtubeCollection = value; } }
        private ObservableCollection<YouTubeEntry> youtubeCollection = new ObservableCollection<YouTubeEntry>();

        private YouTubeEntry selectedYouTube;
        /// <summary>
        /// Touches okButton, so it must be set on the UI thread and only after InitializeComponent
        /// has created the button.
        /// </summary>
        public YouTubeEntry SelectedYouTube { get { return selectedYouTube; } set { selectedYouTube = value; if (selectedYouTube != null) { okButton.IsEnabled = true; } else { okButton.IsEnabled = false; } } }


        public YouTubeView(Window owner) {
            InitializeComponent();
            this.DataContext = this;
            Owner = owner;

            

            // busy animation in visualwrap
            visualWrap.Child = CreateBusyAnimation();
            visualWrap.Visibility = Visibility.Hidden;
        }

        public string searchTerm { get; set; }



        Thread thread;
        // search button
        private void startSearchButton_Click(object sender, RoutedEventArgs e) {
            // Allows one search thread at a time; a click while one runs shows a message instead.
            if (isSearchRunning()) { return; }

            thread = new Thread(new ThreadStart(() => {
              // A feed or thumbnail that cannot be fetched ends the search with its message.
              try {

                // wait animation einschalten
                Dispatcher.BeginInvoke(new Action(() => {
                    visualWrap.Visibility = Visibility.Visible;

                }),
                System.Windows.Threading.DispatcherPriority.Normal);

                // google  api nutzen um nach ähnlichen videos zu suchen...
                string query = HttpUtility.UrlEncode(searchTerm);

                // URI to query videos from YouTube
                string feedUri = MediaBase.Properties.Settings.Default.YouTubeFeedUrl +
                   query;

                // Create a query and service object
                Google.GData.Client.FeedQuery feedQuery = new Google.GData.Client.FeedQuery("");
                Google.GData.Client.Service service = new Google.GData.Client.Service("youtube", "sample");
                feedQuery.Uri = new Uri(feedUri);
                feedQuery.StartIndex = 0;
                feedQuery.NumberToRetrieve = 20;

                // Send the request and receive the response
                Google.GData.Client.AtomFeed feed = service.Query(feedQuery);

                //clear the lists
                Dispatcher.BeginInvoke(new Action(() => {
                    // Queued at the same priority as the per-entry adds below, so the dispatcher
                    // runs this clear before any of them and the old results vanish first.
                    YouTubeCollection.Clear();
                    // wait animation ausschalten
                    visualWrap.Visibility = Visibility.Hidden;
                }),
                System.Windows.Threading.DispatcherPriority.Normal);

                // Iterate through the feed of videos
                foreach (Google.GData.Client.AtomEntry entry in feed.Entries) {
                        YouTubeEntry youtubeEntry = new YouTubeEntry();
                        youtubeEntry.Title = entry.Title.Text;
                        // Keeps the link up to the first '&' and takes what follows the first '='.
                        // For a link ending '?v=abc&feature=x' this yields '?v=abc' and the id
                        // 'abc'. A link with no '=' makes the index throw, which ends in the catch
                        // below.
                        youtubeEntry.Link = entry.AlternateUri.Content.Split('&')[0];

                        string id = youtubeEntry.Link.Split('=')[1];
                        string thumburl = MediaBase.Properties.Settings.Default.YouTubeThumbnailUrl + id + "/2.jpg";

                        // Downloads run synchronously on this worker thread, one per entry, before
                        // that entry is queued to the UI.
                        System.Net.WebClient wc = new System.Net.WebClient();
                        wc.Proxy = new System.Net.WebProxy();
                        byte[] img = wc.DownloadData(thumburl);

                        Dispatcher.BeginInvoke(new Action(() => {
                            youtubeEntry.Thumbnail = GetBitmapFrame(img);
                            YouTubeCollection.Add(youtubeEntry);
                        }),
                        System.Windows.Threading.DispatcherPriority.Normal);
                }

                // all is ok :) !!
                Dispatcher.BeginInvoke(new Action(() => {
                    errorLabel.Text = "";
                }),
                System.Windows.Threading.DispatcherPriority.Normal);

              } catch (Exception ex) {
                // Hides the animation here as well, because a throw before the clear step would
                // otherwise leave it showing.
                Dispatcher.BeginInvoke(new Action(() => {
                    errorLabel.Text = ex.Message;
                    visualWrap.Visibility = Visibility.Hidden;
                }),
                System.Windows.Threading.DispatcherPriority.Normal);
              }
            }));
            thread.Start();
        }
        private System.Windows.Media.Imaging.BitmapFrame GetBitmapFrame(byte[] imageData) {
            if (imageData != null) {
                System.Windows.Media.Imaging.BitmapFrame bf =
                System.Windows.Media.Imaging.BitmapFrame.Create(new MemoryStream(imageData));
                return bf;

            }
            return null;
        }

        private bool isSearchRunning() {
            if (thread != null && thread.ThreadState == System.Threading.ThreadState.Running) {
                errorLabel.Text = LocalizeName("WebsearchErrorSearchRunning");
                return true;
            }
            return false;
        }

        protected string LocalizeName(string name) {
            try {
                // Looks resources up under the MediaBase:Language: prefix plus the given key; if
                // resolution throws, the exception is swallowed and name is returned as it stands.
                WPFLocalizeExtension.Extensions.LocTextExtension loc = new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:" + name);
                loc.ResolveLocalizedValue(out name);
            } catch (Exception) {

            }
            return name;
        }

        

        private void searchTextBox_KeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.Enter) {
                startSearchButton_Click(sender, new RoutedEventArgs());
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e) {
            // Setting DialogResult is valid only for a window opened with ShowDialog, and it ends
            // that call with this value.
            DialogResult = true;
            Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e) {
            DialogResult = false;
            Close();
        }


        #region WAIT ANIMATION THREADING

        /// <summary>
        /// Static and auto-resetting: every CreateBusyAnimation call, from any window instance,
        /// waits on this one handle for a single signal from its worker.
        /// </summary>
        private static AutoResetEvent s_event = new AutoResetEvent(false);

        /// <summary>
        /// Attaches a presentation source to the HostVisual, signals the waiting creator, sets the
        /// root visual, then enters the dispatcher loop that keeps this thread rendering.
        /// </summary>
        private void MediaWorkerThread(object arg) {
            System.Windows.Media.HostVisual hostvisual = (System.Windows.Media.HostVisual)arg;
            VisualTargetPresentationSource vtps = new VisualTargetPresentationSource(hostvisual);
            s_event.Set();
            vtps.RootVisual = new WaitingDialogView();
            System.Windows.Threading.Dispatcher.Run();
        }

        /// <summary>
        /// Blocks until the worker has attached its presentation source, so the returned HostVisual
        /// is ready to be placed in the tree. The thread is STA, as WPF visuals require, and
        /// background, so it does not keep the process running.
        /// </summary>
        public System.Windows.Media.HostVisual CreateBusyAnimation() {
            System.Windows.Media.HostVisual hostvisual = new System.Windows.Media.HostVisual();
            Thread newWindowThread = new Thread(new ParameterizedThreadStart(MediaWorkerThread));
            newWindowThread.SetApartmentState(ApartmentState.STA);
            newWindowThread.IsBackground = true;
            newWindowThread.Start(hostvisual);
            s_event.WaitOne();
            return hostvisual;
        }

        #endregion
    }
}
