/*
 * Lets the user review scanned media in separate music, movie and book tabs. OK hands the
 * structure, the DataManager and the two flags to a ScanManager, whose BackgroundWorker does the
 * work. While it runs, a waiting animation is shown; it is rendered on a second STA thread and
 * hosted through a HostVisual. Completion hides the animation and closes the window with
 * DialogResult true only when no error occurred.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MediaBase.Data.Structure;

namespace MediaBase.Views.ScanView
{
    /// <summary>
    /// Interaktionslogik für ScanResult.xaml
    /// </summary>
    public partial class ScanResult : Window, INotifyPropertyChanged
    {
        MediaFileInfo.MediaExchangeStructure mediaStructure;
        DataManager datamanager;
        bool combineSimilar;
        bool updateDatabase;

        public MediaFileInfo.MediaExchangeStructure MediaStructure
        {
            get
            {
                return this.mediaStructure;
            }
            set
            {
                this.mediaStructure = value;
                this.OnPropertyChanged("MediaStructure");
            }
        }

        public ScanResult(Window owner, MediaFileInfo.MediaExchangeStructure MediaStructure, DataManager datamanager, bool updateDatabase, bool combineSimilar)
        {
            this.Owner = owner;
            InitializeComponent();
            // CreateBusyAnimation blocks until the animation thread has its presentation source,
            // so the constructor continues with that thread already running; the wrap stays
            // collapsed until OK.
            this.visualWrap.Child = CreateBusyAnimation();
            this.visualWrap.Visibility = Visibility.Collapsed;
            this.updateDatabase = updateDatabase;
            this.combineSimilar = combineSimilar;
            this.MediaStructure = MediaStructure;
            // The structure is also the DataContext, so bindings in the window read its members
            // directly.
            this.DataContext = MediaStructure;
            this.datamanager = datamanager;

            // Empty lists disable their tab and push the selection along music, movie, book: with
            // no music and no movies but some books, the book tab ends up selected.
            if (this.MediaStructure.musicList.Count == 0)
            {
                this.MusicTab.IsEnabled = false;
                this.ResultTabControl.SelectedItem = this.MovieTab;
            }
            else
            {
                this.ResultTabControl.SelectedItem = this.MusicTab;
                this.musicTree.Data.AddRootItems(this.MediaStructure.musicList);
            }

            if (this.MediaStructure.movieList.Count == 0)
            {
                this.MovieTab.IsEnabled = false;
                if (this.ResultTabControl.SelectedItem == this.MovieTab)
                    this.ResultTabControl.SelectedItem = this.BookTab;
            }
            else
            {
                this.movieTree.Data.AddRootItems(this.MediaStructure.movieList);
            }

            if (this.MediaStructure.bookList.Count == 0)
            {
                this.BookTab.IsEnabled = false;
                if (this.ResultTabControl.SelectedItem == this.BookTab)
                    this.ResultTabControl.SelectedItem = this.MusicTab;
            }
            else
            {
                this.bookTree.Data.AddRootItems(this.MediaStructure.bookList);
            }
        }

        private void OnPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // The unregistered warning only informs; the scan starts afterward either way.
            if(MediaBase.Data.Preferences.isRegistered == false)
            {
                var reg = new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMax");
                string regs = string.Empty; reg.ResolveLocalizedValue(out regs);
                var text = new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMaxCaption");
                string txt = string.Empty; text.ResolveLocalizedValue(out txt);
                MessageBox.Show( regs, txt, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            var SMan = new MediaBase.Manager.ScanManager.ScanManager(this.mediaStructure, this.datamanager, this.updateDatabase, this.combineSimilar);
            // The handler is attached before RunWorkerAsync so a fast finish cannot be missed;
            // BackgroundWorker raises it on the UI thread that started it, which lets the handler
            // touch the window.
            SMan.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            SMan.worker.RunWorkerAsync();
            this.visualWrap.Visibility = Visibility.Visible;
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.visualWrap.Visibility = Visibility.Collapsed;
            // A failed transfer is shown, and the scan window stays open.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            // DialogResult is true only when the worker finished without an exception; the window
            // closes in either case.
            this.DialogResult = e.Error == null;
            this.Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false; this.Close();
        }

        #region wheel
        /// <summary>
        /// Static and auto-resetting: one Set releases exactly one WaitOne, and the signal is
        /// shared by every ScanResult instance.
        /// </summary>
        private static AutoResetEvent s_event = new AutoResetEvent(false);

        public event EventHandler EndThread;

        public HostVisual CreateBusyAnimation()
        {
            HostVisual hostVisual = new HostVisual();

            // Start a new thread for the separate UI.
            thread = new Thread(this.MediaWorkerThread);
            // WPF content needs an STA thread; as a background thread it does not keep the process
            // alive once the foreground threads end.
            thread.ApartmentState = ApartmentState.STA;
            thread.IsBackground = true;
            thread.Start(hostVisual);

            // Wait for worker thread to completely initialize, otherwise we
            // might get a deadlock.
            s_event.WaitOne();
            return hostVisual;
        }

        private Thread thread;

        /// <summary>
        /// Body of the animation thread: binds a presentation source to the HostVisual, signals the
        /// creator, puts a WaitingDialogView in it, then pumps messages in Dispatcher.Run until its
        /// frames are exited.
        /// </summary>
        private void MediaWorkerThread(object arg)
        {
            HostVisual hostVisual = (HostVisual)arg;
            VisualTargetPresentationSource presentationSource = new VisualTargetPresentationSource(hostVisual);
            // Signal the main thread that the presentation source has been created.
            s_event.Set();
            presentationSource.RootVisual = new WaitingDialogView();
            EndThread += new EventHandler(MainView_EndThread);
            System.Windows.Threading.Dispatcher.Run();
        }

        void MainView_EndThread(object sender, EventArgs e)
        {
            // Asks the calling thread's dispatcher to exit all frames, so its Dispatcher.Run
            // returns.
            System.Windows.Threading.Dispatcher.ExitAllFrames();
        }
        #endregion
    }
}
