/*
 * Runs the main window of a collection of books, movies, music, software and games kept in one
 * DataManager. It shows each kind through one of four view families placed in viewHost, and it
 * routes menu, toolbar and keyboard commands to the view of the section chosen in the outlook bar.
 * Much of the setup is queued on the dispatcher, so it runs after the constructor returns, with
 * Normal-priority steps before SystemIdle ones. Collection-changed handlers keep the statistics
 * counters in step and set isChanged, which the new, save and close paths read. Loading and saving
 * run XmlManager on worker threads while a busy overlay, drawn by its own STA thread, covers the
 * window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using MediaBase.ViewModels;
using MediaBase.Data;
using MediaBase.Manager.MemoryManager;
using MediaBase.Manager;
using MediaBase.Views;
using MediaBase.Manager.Authentication;
using MediaBase.Manager.SortManager;
using MediaBase.Views.RotateView;
using MediaBase.Data.Structure;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using MediaBase.Controller;
using MediaBase.Util;
using Microsoft.Win32;
using System.IO;
using WPFLocalizeExtension.Engine;
using WPFLocalizeExtension.Extensions;
using System.Windows.Threading;

namespace MediaBase
{
    /// <summary>
    /// Interaktionslogik für MainView.xaml
    /// </summary>
    public partial class MainView : Window, INotifyPropertyChanged
    {

        #region initialization

        /// <summary>
        /// Captured once when the window is constructed. MenuHelp_Click builds help file paths from
        /// it, so a later change of the process working directory does not change where help is
        /// looked for.
        /// </summary>
        private string CurrentDirectory = Directory.GetCurrentDirectory();
        /// <summary>
        /// Shared data root handed to every dialog and view this window opens. The constructor
        /// replaces the first instance with the one BuildNewDatabase returns, and the statistics
        /// handlers are attached only after that replacement, to the collections it holds.
        /// </summary>
        public DataManager DataManager;

        /// <summary>
        /// Raised from MainWindow_Closed. MainView_EndThread is subscribed to it inside
        /// MediaWorkerThread on the busy-animation thread, after s_event has been signalled.
        /// </summary>
        public event EventHandler EndThread;
        /// <summary>
        /// Static handshake between CreateBusyAnimation and MediaWorkerThread: the UI thread blocks
        /// on it until the worker has attached its presentation source to the HostVisual.
        /// AutoResetEvent releases one waiter per Set and then resets itself, so each call to
        /// CreateBusyAnimation needs exactly one matching Set.
        /// </summary>
        private static AutoResetEvent s_event = new AutoResetEvent(false);
        /// <summary>
        /// Holds the most recent busy-animation thread started by CreateBusyAnimation. As a
        /// background thread it does not keep the process alive once the last foreground thread
        /// ends.
        /// </summary>
        public Thread thread;


        #region properties


        /// <summary>
        /// Starts true, as selectedCubeView does, but the constructor calls clearViewFlags before
        /// setting the flag for the stored mode, so these field initialisers never decide the
        /// starting view.
        /// </summary>
        private bool selectedListView = true;

        private bool selectedCubeView = true;


        /// <summary>
        /// Backed by the static Preferences.toolBarView, so the value is shared with other readers
        /// of the preferences. The setter also raises ToolbarVisibility because that property is
        /// computed from this one and has no setter to raise its own notification.
        /// </summary>
        public bool ToolBarView
        {
            get
            {
                return Preferences.toolBarView;
            }
            set
            {
                Preferences.toolBarView = value;

                NotifyPropertyChanged("ToolbarVisibility");
                NotifyPropertyChanged("ToolBarView");
            }
        }

        /// <summary>
        /// true gives Visible and false gives Collapsed. A hidden toolbar therefore also gives up
        /// its layout space, where Hidden would leave a gap.
        /// </summary>
        public Visibility ToolbarVisibility
        {
            get
            {
                if (ToolBarView)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// IsItem, IsYouTube, IsFileToOpen and IsWebsite are plain notifying flags. Nothing in this
        /// class writes them, and each setter raises PropertyChanged even when the value does not
        /// change.
        /// </summary>
        private bool isItem;
        public bool IsItem
        {
            get { return isItem; }
            set
            {
                isItem = value;
                NotifyPropertyChanged("IsItem");
            }
        }

        private bool isYouTube;
        public bool IsYouTube
        {
            get { return isYouTube; }
            set
            {
                isYouTube = value;
                NotifyPropertyChanged("IsYouTube");
            }
        }

        private bool isFileToOpen;
        public bool IsFileToOpen
        {
            get { return isFileToOpen; }
            set
            {
                isFileToOpen = value;
                NotifyPropertyChanged("IsFileToOpen");
            }
        }

        private bool isWebsite;
        public bool IsWebsite
        {
            get { return isWebsite; }
            set
            {
                isWebsite = value;
                NotifyPropertyChanged("IsWebsite");
            }
        }


        /// <summary>
        /// Section key, one of "ListViewMusics", "ListViewMovies", "ListViewBooks", "ListViewGames"
        /// and "ListViewSoftware", whatever the view family. SetViewSection and MenuDelete_Click
        /// match it exactly. ToolbarCopyClipboard and ToolbarDice_Click match only its ending, such
        /// as "Musics" or "Software".
        /// </summary>
        private string ViewIdent;

        /// <summary>
        /// Set by the constructor when PreferencesManager.LoadApplicationData returns false.
        /// MainView_Loaded then shows the welcome dialog once the window has loaded.
        /// </summary>
        private bool isFirstStart;


        /// <summary>
        /// After the constructor, exactly one of the four view-mode flags is true: clearViewFlags
        /// clears all four and each caller then sets one. MenuPreferences_Click and MenuPrint_Click
        /// branch on them, and MenuPreferences_Click falls back to the cube family when none of the
        /// other three is set.
        /// </summary>
        private bool selectedCoverView = false;

        public bool SelectedListView
        {
            get { return selectedListView; }
            set
            {
                selectedListView = value;
                NotifyPropertyChanged("SelectedListView");
            }
        }
        public bool SelectedCoverView
        {
            get { return selectedCoverView; }
            set
            {
                selectedCoverView = value;
                NotifyPropertyChanged("SelectedCoverView");
            }
        }

        private bool selectedTableView = false;
        public bool SelectedTableView
        {
            get { return selectedTableView; }
            set
            {
                selectedTableView = value;
                NotifyPropertyChanged("SelectedTableView");
            }
        }

        public bool SelectedCubeView
        {
            get { return selectedCubeView; }
            set
            {
                selectedCubeView = value;
                NotifyPropertyChanged("SelectedCubeView");
            }
        }

        /// <summary>
        /// Filled by ChangeCulture from the localized navigation-pane resource, so it changes
        /// whenever the interface language does.
        /// </summary>
        private string navigationPaneText = string.Empty;

        public string NavigationPaneText
        {
            get { return navigationPaneText; }
            set
            {
                navigationPaneText = value;
                NotifyPropertyChanged("NavigationPaneText");
            }
        }

        /// <summary>
        /// The five views of the current family, one per section. Switch*View replaces all five
        /// together after freeRessources has released the old set. They stay null until the first
        /// queued switch runs, which is why freeRessources checks each one. Code that casts them to
        /// a concrete type, such as initCube or MenuPrint_Click, depends on the family flags
        /// matching the set in place.
        /// </summary>
        private UserControl ViewBooks;
        private UserControl ViewMusics;
        private UserControl ViewMovies;
        private UserControl ViewSoftware;
        private UserControl ViewGames;

        #endregion

        /// <summary>
        /// Instance preferences: window size and state, the current section key and the view family
        /// name. These are separate from the static Preferences members used elsewhere, such as
        /// uiLanguageSelected and the per-section sort settings.
        /// </summary>
        public Preferences preferences { get; set; }
        #endregion

        /// <summary>
        /// Applies the chosen interface language and then refreshes everything whose text was
        /// resolved in the old one. A language name that matches none of the four branches leaves
        /// the current culture as it is, and the refresh below still runs.
        /// </summary>
        private void ChangeCulture()
        {
            if (Preferences.uiLanguageSelected.Equals("English"))
            {
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("en-US");
            }
            if (Preferences.uiLanguageSelected.Equals("Deutsch"))
            {
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("de-DE");
            }
            if (Preferences.uiLanguageSelected.Equals("Русский"))
            {
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("ru-RU");
            }
            if (Preferences.uiLanguageSelected.Equals("Nederlands"))
            {
                LocalizeDictionary.Instance.Culture = CultureInfo.GetCultureInfo("nl-NL");
            }

            // Resolved only after the culture is set, so the navigation text comes out in the new
            // language. Resolving it earlier would keep the old text.
            LocTextExtension locExt = new LocTextExtension("MediaBase:Language:NavigationPane");
            string navigationText;
            locExt.ResolveLocalizedValue(out navigationText);
            NavigationPaneText = navigationText;
            // Sets the captions of the standard message-box buttons for the whole process, so
            // dialogs opened later show them in the interface language.
            System.Windows.Forms.MessageBoxManager.OK = Extensions.LocalizeName("Ok");
            System.Windows.Forms.MessageBoxManager.Cancel = Extensions.LocalizeName("Cancel");
            System.Windows.Forms.MessageBoxManager.Yes = Extensions.LocalizeName("yes");
            System.Windows.Forms.MessageBoxManager.No = Extensions.LocalizeName("no");
            System.Windows.Forms.MessageBoxManager.SearchIn = Extensions.LocalizeName("DialogSearchIn");

            // The overlay is shown before the rebuild is queued, so it can be drawn while the
            // rebuild waits. The last statement of the queued step collapses it again.
            visualWrap.Visibility = Visibility.Visible;
            // SystemIdle runs the rebuild only after the input, layout and rendering work already
            // pending on the UI thread. The step reads this.DataManager when it runs, not when it
            // is queued. Called from the constructor, it therefore walks the database built by
            // BuildNewDatabase. An empty collection just skips its loop.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
            new Action(delegate ()
            {
                foreach (EntryBase entryBook in this.DataManager.Books)
                {
                    // Each entry's container is created before it is updated. The pair repeats for
                    // every entry of all five collections, so a culture change refreshes every
                    // entry, not only the ones on screen.
                    entryBook.CreateExchangeContainer();
                    entryBook.UpdateExchangeContainer();
                }

                foreach (EntryBase entryMovie in this.DataManager.Movies)
                {
                    entryMovie.CreateExchangeContainer();
                    entryMovie.UpdateExchangeContainer();
                }

                foreach (EntryBase entryMusic in this.DataManager.Musics)
                {
                    entryMusic.CreateExchangeContainer();
                    entryMusic.UpdateExchangeContainer();
                }

                foreach (EntryBase entrySoftware in this.DataManager.Softwares)
                {
                    entrySoftware.CreateExchangeContainer();
                    entrySoftware.UpdateExchangeContainer();
                }

                foreach (EntryBase entryGame in this.DataManager.Games)
                {
                    entryGame.CreateExchangeContainer();
                    entryGame.UpdateExchangeContainer();
                }

                visualWrap.Visibility = Visibility.Collapsed;
            }));

        }

        /// <summary>
        /// Raises a notification for each of the four flags. Callers then set the one flag for the
        /// new family, which raises its own notification.
        /// </summary>
        private void clearViewFlags()
        {
            SelectedTableView = false;
            SelectedCoverView = false;
            SelectedListView = false;
            SelectedCubeView = false;
        }

        /// <summary>
        /// Empty means the data has no file yet, and saveDataBase and MenuSave_Click then ask for
        /// one. Load, MenuOpen_Click and the save-as paths set it, and MenuNew_Click empties it
        /// again.
        /// </summary>
        private string DatabaseFilename = string.Empty;

        /// <summary>
        /// Unsaved-changes flag. Every collection-changed handler sets it, as do the rating buttons
        /// and the batch import. Load, the save paths and MenuNew_Click clear it. MenuNew_Click and
        /// Window_Closing ask before discarding data only while it is true.
        /// </summary>
        public bool isChanged = false;

        /// <summary>
        /// Builds the window in a fixed order: load preferences, apply the skin, create the data
        /// root, apply the culture, bind the outlook controls, start from an empty database, choose
        /// the view family and finally hook the statistics handlers. The steps queued on the
        /// dispatcher here (SetContext, ChangeCulture and the Switch*View step) run only after the
        /// constructor returns.
        /// </summary>
        public MainView()
        {
            // Must come first: visualWrap, MainGrid, viewHost and the outlook controls used below
            // are created by it.
            InitializeComponent();
            this.Loaded += new System.Windows.RoutedEventHandler(MainView_Loaded);

            // CreateBusyAnimation blocks until the worker thread has hooked the animation to the
            // HostVisual. The overlay then stays collapsed until some step needs it.
            visualWrap.Child = CreateBusyAnimation();
            visualWrap.Visibility = Visibility.Collapsed;

            // A false result marks the first start. The welcome dialog itself waits for the Loaded
            // event.
            if (!PreferencesManager.LoadApplicationData())
            {
                isFirstStart = true;
            }

            // A null or empty skin name keeps the skin the window was built with.
            if (Preferences.uiSkinSelected != null && Preferences.uiSkinSelected != string.Empty)
            {
                SkinManager.ChangeSkin(Preferences.uiSkinSelected);
            }

            // MenuRegister_Click runs this again after a successful registration.
            AuthButtons.authMainView(this);

            // Size and window state come from this instance. Window_Closing writes the final size
            // and state back to the static Preferences fields before saving.
            preferences = new Preferences();

            this.Height = preferences.Height;
            this.Width = preferences.Width;
            this.WindowState = preferences.WindowState;
            // This first DataManager lives only until BuildNewDatabase below. ChangeCulture and
            // SetContext are called while it is in place, but the steps they queue read the field
            // later and so see its replacement.
            DataManager = new DataManager(preferences);

            mediaBaseController = new MediaBaseController(this);

            ObservableCollectionMarshaler observableCollectionMarshaler = new ObservableCollectionMarshaler();
            this.DataManager.ObservableCollectionMarshaler = observableCollectionMarshaler;

            // Runs before the database is built. Its rebuild over every entry is queued at
            // SystemIdle, so it runs after SetContext's Normal-priority step even though it is
            // queued first.
            ChangeCulture();

            // Binds the outlook controls in a Normal-priority step. That step reads the
            // DataManager field when it runs, which is after BuildNewDatabase has replaced it.
            SetContext();

            // BuildNewDatabase returns the data root the window uses from here on. The field is
            // replaced, not filled.
            Manager.DatabaseManager.DatabaseManager databaseManager = new Manager.DatabaseManager.DatabaseManager();

            //open empty database
            this.DataManager = databaseManager.BuildNewDatabase(this.DataManager);
            // Overrides the DataContext that SetContext set a moment earlier. Bindings on the
            // window itself then resolve against MainView properties such as ToolbarVisibility and
            // NavigationPaneText. The outlook controls and the views receive their own
            // DataContext.
            this.DataContext = this;

            //bind some variables

            Manager.RatingManager.RatingVisualManager.RatingManager = this.DataManager.RatingManager;

            // With update checking on, the modal update dialog opens only when checkUpdate returns
            // true. It blocks the constructor until it is closed, before the main window is shown.
            if (Preferences.checkupdate)
            {
                Views.Update.UpdateView updateView = new Views.Update.UpdateView();
                if (updateView.checkUpdate())
                {
                    updateView.ShowDialog();
                }
            }

            //set select-mode
            if (preferences.ViewIdent != string.Empty)
            {
                // A stored key is reused as it is. A key outside the five that SetViewSection
                // knows falls to its default case, which places no view.
                ViewIdent = preferences.ViewIdent;
            }
            else
            {
                // With no stored section, the window opens on music, section index 0.
                ViewIdent = "ListViewMusics";
            }
            // The stored family name picks the mode. "Table", "List" and "Cover" select their own
            // family, and any other value selects the cube. For example, an empty ViewState sets
            // SelectedCubeView and runs SwitchCubeView.
            clearViewFlags();
            if (preferences.ViewState == "Table")
            {
                SelectedTableView = true;
                SwitchTableView();
            }
            else if (preferences.ViewState == "List")
            {
                SelectedListView = true;
                SwitchListView();
            }
            else if (preferences.ViewState == "Cover")
            {
                SelectedCoverView = true;
                SwitchCoverView();
            }
            else
            {
                SelectedCubeView = true;
                SwitchCubeView();
            }

            //eventhandler Statistics update - doesnt fire on clear() function 
            this.DataManager.Books.CollectionChanged += new NotifyCollectionChangedEventHandler(Books_CollectionChanged);
            // Each handler is attached to the collection object held at this point. It turns each
            // Add and Remove into statistics counter changes.
            this.DataManager.Movies.CollectionChanged += new NotifyCollectionChangedEventHandler(Movies_CollectionChanged);
            this.DataManager.Musics.CollectionChanged += new NotifyCollectionChangedEventHandler(Musics_CollectionChanged);
            this.DataManager.Games.CollectionChanged += new NotifyCollectionChangedEventHandler(Games_CollectionChanged);
            this.DataManager.Softwares.CollectionChanged += new NotifyCollectionChangedEventHandler(Softwares_CollectionChanged);
        }

        /// <summary>
        /// Points the window at the data root. Then, in one Normal-priority step, it gives each of
        /// the five outlook controls its collection, a back-reference to this window, its
        /// initialisation and its stored sort. For each control the order is DataContext, MainView,
        /// Initialize, then SetSort.
        /// </summary>
        private void SetContext()
        {
            this.DataContext = this.DataManager;

            // Collapsed again by the last statement of the queued step.
            visualWrap.Visibility = Visibility.Visible;

            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
            new Action(delegate ()
            {
                MusicOutlook.DataContext = this.DataManager.Musics;
                MusicOutlook.MainView = this;
                MusicOutlook.Initialize();
                MusicOutlook.SetSort(Preferences.MusicSort);
                MovieOutlook.DataContext = this.DataManager.Movies;
                MovieOutlook.MainView = this;
                MovieOutlook.Initialize();
                MovieOutlook.SetSort(Preferences.MovieSort);
                BookOutlook.DataContext = this.DataManager.Books;
                BookOutlook.MainView = this;
                BookOutlook.Initialize();
                BookOutlook.SetSort(Preferences.BookSort);
                SoftwareOutlook.DataContext = this.DataManager.Softwares;
                SoftwareOutlook.MainView = this;
                SoftwareOutlook.Initialize();
                SoftwareOutlook.SetSort(Preferences.SoftwareSort);
                GameOutlook.DataContext = this.DataManager.Games;
                GameOutlook.MainView = this;
                GameOutlook.Initialize();
                GameOutlook.SetSort(Preferences.GameSort);

                visualWrap.Visibility = Visibility.Collapsed;
            }));

        }

        /// <summary>
        /// Shows the welcome dialog modally, only on a first start, once the window has loaded. The
        /// dialog is handed this window.
        /// </summary>
        private void MainView_Loaded(object sender, RoutedEventArgs e)
        {
            if (isFirstStart)
            {
                Views.Welcome.WelcomeView welcomeView = new Views.Welcome.WelcomeView(this);
                welcomeView.ShowDialog();
            }
        }

        /// <summary>
        /// Replaces the collections' contents from the given file. MenuOpen_Click calls it on a
        /// separate thread, so the UI changes at the end are queued to the window's dispatcher. WPF
        /// elements may only be touched from the thread that created them.
        /// </summary>
        public void Load(string filename)
        {
            XmlManager xmlManager = new XmlManager(this.DataManager);

            // load clears the collections first, which the statistics do not count: they start
            // anew here.
            this.DataManager.StatisticsManager.Clear();

            // Any Add events raised while loading are counted by the handlers and set isChanged.
            // The queued step below resets isChanged once loading is done.
            xmlManager.load(filename);


            // Both the static DatabaseProperties copy and the window's own field take the name, so
            // later plain saves write back to this file.
            DatabaseProperties.Filename = filename;
            DatabaseFilename = filename;            

            //Databind after loading
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                         new Action(delegate ()
            {
                // Undoes what MenuOpen_Click did before starting the load: MainGrid is enabled
                // again and the overlay collapsed.
                MainGrid.IsEnabled = true;
                visualWrap.Visibility = Visibility.Collapsed;
                isChanged = false;

                // Clears logical focus in the window's focus scope, so no control keeps focus from
                // before the load.
                FocusManager.SetFocusedElement(this, null);

                // Only the cube family is refilled here. initCube casts every view to CubeView, so
                // it must not run in the other modes.
                if (SelectedCubeView)
                {
                    initCube();
                }                
            }));
        }

        #region MainWindow events

        /// <summary>
        /// Keyboard shortcuts for the whole window. Modifiers are compared with ==, so Ctrl+C
        /// copies the title but Ctrl+Shift+C does not. Delete, F1 and F9 work with any modifiers,
        /// because only the key is checked.
        /// </summary>
        private void OnKeyPress(object sender, KeyEventArgs args)
        {
            if (args.Key == Key.C && Keyboard.Modifiers == ModifierKeys.Control)
            {
                ToolbarCopyClipboard(this, new RoutedEventArgs());
            }
            if (args.Key == Key.Delete)
            {
                MenuDelete_Click(this, new RoutedEventArgs());
            }
            if (args.Key == Key.F1)
            {
                MenuHelp_Click(this, new RoutedEventArgs());
            }
            if (args.Key == Key.F9)
            {
                ToolbarDice_Click(this, new RoutedEventArgs());
            }
        }



        #endregion

        #region important code blocks


        /// <summary>
        /// Body of the busy-animation thread. It connects a VisualTargetPresentationSource to the
        /// HostVisual, signals s_event so the UI thread can go on, sets a WaitingDialogView as the
        /// root visual and then runs its own dispatcher loop. Because this thread has its own
        /// dispatcher, the animation keeps moving while the UI thread is busy with queued work.
        /// </summary>
        private void MediaWorkerThread(object arg)
        {
            HostVisual hostVisual = (HostVisual)arg;

            VisualTargetPresentationSource visualTargetPresentationSource =
            new VisualTargetPresentationSource(hostVisual);

            // Signalled before the dialog exists, so CreateBusyAnimation returns as soon as the
            // connection is in place. The dialog appears when RootVisual is set a moment later.
            s_event.Set();

            WaitingDialogView waitingDialog = new WaitingDialogView();

            visualTargetPresentationSource.RootVisual = waitingDialog;

            EndThread += new EventHandler(MainView_EndThread);
            // Keeps this thread in its message loop for the rest of its life. Nothing placed after
            // this line would run until the loop ends.
            Dispatcher.Run();
        }


        /// <summary>
        /// Handler for EndThread. Dispatcher.ExitAllFrames asks all frames of the calling thread's
        /// dispatcher to exit.
        /// </summary>
        private void MainView_EndThread(object sender, EventArgs e)
        {

            System.Windows.Threading.Dispatcher.ExitAllFrames();

        }

        /// <summary>
        /// Starts the busy-animation thread and returns the HostVisual it draws into, for use as
        /// visualWrap.Child. WaitOne holds the caller until MediaWorkerThread has attached its
        /// presentation source. Each call starts a new thread and overwrites the thread field; the
        /// constructor calls it once.
        /// </summary>
        public HostVisual CreateBusyAnimation()
        {
            HostVisual hostVisual = new HostVisual();

            thread =
            new Thread(new ParameterizedThreadStart(MediaWorkerThread));

            // WPF visuals need a single-threaded apartment, so the thread is made STA before
            // Start.
            thread.ApartmentState = ApartmentState.STA;
            thread.IsBackground = true;
            thread.Start(hostVisual);

            s_event.WaitOne();

            return hostVisual;
        }

        /// <summary>
        /// Makes every entry of all five collections visible again by setting each entry's
        /// Visibility to Visible.
        /// </summary>
        private void ResetVisiblity()
        {
            foreach (EntryBase entry in this.DataManager.Books)
            {
                entry.Visibility = Visibility.Visible;
            }
            foreach (EntryBase entry in this.DataManager.Games)
            {
                entry.Visibility = Visibility.Visible;
            }
            foreach (EntryBase entry in this.DataManager.Movies)
            {
                entry.Visibility = Visibility.Visible;
            }
            foreach (EntryBase entry in this.DataManager.Musics)
            {
                entry.Visibility = Visibility.Visible;
            }
            foreach (EntryBase entry in this.DataManager.Softwares)
            {
                entry.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Lets each current view release what it holds before Switch*View drops it. The null
        /// checks cover the first switch, when no views exist yet. Every view type has to implement
        /// IViewList, or the cast throws.
        /// </summary>
        private void freeRessources()
        {
            if (ViewMusics != null)
            {
                ((IViewList)ViewMusics).freeRessources();
            }
            if (ViewMovies != null)
            {
                ((IViewList)ViewMovies).freeRessources();
            }
            if (ViewBooks != null)
            {
                ((IViewList)ViewBooks).freeRessources();
            }
            if (ViewGames != null)
            {
                ((IViewList)ViewGames).freeRessources();
            }
            if (ViewSoftware != null)
            {
                ((IViewList)ViewSoftware).freeRessources();
            }
        }

        /// <summary>
        /// Builds the list family. The queued SystemIdle step frees the old views, creates one list
        /// view per section bound to the DataManager, records "List" and queues SetViewSection,
        /// which places the right view and collapses the overlay.
        /// </summary>
        private void SwitchListView()
        {
            visualWrap.Visibility = Visibility.Visible;

            // Idle priority lets the overlay shown above be drawn before the heavier view
            // construction starts.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
            new Action(delegate ()
            {
                freeRessources();

                ViewBooks = new ListViewBooks(this);
                ViewBooks.DataContext = this.DataManager;
                ViewMusics = new ListViewMusics(this);
                ViewMusics.DataContext = this.DataManager;
                ViewGames = new ListViewGames(this);
                ViewGames.DataContext = this.DataManager;
                ViewSoftware = new ListViewSoftware(this);
                ViewSoftware.DataContext = this.DataManager;
                ViewMovies = new ListViewMovies(this);
                ViewMovies.DataContext = this.DataManager;


                // The constructor's family choice reads this value on a later start.
                preferences.ViewState = "List";

                // Queues a second idle step that puts the new view for the current section into
                // viewHost.
                SetViewSection();
            }));
        }

        /// <summary>
        /// Same sequence as SwitchListView, with the cover family; the stored family name becomes
        /// "Cover".
        /// </summary>
        private void SwitchCoverView()
        {
            visualWrap.Visibility = Visibility.Visible;

            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
            new Action(delegate ()
            {
                freeRessources();

                    ViewBooks = new CoverViewBooks(this);
                    ViewBooks.DataContext = this.DataManager;
                    ViewMusics = new CoverViewMusics(this);
                    ViewMusics.DataContext = this.DataManager;
                    ViewGames = new CoverViewGames(this);
                    ViewGames.DataContext = this.DataManager;
                    ViewSoftware = new CoverViewSoftware(this);
                    ViewSoftware.DataContext = this.DataManager;
                    ViewMovies = new CoverViewMovies(this);
                    ViewMovies.DataContext = this.DataManager;

                    preferences.ViewState = "Cover";

                    SetViewSection();
            }));
        }

        /// <summary>
        /// Same sequence as SwitchListView, with the table family; the stored family name becomes
        /// "Table".
        /// </summary>
        private void SwitchTableView()
        {
            visualWrap.Visibility = Visibility.Visible;

            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
            new Action(delegate()
            {
                freeRessources();

                    ViewBooks = new Views.TableView.TableViewBooks(this);
                    ViewBooks.DataContext = this.DataManager;
                    ViewMusics = new Views.TableView.TableViewMusics(this);
                    ViewMusics.DataContext = this.DataManager;
                    ViewGames = new Views.TableView.TableViewGames(this);
                    ViewGames.DataContext = this.DataManager;
                    ViewSoftware = new Views.TableView.TableViewSoftware(this);
                    ViewSoftware.DataContext = this.DataManager;
                    ViewMovies = new Views.TableView.TableViewMovies(this);
                    ViewMovies.DataContext = this.DataManager;

                    preferences.ViewState = "Table";

                    SetViewSection();

            }));

        }

        
        private MediaBaseController mediaBaseController;

        /// <summary>
        /// Cube family: all five views are CubeView instances that differ only in the section key
        /// passed in. initCube fills them before SetViewSection shows one.
        /// </summary>
        private void SwitchCubeView()
        {
            visualWrap.Visibility = Visibility.Visible;

            //render dispatcher
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
            new Action(delegate()
            {
                freeRessources();

                // The key given here is the same section key SetViewSection uses, for example
                // "ListViewBooks" for the books cube.
                ViewBooks = new CubeView(this, "ListViewBooks");
                ViewBooks.DataContext = this.DataManager;
                ViewMusics = new CubeView(this, "ListViewMusics");
                ViewMusics.DataContext = this.DataManager;
                ViewGames = new CubeView(this, "ListViewGames");
                ViewGames.DataContext = this.DataManager;
                ViewSoftware = new CubeView(this, "ListViewSoftware");
                ViewSoftware.DataContext = this.DataManager;
                ViewMovies = new CubeView(this, "ListViewMovies");
                ViewMovies.DataContext = this.DataManager;

                preferences.ViewState = "Cube";

                initCube();

                SetViewSection();

            }));
        }

        /// <summary>
        /// Fills all five cube views. It casts each view to CubeView, so it may only run while the
        /// cube family is in place, as in SwitchCubeView and in Load's cube check.
        /// </summary>
        private void initCube()
        {
            ((CubeView)ViewBooks).setContent();
            ((CubeView)ViewMovies).setContent();
            ((CubeView)ViewMusics).setContent();
            ((CubeView)ViewGames).setContent();
            ((CubeView)ViewSoftware).setContent();
        }

        /// <summary>
        /// Shows the view for ViewIdent in its own SystemIdle step. When called from a Switch*View
        /// step, it therefore runs after the new views exist. Each case stores the key in
        /// preferences, puts the matching view in viewHost, moves the outlook bar to the matching
        /// section index and collapses the overlay.
        /// </summary>
        public void SetViewSection()
        {
            visualWrap.Visibility = Visibility.Visible;

            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
            new Action(delegate ()
            {
                switch (ViewIdent)
                {
                    // Section indexes used across this class: 0 music, 1 movies, 2 books, 3 games,
                    // 4 software. The toolbar and print handlers branch on the same numbers.
                    case "ListViewGames":
                        {
                            viewHost.Content = ViewGames;
                            this.preferences.ViewIdent = ViewIdent;
                            // The index is written only when it differs from the current one, so a
                            // section that is already selected is not selected again.
                            if (OutlookBar.SelectedSectionIndex != 3)
                                OutlookBar.SelectedSectionIndex = 3;
                            visualWrap.Visibility = Visibility.Collapsed;
                            break;
                        }

                    case "ListViewMusics":
                        {
                            viewHost.Content = ViewMusics;
                            this.preferences.ViewIdent = ViewIdent;
                            if (OutlookBar.SelectedSectionIndex != 0)
                                OutlookBar.SelectedSectionIndex = 0;
                            visualWrap.Visibility = Visibility.Collapsed;
                            break;
                        }
                    case "ListViewMovies":
                        {
                            viewHost.Content = ViewMovies;
                            this.preferences.ViewIdent = ViewIdent;
                            if (OutlookBar.SelectedSectionIndex != 1)
                                OutlookBar.SelectedSectionIndex = 1;
                            visualWrap.Visibility = Visibility.Collapsed;
                            break;
                        }
                    case "ListViewBooks":
                        {
                            viewHost.Content = ViewBooks;
                            this.preferences.ViewIdent = ViewIdent;

                            if (OutlookBar.SelectedSectionIndex != 2)
                                OutlookBar.SelectedSectionIndex = 2;
                            visualWrap.Visibility = Visibility.Collapsed;
                            break;
                        }
                    case "ListViewSoftware":
                        {
                            viewHost.Content = ViewSoftware;
                            this.preferences.ViewIdent = ViewIdent;

                            if (OutlookBar.SelectedSectionIndex != 4)
                                OutlookBar.SelectedSectionIndex = 4;
                            visualWrap.Visibility = Visibility.Collapsed;
                            break;
                        }
                    // An unknown key leaves viewHost and the overlay as they are.
                    default:
                    {
                        break;
                    }
                }
            }));
        }
        #endregion

        #region MenuBar events
        /// <summary>
        /// Asks for a database file and loads it on a worker thread. A cancelled or closed dialog
        /// gives false or null, and nothing happens. After a successful choice the overlay is shown
        /// and MainGrid disabled until Load's queued step, or HideBusyDialog after a failure,
        /// undoes both.
        /// </summary>
        private void MenuOpen_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            LocTextExtension locExt = new LocTextExtension("MediaBase:Language:FileFilterMediaDb");
            
            // Resolves the localized file-type filter for the dialog.
            locExt.ResolveLocalizedValue(out var fileFilter);

            ofd.Filter = fileFilter;
            var isTrue = ofd.ShowDialog();
            if (isTrue != null)
            {
                if ((bool)isTrue)
                {
                    this.visualWrap.Visibility = Visibility.Visible;
                    MainGrid.IsEnabled = false;

                    //render dispatcher
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
                    new ThreadStart(delegate()
                    {
                        // isChanged is also reset after Load returns on the load thread, next to
                        // the reset Load queues for the UI thread.
                        // A file that cannot be read is reported, and the overlay is taken away.
                        ThreadStart myThreadDelegate = new ThreadStart(() => { try { Load(ofd.FileName); isChanged = false; } catch (Exception ex) { System.Windows.MessageBox.Show("An error has occured! Please make screenshot: \n" + ex.Message + "\n Error occured MenuOpen."); HideBusyDialog(); } });
                        // A new Thread is a foreground thread by default, so an unfinished load
                        // keeps the process alive until it ends.
                        Thread loadThread = new Thread(myThreadDelegate);
                        loadThread.Start(); // this call is needed to actually start the second thread.
                    }));
                    // Set on the UI thread right after queuing, before the load thread has read
                    // the file. Load sets the same name again when it finishes.
                    DatabaseFilename = ofd.FileName;
                }
            }
        }

        /// <summary>
        /// Saves synchronously on the calling thread. With no file name yet, it asks for one and
        /// remembers it; when that dialog is cancelled, isChanged stays set.
        /// </summary>
        private void saveDataBase()
        {
            // With a known file the save is synchronous, so the UI waits until XmlManager.Save
            // returns.
            if (DatabaseFilename != string.Empty)
            {
                XmlManager xmlManager = new XmlManager(this.DataManager);

                xmlManager.Save(DatabaseFilename);
            }
            else
            {
                // With no file yet, the name chosen here is kept for later saves only when the
                // dialog is accepted.
                SaveFileDialog sfd = new SaveFileDialog();
                LocTextExtension locExt = new LocTextExtension("MediaBase:Language:FileFilterMediaDb");

                string fileFilter = string.Empty;
                locExt.ResolveLocalizedValue(out fileFilter);

                sfd.Filter = fileFilter;
                var isTrue = sfd.ShowDialog();
                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        XmlManager xmlManager = new XmlManager(this.DataManager);

                        xmlManager.Save(sfd.FileName);

                        DatabaseProperties.Filename = sfd.FileName;
                        DatabaseFilename = sfd.FileName;
                    }
                }
            }

            // For example, with no file and the dialog cancelled, the name stays empty and
            // isChanged keeps its value. MenuNew_Click then returns without clearing anything.
            if (DatabaseFilename != string.Empty)
            {
                isChanged = false;
            }
        }

        /// <summary>
        /// Starts an empty database. With unsaved changes it asks Yes, No or Cancel. Yes saves
        /// first and goes on only when the save cleared isChanged, No discards the changes, and
        /// Cancel keeps everything.
        /// </summary>
        private void MenuNew_Click(object sender, RoutedEventArgs e)
        {
            if (isChanged)
            {
                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionNewDatadase");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxNewDatabase");
                locMessage.ResolveLocalizedValue(out var message);

                MessageBoxResult result =
                        System.Windows.MessageBox.Show(message, caption,
                                          MessageBoxButton.YesNoCancel,
                                          MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    saveDataBase();
                    // Nothing was saved: the collection stays.
                    if (isChanged)
                    {
                        return;
                    }
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    return;
                }
            }

            // Clear raises Reset, which the statistics handlers do not count, so the statistics
            // start anew here. Persons has no statistics handler at all.
            this.DataManager.StatisticsManager.Clear();
            // Each Clear raises a Reset event, so the handlers only set isChanged here. The
            // assignment at the end resets it.
            this.DataManager.Books.Clear();
            this.DataManager.Games.Clear();
            this.DataManager.Movies.Clear();
            this.DataManager.Musics.Clear();
            this.DataManager.Persons.Clear();
            this.DataManager.Softwares.Clear();
            // Resets the static database properties; the window's own file name is emptied right
            // after.
            DatabaseProperties.clear();
            DatabaseFilename = string.Empty;
            isChanged = false;
        }

        /// <summary>
        /// Opens the export dialog modally with the current data root and this window.
        /// </summary>
        private void MenuExport_Click(object sender, RoutedEventArgs e)
        {
            Views.Export.ExportView exportView = new Views.Export.ExportView(this.DataManager, this);

            exportView.ShowDialog();
        }

        /// <summary>
        /// Opens the import dialog modally with the current data root and this window.
        /// </summary>
        private void MenuImport_Click(object sender, RoutedEventArgs e)
        {

            Views.Import.ImportView importView = new Views.Import.ImportView(this.DataManager, this);
            importView.ShowDialog();
        }

        /// <summary>
        /// Opens this dialog modally with the data root, the instance preferences and this window.
        /// </summary>
        private void MenuVKontakte_Click(object sender, RoutedEventArgs e)
        {
            Views.VKontakte.VKontakteView vkontakteView = new Views.VKontakte.VKontakteView(this.DataManager, this.preferences, this);
            vkontakteView.ShowDialog();
        }

        /// <summary>
        /// Opens this dialog modally with the data root, the instance preferences and this window,
        /// like MenuVKontakte_Click.
        /// </summary>
        private void MenuFacebook_Click(object sender, RoutedEventArgs e)
        {
            Views.Facebook.FacebookView facebookView = new Views.Facebook.FacebookView(
                                                     this.DataManager, this.preferences, this);
            facebookView.ShowDialog();
        }

        /// <summary>
        /// Close raises Closing, so Window_Closing still asks about unsaved changes and can cancel
        /// the exit.
        /// </summary>
        private void MenuExit_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MenuAbout_Click(object sender, RoutedEventArgs e)
        {
            AboutView aboutView = new AboutView(this);
            aboutView.ShowDialog();
        }

        /// <summary>
        /// Adds a new book through its input mask. Two checks come first: the unregistered item
        /// limit, then MemoryManager.AddAllowed. Either one stops the command with a message. Only
        /// an accepted dialog, where ShowDialog returns true, adds the entry.
        /// </summary>
        public void MenuNewBook_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.hitUnregisteredMax())
            {
                string message = LangUtil.LocalizeName("ErrorTrialRestrictionItems");
                string caption = "MediaBase";
                System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (!MemoryManager.AddAllowed)
            {
                MemoryManager.ShowWarning();
                return;
            }

            else
            {
                // The view model wraps the mask window. It receives a fresh Book as its data
                // context and the shared person list.
                MaskViewModel viewModel = new MaskViewModel(new MaskBook(this));
                viewModel.InjectDataContext(new Book());
                viewModel.InjectPersonList(this.DataManager.Persons);
                var isTrue = viewModel.Mask.ShowDialog();

                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        // With a borrower set, the person's Entrys gains viewModel.Book and loses
                        // viewModel.UndoBook, so the list ends with the new object in place of the
                        // other.
                        if (viewModel.Book.Borrower != null)
                        {
                            viewModel.Book.Borrower.Entrys.Add(viewModel.Book);
                            viewModel.Book.Borrower.Entrys.Remove(viewModel.UndoBook);
                        }
                        // Add raises the collection's Add event, which updates the book statistics
                        // and sets isChanged. The collection is then sorted by title, ascending.
                        DataManager.Books.Add(viewModel.Book);
                        DataManager.Books.Sort(Entry=> Entry.Title, ListSortDirection.Ascending);

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as MenuNewBook_Click for a game: limit check, memory check, a mask with a
        /// fresh Game and the person list, the borrower list update, then add and sort by title.
        /// </summary>
        public void MenuNewGame_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.hitUnregisteredMax())
            {
                string message = LangUtil.LocalizeName("ErrorTrialRestrictionItems");
                string caption = "MediaBase";
                System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (!MemoryManager.AddAllowed)
            {
                MemoryManager.ShowWarning();
                return;
            }

            else
            {
                MaskViewModel viewModel = new MaskViewModel(new MaskGame(this));
                viewModel.InjectDataContext(new Game());
                viewModel.InjectPersonList(this.DataManager.Persons);
                var isTrue = viewModel.Mask.ShowDialog();
                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        if (viewModel.Game.Borrower != null)
                        {
                            viewModel.Game.Borrower.Entrys.Add(viewModel.Game);
                            viewModel.Game.Borrower.Entrys.Remove(viewModel.UndoGame);
                        }
                        DataManager.Games.Add(viewModel.Game);
                        DataManager.Games.Sort(Entry=> Entry.Title, ListSortDirection.Ascending);

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as MenuNewBook_Click for a movie, with a fresh Movie and the movie collection.
        /// </summary>
        public void MenuNewMovie_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.hitUnregisteredMax())
            {
                string message = LangUtil.LocalizeName("ErrorTrialRestrictionItems");
                string caption = "MediaBase";
                System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (!MemoryManager.AddAllowed)
            {
                MemoryManager.ShowWarning();
                return;
            }

            else
            {
                MaskViewModel viewModel = new MaskViewModel(new MaskMovie(this));
                viewModel.InjectDataContext(new Movie());
                viewModel.InjectPersonList(this.DataManager.Persons);
                var isTrue = viewModel.Mask.ShowDialog();
                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        if (viewModel.Movie.Borrower != null)
                        {
                            viewModel.Movie.Borrower.Entrys.Add(viewModel.Movie);
                            viewModel.Movie.Borrower.Entrys.Remove(viewModel.UndoMovie);
                        }
                        DataManager.Movies.Add(viewModel.Movie);
                        DataManager.Movies.Sort(Entry => Entry.Title, ListSortDirection.Ascending);

                    }
                }
            }
        }

        /// <summary>
        /// Same flow as MenuNewBook_Click for music, with a fresh Music and the music collection.
        /// </summary>
        public void MenuNewMusic_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.hitUnregisteredMax())
            {
                string message = LangUtil.LocalizeName("ErrorTrialRestrictionItems");
                string caption = "MediaBase";
                System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (!MemoryManager.AddAllowed)
            {
                MemoryManager.ShowWarning();
                return;
            }

            else
            {
                MaskViewModel viewModel = new MaskViewModel(new MaskMusic(this));
                viewModel.InjectDataContext(new Music());
                viewModel.InjectPersonList(this.DataManager.Persons);
                var isTrue = viewModel.Mask.ShowDialog();

                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        if (viewModel.Music.Borrower != null)
                        {
                            viewModel.Music.Borrower.Entrys.Add(viewModel.Music);
                            viewModel.Music.Borrower.Entrys.Remove(viewModel.UndoMusic);
                        }
                        DataManager.Musics.Add(viewModel.Music);
                        DataManager.Musics.Sort(Entry => Entry.Title, ListSortDirection.Ascending);

                    }
                }
            }


        }

        /// <summary>
        /// Same flow as MenuNewBook_Click for software, with a fresh Software and the software
        /// collection.
        /// </summary>
        public void MenuNewSoftware_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.hitUnregisteredMax())
            {
                string message = LangUtil.LocalizeName("ErrorTrialRestrictionItems");
                string caption = "MediaBase";
                System.Windows.MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (!MemoryManager.AddAllowed)
            {
                MemoryManager.ShowWarning();
                return;
            }

            else
            {
                MaskViewModel viewModel = new MaskViewModel(new MaskSoftware(this));

                viewModel.InjectDataContext(new Software());
                viewModel.InjectPersonList(this.DataManager.Persons);
                var isTrue = viewModel.Mask.ShowDialog();
                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        if (viewModel.Software.Borrower != null)
                        {
                            viewModel.Software.Borrower.Entrys.Add(viewModel.Software);
                            viewModel.Software.Borrower.Entrys.Remove(viewModel.UndoSoftware);
                        }
                        DataManager.Softwares.Add(viewModel.Software);
                        DataManager.Softwares.Sort(Entry => Entry.Title, ListSortDirection.Ascending);


                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected entry of the current section. An unknown section key does nothing.
        /// </summary>
        public void MenuDelete_Click(object sender, RoutedEventArgs e)
        {
            switch (ViewIdent)
            {
                case "ListViewGames":
                    {
                        MenuDeleteGame_Click(sender, e);
                        break;
                    }

                case "ListViewMusics":
                    {
                        MenuDeleteMusic_Click(sender, e);
                        break;
                    }

                case "ListViewMovies":
                    {
                        MenuDeleteMovie_Click(sender, e);
                        break;
                    }

                case "ListViewBooks":
                    {
                        MenuDeleteBook_Click(sender, e);
                        break;
                    }

                case "ListViewSoftware":
                    {
                        MenuDeleteSoftware_Click(sender, e);
                        break;
                    }

                default:
                    {
                        break;
                    }


            }
        }

        /// <summary>
        /// Acts only when a software entry is selected and the user confirms with Yes. Remove
        /// raises the Remove event, which lowers the software statistics and sets isChanged.
        /// </summary>
        public void MenuDeleteSoftware_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.SoftwareSelected != null)
            {
                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionDelete");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxDelete");
                locMessage.ResolveLocalizedValue(out var message);

                if (System.Windows.MessageBox.Show(message, caption,
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.DataManager.Softwares.Remove(this.DataManager.SoftwareSelected);
                }
            }
        }

        /// <summary>
        /// Same confirm-and-remove flow as MenuDeleteSoftware_Click, for the selected game.
        /// </summary>
        public void MenuDeleteGame_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.GameSelected != null)
            {
                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionDelete");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxDelete");
                locMessage.ResolveLocalizedValue(out var message);

                if (System.Windows.MessageBox.Show(message, caption,
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.DataManager.Games.Remove(this.DataManager.GameSelected);
                }
            }
        }

        /// <summary>
        /// Same confirm-and-remove flow as MenuDeleteSoftware_Click, for the selected movie.
        /// </summary>
        public void MenuDeleteMovie_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.MovieSelected != null)
            {
                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionDelete");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxDelete");
                locMessage.ResolveLocalizedValue(out var message);

                if (System.Windows.MessageBox.Show(message, caption,
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.DataManager.Movies.Remove(this.DataManager.MovieSelected);
                }
            }
        }

        /// <summary>
        /// Same confirm-and-remove flow as MenuDeleteSoftware_Click, for the selected music entry.
        /// </summary>
        public void MenuDeleteMusic_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.MusicSelected != null)
            {
                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionDelete");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxDelete");
                locMessage.ResolveLocalizedValue(out var message);

                if (System.Windows.MessageBox.Show(message, caption,
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.DataManager.Musics.Remove(this.DataManager.MusicSelected);
                }
            }
        }

        /// <summary>
        /// Same confirm-and-remove flow as MenuDeleteSoftware_Click, for the selected book.
        /// </summary>
        public void MenuDeleteBook_Click(object sender, RoutedEventArgs e)
        {
            if (this.DataManager.BookSelected != null)
            {
                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionDelete");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxDelete");
                locMessage.ResolveLocalizedValue(out var message);

                if (System.Windows.MessageBox.Show(message, caption,
                                   MessageBoxButton.YesNo,
                                   MessageBoxImage.Question) == MessageBoxResult.Yes)
                {
                    this.DataManager.Books.Remove(this.DataManager.BookSelected);
                }
            }
        }

        /// <summary>
        /// Saves to the known file on a worker thread, or falls back to Save As when there is none.
        /// The outer try catches only errors thrown on the UI thread. A failure inside the save
        /// thread is reported by that thread's own catch, which sets isChanged again so the data
        /// still counts as unsaved.
        /// </summary>
        private void MenuSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (DatabaseFilename != string.Empty)
                {
                    //render dispatcher
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                    new Action(delegate()
                    {
                        this.visualWrap.Visibility = Visibility.Visible;
                        MainGrid.IsEnabled = false;

                        // HideBusyDialog follows the try and catch, so the overlay is removed
                        // whether or not the save succeeded.
                        ThreadStart myThreadDelegate =
                        new ThreadStart(() => { try { XmlManager xmlManager = new XmlManager(this.DataManager); xmlManager.Save(DatabaseFilename); } catch (Exception ex) { isChanged = true; System.Windows.MessageBox.Show("An error has occured! Please make screenshot: \n" + ex.Message + "\n Error occured MenuSave."); } HideBusyDialog(); });
                        Thread saveThread = new Thread(myThreadDelegate);
                        saveThread.Start(); // this call is needed to actually start the second thread.

                    }));

                    // Reset right away, while the save thread may still be writing; a failed save
                    // sets it again.
                    isChanged = false;
                }
                else
                {
                    // Save As resets it only once a file was chosen and saved.
                    MenuSaveAs_Click(sender, e);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show("An error has occured! Please make screenshot: \n" + ex.Message + "\n Error occured MenuSave.");
            }
        }

        /// <summary>
        /// Asks for a file name, then saves on a worker thread. The file name and isChanged change
        /// only after Save returns without error, so a failed save keeps the previous file name.
        /// </summary>
        private void MenuSaveAs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                LocTextExtension locExt = new LocTextExtension("MediaBase:Language:FileFilterMediaDb");

                string fileFilter = string.Empty;
                locExt.ResolveLocalizedValue(out fileFilter);

                sfd.Filter = fileFilter;
                var isTrue = sfd.ShowDialog();
                if (isTrue != null)
                {
                    if ((bool)isTrue)
                    {
                        //render dispatcher
                        this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(delegate()
                        {
                            this.visualWrap.Visibility = Visibility.Visible;
                            MainGrid.IsEnabled = false;

                            ThreadStart myThreadDelegate =
                            new ThreadStart(() => { try { XmlManager xmlManager = new XmlManager(this.DataManager); xmlManager.Save(sfd.FileName); DatabaseProperties.Filename = sfd.FileName; DatabaseFilename = sfd.FileName; isChanged = false; } catch (Exception ex) { System.Windows.MessageBox.Show("An error has occured! Please make screenshot: \n" + ex.Message + "\n Error occured MenuSaveAs."); } HideBusyDialog();});
                            Thread saveThread = new Thread(myThreadDelegate);
                            saveThread.Start(); // this call is needed to actually start the second thread.

                        }));

                    }
                }

            }
            catch (Exception ex)
            {

                System.Windows.MessageBox.Show("An error has occured! Please make screenshot: \n" + ex.Message + "\n Error occured MenuSaveAs.");
            }
        }

        /// <summary>
        /// Queues the overlay removal and the MainGrid re-enable to the window's dispatcher. This
        /// is why the load and save threads can call it.
        /// </summary>
        private void HideBusyDialog()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
            new Action(delegate ()
            {
                this.visualWrap.Visibility = Visibility.Collapsed;
                MainGrid.IsEnabled = true;
            }));
        }

        /// <summary>
        /// Edits the instance preferences in a modal dialog. When it is accepted, the current view
        /// family is rebuilt, the application data is saved and the culture is applied again. The
        /// family is picked in the order table, list, cover, and otherwise cube.
        /// </summary>
        private void MenuPreferences_Click(object sender, RoutedEventArgs e)
        {
            PreferencesView preferencesView = new PreferencesView(this);

            preferencesView.DataContext = this.preferences;
            preferencesView.Initialize();
            var isTrue = preferencesView.ShowDialog();
            if (isTrue != null)
            {
                if ((bool)isTrue)
                {
                    if (SelectedTableView)
                        SwitchTableView();
                    else if (SelectedListView)
                        SwitchListView();
                    else if (SelectedCoverView)
                        SwitchCoverView();
                    else
                        SwitchCubeView();
                    PreferencesManager.SaveApplicationData();
                    ChangeCulture();
                }
            }
        }

        /// <summary>
        /// Opens the person dialog bound to the whole data root.
        /// </summary>
        private void MenuPerson_Click(object sender, RoutedEventArgs e)
        {
            Views.Person.PersonView personView = new Views.Person.PersonView(this);
            personView.DataContext = this.DataManager;
            personView.ShowDialog();
        }

        /// <summary>
        /// Each view menu handler clears all four flags, sets the one for its family and rebuilds
        /// the five views in that family.
        /// </summary>
        private void MenuViewList_Click(object sender, RoutedEventArgs e)
        {
            clearViewFlags();
            SelectedListView = true;
            SwitchListView();
        }

        private void MenuViewTable_Click(object sender, RoutedEventArgs e)
        {
            clearViewFlags();
            SelectedTableView = true;
            SwitchTableView();
        }

        private void MenuViewCover_Click(object sender, RoutedEventArgs e)
        {
            clearViewFlags();
            SelectedCoverView = true;
            SwitchCoverView();
        }

        private void MenuViewCube_Click(object sender, RoutedEventArgs e)
        {
            clearViewFlags();
            SelectedCubeView = true;
            SwitchCubeView();
        }

        private void MenuStatistics_Click(object sender, RoutedEventArgs e)
        {
            Views.Statistics.StatisticsView statisticsView = new Views.Statistics.StatisticsView(this);
            statisticsView.ShowDialog();
        }

        /// <summary>
        /// Prints the view of the selected section. The section comes from the outlook bar index
        /// and the family from the selected*View fields. List, table and cover each have a branch
        /// that casts the current view to the concrete type of that family, so the flags and the
        /// view set must agree. Each branch passes the view's item template and items, a section
        /// label and the visible column count for that collection.
        /// </summary>
        private void MenuPrint_Click(object sender, RoutedEventArgs e)
        {
            Views.Printing.PrintView printingView = new Views.Printing.PrintView(this);

            if (OutlookBar.SelectedSectionIndex == 0)
            {
                if (selectedListView)
                {
                    DataTemplate template = ((ListViewMusics)ViewMusics).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((ListViewMusics)ViewMusics).ListViewControl.Items;
                    int visibleColumn = Preferences.GetVisibleMemberCount("Musics");

                    printingView.ShowListView(ic, template, "Music", visibleColumn);
                }
                if (selectedTableView)
                {
                    DataTemplate template = ((Views.TableView.TableViewMusics)ViewMusics).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((Views.TableView.TableViewMusics)ViewMusics).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Musics");
                    printingView.ShowTableView(ic, template, "Music", visibleColumn);
                }
                if (selectedCoverView)
                {
                    DataTemplate template = ((CoverViewMusics)ViewMusics).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((CoverViewMusics)ViewMusics).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Musics");
                    printingView.ShowCoverView(ic, template, "Music", visibleColumn);
                }
            }

            if (OutlookBar.SelectedSectionIndex == 1)
            {
                if (selectedListView)
                {
                    DataTemplate template = ((ListViewMovies)ViewMovies).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((ListViewMovies)ViewMovies).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Movies");
                    printingView.ShowListView(ic, template, "Movies", visibleColumn);
                }
                if (selectedTableView)
                {
                    DataTemplate template = ((Views.TableView.TableViewMovies)ViewMovies).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((Views.TableView.TableViewMovies)ViewMovies).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Movies");
                    printingView.ShowTableView(ic, template, "Movies", visibleColumn);
                }
                if (selectedCoverView)
                {
                    DataTemplate template = ((CoverViewMovies)ViewMovies).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((CoverViewMovies)ViewMovies).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Movies");
                    printingView.ShowCoverView(ic, template, "Movies", visibleColumn);
                }
            }

            if (OutlookBar.SelectedSectionIndex == 2)
            {
                if (selectedListView)
                {
                    DataTemplate template = ((ListViewBooks)ViewBooks).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((ListViewBooks)ViewBooks).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Books");
                    printingView.ShowListView(ic, template, "Books", visibleColumn);
                }
                if (selectedTableView)
                {
                    DataTemplate template = ((Views.TableView.TableViewBooks)ViewBooks).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((Views.TableView.TableViewBooks)ViewBooks).ListViewControl.Items;


                    int visibleColumn = Preferences.GetVisibleMemberCount("Books");
                    printingView.ShowTableView(ic, template, "Books", visibleColumn);
                }
                if (selectedCoverView)
                {
                    DataTemplate template = ((CoverViewBooks)ViewBooks).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((CoverViewBooks)ViewBooks).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Books");
                    printingView.ShowCoverView(ic, template, "Books", visibleColumn);
                }
            }

            if (OutlookBar.SelectedSectionIndex == 3)
            {
                if (selectedListView)
                {
                    DataTemplate template = ((ListViewGames)ViewGames).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((ListViewGames)ViewGames).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Games");
                    printingView.ShowListView(ic, template, "Games", visibleColumn);
                }
                if (selectedTableView)
                {
                    DataTemplate template = ((Views.TableView.TableViewGames)ViewGames).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((Views.TableView.TableViewGames)ViewGames).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Games");
                    printingView.ShowTableView(ic, template, "Games", visibleColumn);
                }
                if (selectedCoverView)
                {
                    DataTemplate template = ((CoverViewGames)ViewGames).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((
                    CoverViewGames)ViewGames).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Games");
                    printingView.ShowCoverView(ic, template, "Games", visibleColumn);
                }
            }

            if (OutlookBar.SelectedSectionIndex == 4)
            {
                if (selectedListView)
                {
                    DataTemplate template = ((ListViewSoftware)ViewSoftware).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((ListViewSoftware)ViewSoftware).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Softwares");
                    printingView.ShowListView(ic, template, "Software", visibleColumn);
                }
                if (selectedTableView)
                {
                    DataTemplate template = ((Views.TableView.TableViewSoftware)ViewSoftware).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((Views.TableView.TableViewSoftware)ViewSoftware).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Softwares");
                    printingView.ShowTableView(ic, template, "Software", visibleColumn);
                }
                if (selectedCoverView)
                {
                    DataTemplate template = ((CoverViewSoftware)ViewSoftware).ListViewControl.ItemTemplate;
                    ItemCollection ic = ((CoverViewSoftware)ViewSoftware).ListViewControl.Items;

                    int visibleColumn = Preferences.GetVisibleMemberCount("Software");
                    printingView.ShowCoverView(ic, template, "Software", visibleColumn);
                }
            }

        }

        /// <summary>
        /// Applies the sort chosen in the sort dialog to all five outlook controls, at SystemIdle
        /// and behind the overlay. The dialog object can still be read after it closes, so its
        /// combo boxes still give the selected SortComboBoxItem.
        /// </summary>
        private void MenuSort_Click(object sender, RoutedEventArgs e)
        {
            Views.Sort.SortView sortView = new Views.Sort.SortView(this);
            var isTrue = sortView.ShowDialog();
            if (isTrue != null)
            {
                if ((bool)isTrue)
                {
                    visualWrap.Visibility = Visibility.Visible;

                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
                    new Action(delegate ()
                    {
                        MovieOutlook.SetSort(((SortComboBoxItem)sortView.MoviesSort.SelectedItem).SortDescription);
                        MusicOutlook.SetSort(((SortComboBoxItem)sortView.MusicsSort.SelectedItem).SortDescription);
                        BookOutlook.SetSort(((SortComboBoxItem)sortView.BooksSort.SelectedItem).SortDescription);
                        SoftwareOutlook.SetSort(((SortComboBoxItem)sortView.SoftwaresSort.SelectedItem).SortDescription);
                        GameOutlook.SetSort(((SortComboBoxItem)sortView.GamesSort.SelectedItem).SortDescription);

                        visualWrap.Visibility = Visibility.Collapsed;
                    }));
                }
            }
        }

        /// <summary>
        /// Unlike the startup check, this shows the dialog whatever checkUpdate returns.
        /// </summary>
        private void MenuUpdate_Click(object sender, RoutedEventArgs e)
        {
            Views.Update.UpdateView updateView = new Views.Update.UpdateView();
            updateView.checkUpdate();
            updateView.ShowDialog();
        }

        /// <summary>
        /// After a successful registration, the main window's authorisation step runs again.
        /// </summary>
        private void MenuRegister_Click(object sender, RoutedEventArgs e)
        {
            Views.Registration.RegistrationView registrationView = new Views.Registration.RegistrationView(this);

            var isTrue = registrationView.ShowDialog();
            if (isTrue != null)
            {
                if ((bool)isTrue)
                {
                    AuthButtons.authMainView(this);
                }
            }
        }

        private void MenuProperties_Click(object sender, RoutedEventArgs e)
        {
            Views.Properties.PropertiesView propertiesView = new Views.Properties.PropertiesView(this);
            propertiesView.ShowDialog();
        }


        /// <summary>
        /// Opens the purchase page with the system's default handler for the address.
        /// </summary>
        private void MenuBuy_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://secure.plimus.com/jsp/buynow.jsp?contractId=CONTRACT_ID&currency=EUR&referrer=");
        }

        /// <summary>
        /// Opens the home page with the system's default handler, like MenuBuy_Click.
        /// </summary>
        private void MenuHome_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("http://www.media-collection.example");
        }

        /// <summary>
        /// Opens the compiled help file for the interface language from the Help folder under
        /// CurrentDirectory. A language with no branch opens nothing. Any exception from
        /// Process.Start, such as one for a missing file, is caught and ignored.
        /// </summary>
        private void MenuHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                if (Preferences.uiLanguageSelected.Equals("English"))
                {
                    Process.Start(CurrentDirectory + "\\Help\\english.chm");
                }
                if (Preferences.uiLanguageSelected.Equals("Deutsch"))
                {
                    Process.Start(CurrentDirectory + "\\Help\\german.chm");
                }
                if (Preferences.uiLanguageSelected.Equals("Русский"))
                {
                    Process.Start(CurrentDirectory + "\\Help\\russian.chm");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the migration dialog with this window and the data root.
        /// </summary>
        private void MenuMigration_Click(object sender, RoutedEventArgs e)
        {
            Views.Migration.MigrationView view = new Views.Migration.MigrationView(this, this.DataManager);
            view.ShowDialog();
        }

        /// <summary>
        /// Runs the batch web search and takes the five collections from the data root it returns.
        /// A property change is raised for each collection so bindings pick up the new objects.
        /// isChanged is set without checking what the dialog changed.
        /// </summary>
        private void MenuBatchImport_Click(object sender, RoutedEventArgs e)
        {
            Views.Websearch.BatchWebsearch view = new Views.Websearch.BatchWebsearch(this);
            DataManager result = view.ShowDialog(this.DataManager);
            this.DataManager.Books = result.Books;
            this.DataManager.NotifyPropertyChanged("Books");
            this.DataManager.Musics = result.Musics;
            this.DataManager.NotifyPropertyChanged("Musics");
            this.DataManager.Movies = result.Movies;
            this.DataManager.NotifyPropertyChanged("Movies");
            this.DataManager.Games = result.Games;
            this.DataManager.NotifyPropertyChanged("Games");
            this.DataManager.Softwares = result.Softwares;
            this.DataManager.NotifyPropertyChanged("Softwares");
            isChanged = true;
        }

        #endregion

        #region ToolBar events
        /// <summary>
        /// The trailer command is routed only for movies (index 1) and games (index 3); the other
        /// sections do nothing.
        /// </summary>
        private void ToolbarYoutube_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).MenuTrailer_Click(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).MenuTrailer_Click(this, new RoutedEventArgs());
            }

        }

        /// <summary>
        /// Forwards to the view of the selected section, using the indexes listed in
        /// SetViewSection.
        /// </summary>
        private void ToolbarRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 0)
            {
                ((IViewList)ViewMusics).MenuRecommendation_Click(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).MenuRecommendation_Click(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 2)
            {
                ((IViewList)ViewBooks).MenuRecommendation_Click(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).MenuRecommendation_Click(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 4)
            {
                ((IViewList)ViewSoftware).MenuRecommendation_Click(this, new RoutedEventArgs());
            }

        }

        /// <summary>
        /// Forwards openFile to the current section's view, with the same index routing.
        /// </summary>
        private void ToolbarPlayFile_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 0)
            {
                ((IViewList)ViewMusics).openFile(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).openFile(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 2)
            {
                ((IViewList)ViewBooks).openFile(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).openFile(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 4)
            {
                ((IViewList)ViewSoftware).openFile(this, new RoutedEventArgs());
            }

        }

        /// <summary>
        /// Rating changes alter entries, not collection membership, so no collection handler fires.
        /// isChanged is set here instead, even when no section index matches.
        /// </summary>
        private void ToolbarPlus10_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 0)
            {
                ((IViewList)ViewMusics).ratingPlus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).ratingPlus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 2)
            {
                ((IViewList)ViewBooks).ratingPlus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).ratingPlus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 4)
            {
                ((IViewList)ViewSoftware).ratingPlus10(this, new RoutedEventArgs());
            }
            isChanged = true;
        }

        /// <summary>
        /// Same routing and isChanged rule as ToolbarPlus10_Click, calling ratingMinus10.
        /// </summary>
        private void ToolbarMinus10_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 0)
            {
                ((IViewList)ViewMusics).ratingMinus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).ratingMinus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 2)
            {
                ((IViewList)ViewBooks).ratingMinus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).ratingMinus10(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 4)
            {
                ((IViewList)ViewSoftware).ratingMinus10(this, new RoutedEventArgs());
            }
            isChanged = true;
        }

        /// <summary>
        /// Forwards visitWebsite to the current section's view by index.
        /// </summary>
        private void ToolbarWebsite_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 0)
            {
                ((IViewList)ViewMusics).visitWebsite(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).visitWebsite(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 2)
            {
                ((IViewList)ViewBooks).visitWebsite(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).visitWebsite(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 4)
            {
                ((IViewList)ViewSoftware).visitWebsite(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Forwards showCover to the current section's view by index.
        /// </summary>
        private void ToolbarZoom_Click(object sender, RoutedEventArgs e)
        {
            if (OutlookBar.SelectedSectionIndex == 0)
            {
                ((IViewList)ViewMusics).showCover(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 1)
            {
                ((IViewList)ViewMovies).showCover(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 2)
            {
                ((IViewList)ViewBooks).showCover(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 3)
            {
                ((IViewList)ViewGames).showCover(this, new RoutedEventArgs());
            }
            if (OutlookBar.SelectedSectionIndex == 4)
            {
                ((IViewList)ViewSoftware).showCover(this, new RoutedEventArgs());
            }

        }

        /// <summary>
        /// Copies the selected entry's title for the current section. The ending of the section key
        /// picks the section; for example, "ListViewSoftware" ends with "Software". With no
        /// selection, nothing is copied.
        /// </summary>
        private void ToolbarCopyClipboard(object sender, RoutedEventArgs e)
        {
            if (ViewIdent.EndsWith("Musics") && this.DataManager.MusicSelected != null)
                System.Windows.Clipboard.SetText(this.DataManager.MusicSelected.Title);
            if (ViewIdent.EndsWith("Movies") && this.DataManager.MovieSelected != null)
                System.Windows.Clipboard.SetText(this.DataManager.MovieSelected.Title);
            if (ViewIdent.EndsWith("Books") && this.DataManager.BookSelected != null)
                System.Windows.Clipboard.SetText(this.DataManager.BookSelected.Title);
            if (ViewIdent.EndsWith("Games") && this.DataManager.GameSelected != null)
                System.Windows.Clipboard.SetText(this.DataManager.GameSelected.Title);
            if (ViewIdent.EndsWith("Software") && this.DataManager.SoftwareSelected != null)
                System.Windows.Clipboard.SetText(this.DataManager.SoftwareSelected.Title);
        }

        /// <summary>
        /// Opens the mask of a random entry in the current section: it picks an index, makes that
        /// entry the selection and lets the view open it. An empty collection gives -1 and the
        /// command stops. For example, with four music entries the index is 0, 1, 2 or 3.
        /// </summary>
        private void ToolbarDice_Click(object sender, RoutedEventArgs e)
        {
            int select = 0;
            if (ViewIdent.EndsWith("Musics"))
            {
                select = RandomOpenMask(this.DataManager.Musics);
                if (select == -1)
                    return;
                this.DataManager.MusicSelected = this.DataManager.Musics[select];
                ((IViewList)ViewMusics).CallMask();
            }
            if (ViewIdent.EndsWith("Movies"))
            {
                select = RandomOpenMask(this.DataManager.Movies);
                if (select == -1)
                    return;
                this.DataManager.MovieSelected = this.DataManager.Movies[select];
                ((IViewList)ViewMovies).CallMask();
            }
            if (ViewIdent.EndsWith("Books"))
            {
                select = RandomOpenMask(this.DataManager.Books);
                if (select == -1)
                    return;
                this.DataManager.BookSelected = this.DataManager.Books[select];
                ((IViewList)ViewBooks).CallMask();
            }
            if (ViewIdent.EndsWith("Games"))
            {
                select = RandomOpenMask(this.DataManager.Games);
                if (select == -1)
                    return;
                this.DataManager.GameSelected = this.DataManager.Games[select];
                ((IViewList)ViewGames).CallMask();
            }
            if (ViewIdent.EndsWith("Software"))
            {
                select = RandomOpenMask(this.DataManager.Softwares);
                if (select == -1)
                    return;
                this.DataManager.SoftwareSelected = this.DataManager.Softwares[select];
                ((IViewList)ViewSoftware).CallMask();
            }
        }


        /// <summary>
        /// Returns -1 for an empty collection. Otherwise it returns an index from 0 to count-1,
        /// because Random.Next(count) excludes its upper bound.
        /// </summary>
        int RandomOpenMask<T>(ObservableCollection<T> list) where T : EntryBase
        {
            int count = list.Count;

            Random rnd = new Random();
            if (count == 0)
                return -1;
            int selection = rnd.Next(count);

            return selection;
        }

        #endregion

        #region OutlookBar events

        /// <summary>
        /// Section buttons change only the section key. The view family stays, and SetViewSection
        /// places the matching view of the current family.
        /// </summary>
        private void SectionMusic_Click(object sender, RoutedEventArgs e)
        {
            ViewIdent = "ListViewMusics";
            SetViewSection();
        }

        private void SectionBooks_Click(object sender, RoutedEventArgs e)
        {
            ViewIdent = "ListViewBooks";
            SetViewSection();
        }

        private void SectionMovies_Click(object sender, RoutedEventArgs e)
        {
            ViewIdent = "ListViewMovies";
            SetViewSection();
        }

        private void SectionGames_Click(object sender, RoutedEventArgs e)
        {
            ViewIdent = "ListViewGames";
            SetViewSection();
        }

        private void SectionSoftwares_Click(object sender, RoutedEventArgs e)
        {
            ViewIdent = "ListViewSoftware";
            SetViewSection();
        }

        #endregion

        #region Window events
        /// <summary>
        /// Raised by NotifyPropertyChanged for MainView's own bindable properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property and does nothing when there are no
        /// subscribers.
        /// </summary>
        private void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps the game statistics in step. Add counts each new game once under GeneralCount and
        /// once under each of its Format, Genre, MediaCount and System values; Remove takes the
        /// same five counts off for each old game. Removal uses the values the entry has at that
        /// moment, so the counters match only when those fields have not changed since the add.
        /// </summary>
        private void Games_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Game game in e.NewItems)
                {
                    this.DataManager.StatisticsManager.Add_XY("GeneralCount", "Games");
                    this.DataManager.StatisticsManager.Add_XY("GameFormat", game.Format);
                    this.DataManager.StatisticsManager.Add_XY("GameGenre", game.Genre);
                    this.DataManager.StatisticsManager.Add_XY("GameMediaCount", game.MediaCount);
                    this.DataManager.StatisticsManager.Add_XY("GameSystem", game.System);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Game game in e.OldItems)
                {
                    this.DataManager.StatisticsManager.Remove_XY("GeneralCount", "Games");
                    this.DataManager.StatisticsManager.Remove_XY("GameFormat", game.Format);
                    this.DataManager.StatisticsManager.Remove_XY("GameGenre", game.Genre);
                    this.DataManager.StatisticsManager.Remove_XY("GameMediaCount", game.MediaCount);
                    this.DataManager.StatisticsManager.Remove_XY("GameSystem", game.System);
                }
            }

            // Runs for every action, so a Reset, Move or Replace also marks the data unsaved even
            // though the counters stay as they are.
            isChanged = true;
        }
        /// <summary>
        /// Music works the same way with Format, Genre, MediaCount and the song count. The song
        /// count key is the number of songs as text, for example "12" for an entry with twelve
        /// songs.
        /// </summary>
        private void Musics_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Music music in e.NewItems)
                {
                    this.DataManager.StatisticsManager.Add_XY("GeneralCount", "Music");
                    this.DataManager.StatisticsManager.Add_XY("MusicFormat", music.Format);
                    this.DataManager.StatisticsManager.Add_XY("MusicGenre", music.Genre);
                    this.DataManager.StatisticsManager.Add_XY("MusicMediaCount", music.MediaCount);
                    this.DataManager.StatisticsManager.Add_XY("MusicSongCount", music.Songlist.Count.ToString());
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Music music in e.OldItems)
                {
                    this.DataManager.StatisticsManager.Remove_XY("GeneralCount", "Music");
                    this.DataManager.StatisticsManager.Remove_XY("MusicFormat", music.Format);
                    this.DataManager.StatisticsManager.Remove_XY("MusicGenre", music.Genre);
                    this.DataManager.StatisticsManager.Remove_XY("MusicMediaCount", music.MediaCount);
                    this.DataManager.StatisticsManager.Remove_XY("MusicSongCount", music.Songlist.Count.ToString());
                }
            }

            isChanged = true;
        }
        /// <summary>
        /// Software counts Format, Platform and MediaCount besides GeneralCount, in the same add
        /// and remove pattern.
        /// </summary>
        private void Softwares_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Software software in e.NewItems)
                {
                    this.DataManager.StatisticsManager.Add_XY("GeneralCount", "Software");
                    this.DataManager.StatisticsManager.Add_XY("SoftwareFormat", software.Format);
                    this.DataManager.StatisticsManager.Add_XY("SoftwarePlatform", software.Platform);
                    this.DataManager.StatisticsManager.Add_XY("SoftwareMediaCount", software.MediaCount);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Software software in e.OldItems)
                {
                    this.DataManager.StatisticsManager.Remove_XY("GeneralCount", "Software");
                    this.DataManager.StatisticsManager.Remove_XY("SoftwareFormat", software.Format);
                    this.DataManager.StatisticsManager.Remove_XY("SoftwarePlatform", software.Platform);
                    this.DataManager.StatisticsManager.Remove_XY("SoftwareMediaCount", software.MediaCount);
                }
            }

            isChanged = true;
        }
        /// <summary>
        /// Movies count Format, Genre and MediaCount besides GeneralCount, in the same add and
        /// remove pattern.
        /// </summary>
        private void Movies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Movie movie in e.NewItems)
                {
                    this.DataManager.StatisticsManager.Add_XY("GeneralCount", "Movies");
                    this.DataManager.StatisticsManager.Add_XY("MovieFormat", movie.Format);
                    this.DataManager.StatisticsManager.Add_XY("MovieGenre", movie.Genre);
                    this.DataManager.StatisticsManager.Add_XY("MovieMediaCount", movie.MediaCount);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Movie movie in e.OldItems)
                {
                    this.DataManager.StatisticsManager.Remove_XY("GeneralCount", "Movies");
                    this.DataManager.StatisticsManager.Remove_XY("MovieFormat", movie.Format);
                    this.DataManager.StatisticsManager.Remove_XY("MovieGenre", movie.Genre);
                    this.DataManager.StatisticsManager.Remove_XY("MovieMediaCount", movie.MediaCount);
                }
            }

            isChanged = true;
        }
        /// <summary>
        /// Books count only Format and Genre besides GeneralCount.
        /// </summary>
        private void Books_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Book book in e.NewItems)
                {
                    this.DataManager.StatisticsManager.Add_XY("GeneralCount", "Books");
                    this.DataManager.StatisticsManager.Add_XY("BookFormat", book.Format);
                    this.DataManager.StatisticsManager.Add_XY("BookGenre", book.Genre);
                }
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (Book book in e.OldItems)
                {
                    this.DataManager.StatisticsManager.Remove_XY("GeneralCount", "Books");
                    this.DataManager.StatisticsManager.Remove_XY("BookFormat", book.Format);
                    this.DataManager.StatisticsManager.Remove_XY("BookGenre", book.Genre);
                }
            }

            isChanged = true;
        }

        /// <summary>
        /// Before closing with unsaved changes, asks Yes, No or Cancel. Yes saves synchronously to
        /// the known file, or asks for one and cancels the close if that dialog is not accepted.
        /// Cancel keeps the window open, and No closes without saving. The window size and state
        /// are stored in every case, even when the close is cancelled.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (isChanged)
            {

                LocTextExtension locCaption = new LocTextExtension("MediaBase:Language:MessageBoxCaptionExitProgram");
                locCaption.ResolveLocalizedValue(out var caption);

                LocTextExtension locMessage = new LocTextExtension("MediaBase:Language:MessageBoxExitProgram");
                locMessage.ResolveLocalizedValue(out var message);

                MessageBoxResult result =
                          System.Windows.MessageBox.Show(message, caption,
                                            MessageBoxButton.YesNoCancel,
                                            MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // A null name counts as no file, the same as an empty one.
                    if (DatabaseFilename != null && DatabaseFilename != string.Empty)
                    {
                        XmlManager xmlManager = new XmlManager(this.DataManager);

                        xmlManager.Save(DatabaseFilename);
                    }
                    else
                    {
                        // If this dialog is cancelled, the window stays open.
                        SaveFileDialog sfd = new SaveFileDialog();
                        LocTextExtension locExt = new LocTextExtension("MediaBase:Language:FileFilterMediaDb");

                        string fileFilter = string.Empty;
                        locExt.ResolveLocalizedValue(out fileFilter);

                        sfd.Filter = fileFilter;
                        var isTrue = sfd.ShowDialog();
                        if (isTrue != null)
                        {
                            if ((bool)isTrue)
                            {
                                XmlManager xmlManager = new XmlManager(this.DataManager);

                                xmlManager.Save(sfd.FileName);
                            }
                        }
                        // Covers both a false and a null dialog result.
                        if (isTrue != true)
                        {
                            e.Cancel = true;
                        }
                    }

                    // On the Yes path the application data is saved here and once more below,
                    // together with the window geometry.
                    PreferencesManager.SaveApplicationData();
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    e.Cancel = true;
                }
            }
            // The final size and window state are stored whatever the answer above was.
            Preferences.width = this.Width;
            Preferences.height = Height;
            Preferences.windowState = this.WindowState;

            PreferencesManager.SaveApplicationData();
        }

        #endregion

        /// <summary>
        /// Opens the scan dialog with this window and the data root.
        /// </summary>
        private void MenuScanComputer_Click(object sender, RoutedEventArgs e)
        {
            Views.ScanView.ScanView scanView = new Views.ScanView.ScanView(this, this.DataManager);
            scanView.ShowDialog();
        }

        /// <summary>
        /// Raises EndThread after the window has closed, which runs MainView_EndThread.
        /// </summary>
        private void MainWindow_Closed(object sender, EventArgs e)
        {
            EndThread(this, EventArgs.Empty);
        }
    }
}
