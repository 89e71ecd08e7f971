/*
 * Holds the application's user settings: window size and state, skin and interface language,
 * import filters, preferred lookup sources, drive choice, view mode, grid column visibility, cover
 * sizes, sort orders and registration data. Almost every value lives in a public static field, so
 * all Preferences instances and any code touching the statics directly share one set of values;
 * the instance properties only wrap those statics so that data binding can reach them. initialize
 * writes defaults straight into the statics, which raises no change events, while most property
 * setters write the static and then raise PropertyChanged through OnPropertyChanged.
 * GetVisibleMemberCount counts enabled grid columns by reflecting over the public Boolean statics,
 * so it depends on the field naming scheme.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Collections.Generic;
using Odyssey;
using System.IO;
using System.Linq;
using MediaBase.Manager;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Windows.Forms.DataVisualization.Charting;
using MediaBase.Manager.LanguagesManager;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.CompilerServices;
using MediaBase.Data.Structure;

namespace MediaBase.Data
{
    /// <summary>
    /// Settings object that data binding can observe; instance properties forward to shared
    /// statics, and PropertyChanged is raised from this instance's own handler list only, so
    /// listeners on one Preferences instance hear nothing when another instance changes the same
    /// static.
    /// </summary>
    [Serializable()]
	public class Preferences : INotifyPropertyChanged
	{
        /// <summary>
        /// Window placement statics, given 600 by 800 and WindowState.Normal by initialize and
        /// exposed through the WindowState, Height and Width properties.
        /// </summary>
        public static WindowState windowState;
        public static Double height;
        public static Double width;
        public static String uiSkinSelected;
        /// <summary>
        /// Skin names offered for selection; stays null until something assigns UiSkins, which
        /// initialize does with four names.
        /// </summary>
        private static List<String> uiSkins;

        /// <summary>
        /// Per-instance list of languages, taken from the LanguagesManager by the constructor and
        /// again by Refresh.
        /// </summary>
        private List<LanguageComboBoxItem> uiLanguage;
        public static String uiLanguageSelected;
        /// <summary>
        /// Per-instance language entry matching uiLanguageSelected; it is looked up only while it
        /// is still null, so after the first lookup only the UILanguageItemSelected setter changes
        /// it.
        /// </summary>
        private LanguageComboBoxItem uiLanguageItemSelected;

        /// <summary>
        /// isfilename, isfullpath and isskipfile form a three-way choice: the matching properties
        /// clear the other two whenever one of them is set to true.
        /// </summary>
        public static Boolean IsOverwriteInfo;
        public static Boolean checkupdate;
        public static bool isfilename;
        public static bool isfullpath;
        public static bool isskipfile;

        /// <summary>
        /// Import filters read through the IsMP3-style properties; initialize turns on validation
        /// and six of the formats, and leaves the OGG, PDF, DOC, hidden, system and album flags at
        /// whatever value they already hold.
        /// </summary>
        public static bool isValidateFiles;
        public static bool isMP3;
        public static bool isWMA;
        public static bool isOGG;
        public static bool isWMV;
        public static bool isAVI;
        public static bool isMKV;
        public static bool isMP4;
        public static bool isPDF;
        public static bool isDOC;
        public static bool isNotHiddenFiles;
        public static bool isNotSystemFiles;
        public static bool isScanMusicViaAlbum;

        /// <summary>
        /// Fixed lists of lookup sources per media type; initialize takes the first entry of each
        /// list as that type's default favourite source.
        /// </summary>
        private static readonly string[] _SourcesBooks = { "Amazon (DE - Bücher)", "Amazon (DE - EnglishBooks)", "Amazon (UK)", "Amazon (US)", "Amazon (CA)", "Amazon (FR)", "Ozon (RU)", "Google Books" };
        private static readonly string[] _SourcesMusic = { "FreeDB", "Amazon (DE)", "Amazon (UK)", "Amazon (US)", "Amazon (CA)", "Amazon (FR)", "Ozon (RU)" };
        private static readonly string[] _SourcesMovie = { "OFDB (DE)", "Amazon (DE)", "Amazon (UK)", "Amazon (US)", "Amazon (CA)", "Amazon (FR)", "Ozon (RU)" };
        private static readonly string[] _SourcesGames = { "OGDB (DE)", "Amazon (DE)", "Amazon (UK)", "Amazon (US)", "Amazon (CA)", "Amazon (FR)", "Ozon (RU)" };
        private static readonly string[] _SourcesSoftware = { "Amazon (DE)", "Amazon (UK)", "Amazon (US)", "Amazon (CA)", "Amazon (FR)", "Ozon (RU)", "Softonic (EN)" };
        /// <summary>
        /// Current favourite source per media type, defaulted by initialize to entry 0 of the
        /// matching list; e.g. music starts as "FreeDB" and movies as "OFDB (DE)".
        /// </summary>
        public static string _FavSourceBooks;
        public static string _FavSourceMovies;
        public static string _FavSourceMusic;
        public static string _FavSourceGames;
        public static string _FavSourceSoftware;

        /// <summary>
        /// Selected drive is a root name as produced by DriveInfo.Name for a CD-ROM drive, or an
        /// empty string when initialize found none.
        /// </summary>
        public static String driveletterSelected;
        public static String vkontakteID;
        public static String facebookID;

        //Ansichtsmodus
        public static String viewstate;
        /// <summary>
        /// Default view identifier set by initialize is "ListViewMovies" alongside the view state
        /// "List".
        /// </summary>
        public static String viewident;

        //GridView Settings
        public static Boolean booksviewtitle;
        /// <summary>
        /// Initialize sets every other books column to true but never assigns
        /// booksvieworiginaltitle, so it keeps its current value, which is false for a static that
        /// nothing else has set.
        /// </summary>
        public static Boolean booksvieworiginaltitle;
        public static Boolean booksviewyear;
        public static Boolean booksviewgenre;
        public static Boolean booksviewauthor;
        public static Boolean booksviewversion;
        public static Boolean booksviewbuydate;
        public static Boolean booksviewpagecount;
        public static Boolean booksviewpublisher;
        public static Boolean booksviewformat;
        public static Boolean booksviewrating;
        public static Boolean booksviewBorrower;
        public static Boolean booksviewPrice;

        /// <summary>
        /// Column flags for each media type share a lowercase prefix (books, softwares, games,
        /// musics, movies); GetVisibleMemberCount finds a type's columns only through that prefix,
        /// so a renamed field drops out of the count.
        /// </summary>
        public static Boolean softwaresviewtitle;
        public static Boolean softwaresviewyear;
        public static Boolean softwaresviewtype;
        public static Boolean softwaresviewdeveloper;
        public static Boolean softwaresviewversion;
        public static Boolean softwaresviewbuydate;
        public static Boolean softwaresviewmediacount;
        public static Boolean softwaresviewpublisher;
        public static Boolean softwaresviewformat;
        public static Boolean softwaresviewrating;
        public static Boolean softwaresviewBorrower;
        public static Boolean softwaresviewPrice;

        public static Boolean gamesviewtitle;
        public static Boolean gamesviewyear;
        public static Boolean gamesviewgenre;
        public static Boolean gamesviewdeveloper;
        public static Boolean gamesviewversion;
        public static Boolean gamesviewbuydate;
        public static Boolean gamesviewmediacount;
        public static Boolean gamesviewpublisher;
        public static Boolean gamesviewformat;
        public static Boolean gamesviewRating;
        public static Boolean gamesviewBorrower;
        public static Boolean gamesviewPrice;

        public static Boolean musicsviewtitle;
        public static Boolean musicsviewyear;
        public static Boolean musicsviewgenre;
        public static Boolean musicsviewlength;
        public static Boolean musicsviewlabel;
        public static Boolean musicsviewbuydate;
        public static Boolean musicsviewmediacount;
        public static Boolean musicsviewartist;
        public static Boolean musicsviewformat;
        public static Boolean musicsviewRating;
        public static Boolean musicsviewBorrower;
        public static Boolean musicsviewPrice;

        public static Boolean moviesviewtitle;
        public static Boolean moviesviewyear;
        public static Boolean moviesviewgenre;
        public static Boolean moviesviewlength;
        public static Boolean moviesviewcountry;
        public static Boolean moviesviewbuydate;
        public static Boolean moviesviewmediacount;
        public static Boolean moviesviewdirector;
        public static Boolean moviesviewformat;
        public static Boolean moviesviewRating;
        public static Boolean moviesviewBorrower;
        public static Boolean moviesviewOriginalTitle;
        public static Boolean moviesviewPrice;

        //Coversettings
        public static int coverwidth;
        /// <summary>
        /// Cover height also drives RowHeight, which is this value plus 15.
        /// </summary>
        public static int coverheight;
        public static Boolean CoverTitle;

        //Sortierungsdaten
        public static SortDescription MovieSort;
        /// <summary>
        /// Sort order per media type; initialize gives every type an ascending sort on the "Title"
        /// property.
        /// </summary>
        public static SortDescription GameSort;
        public static SortDescription MusicSort;
        public static SortDescription BookSort;
        public static SortDescription SoftwareSort;

        //Toolbarsettings
        public static Boolean toolBarView;
        /// <summary>
        /// Each Preferences instance creates its own LanguagesManager here, and the field
        /// initializer runs before the constructor body that reads its language list.
        /// </summary>
        public LanguagesManager LanguagesManager = new LanguagesManager();

		/// <summary>
		/// A fresh instance always has a null selected item, so the constructor always looks up the
		/// entry for the static uiLanguageSelected; if that static has not been set yet, the lookup
		/// runs with null.
		/// </summary>
		public Preferences() {
            this.uiLanguage = LanguagesManager.Languages;
            if (this.uiLanguageItemSelected == null)
            {
                this.uiLanguageItemSelected = LanguagesManager.GetLanguage(uiLanguageSelected);
            }
		}

        /// <summary>
        /// Resets the shared statics to first-run defaults by plain field writes, so no
        /// PropertyChanged event is raised and bound views show the new values only when they read
        /// them again.
        /// </summary>
        public void initialize()
        {
            // Applies the default skin before the list of choices is built. uiSkinSelected below
            // is the static field behind the UiSkinSelected property.
            SkinManager.ChangeSkin("edge");
            // Replaces any existing skin list with a new four-entry list; "edge" is both the skin
            // applied above and the recorded selection.
            this.UiSkins = new List<string>();
            this.UiSkins.Add("edge");
            this.UiSkins.Add("frog");
            this.UiSkins.Add("candy");
            this.UiSkins.Add("mercury");
            uiSkinSelected = "edge";
            // These go through the instance properties, which only write the window statics and
            // raise nothing.
            this.Height = 600;
            this.Width = 800;
            this.WindowState = WindowState.Normal;

            // Language default follows the current culture's IETF tag: "de-AT" gives "Deutsch",
            // "nl-BE" gives "Nederlands", and any tag not matched below keeps "English".
            String country = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag;
            uiLanguageSelected = "English";
            if (country.StartsWith("de"))
            {
                uiLanguageSelected = "Deutsch";
            }
            if (country.StartsWith("nl"))
            {
                uiLanguageSelected = "Nederlands";
            }
            // Russian is chosen only for the exact tag "ru-RU"; a tag such as "ru-UA" falls
            // through to English.
            if (country == "ru-RU")
            {
                uiLanguageSelected = "Русский";
            }

            // Update checking and the toolbar are on by default, and both social network IDs start
            // empty.
            checkupdate = true;
            toolBarView = true;
            vkontakteID = String.Empty;
            facebookID = String.Empty;
            

            //Ansichtsmodus
            viewstate = "List";
            viewident = "ListViewMovies";
            IsOverwriteInfo = false;
            // Each favourite source becomes the first entry of its list; e.g. books start as
            // "Amazon (DE - Bücher)" and software as "Amazon (DE)".
            _FavSourceBooks = _SourcesBooks.First();
            _FavSourceGames = _SourcesGames.First();
            _FavSourceMovies = _SourcesMovie.First();
            _FavSourceMusic = _SourcesMusic.First();
            _FavSourceSoftware = _SourcesSoftware.First();
            // DriveLetters scans the system's drives on each access, so this branch scans twice
            // when a CD-ROM drive exists and picks the first one reported.
            if (DriveLetters.Count > 0)
            {
                driveletterSelected = DriveLetters.First();
            }
            else
            {
                driveletterSelected = String.Empty;
            }
            // Only these six format flags plus validation are switched on; the other filter flags
            // are left unchanged.
            isAVI = true;
            isWMA = true;
            isWMV = true;
            isMP3 = true;
            isMP4 = true;
            isMKV = true;
            // Sets the static behind IsFullPath; isfilename and isskipfile keep their values.
            isfullpath = true;
            isValidateFiles = true;
            // Covers default to 85 by 85 with titles hidden, which makes RowHeight 100.
            coverheight = 85;
            coverwidth = 85;
            CoverTitle = false;
            // Every grid column of every media type except the books original-title column is made
            // visible.
            booksviewauthor = true;
            booksviewBorrower = true;
            booksviewbuydate = true;
            booksviewformat = true;
            booksviewgenre = true;
            booksviewpagecount = true;
            booksviewPrice = true;
            booksviewpublisher = true;
            booksviewrating = true;
            booksviewtitle = true;
            booksviewversion = true;
            booksviewyear = true;
            moviesviewBorrower = true;
            moviesviewbuydate = true;
            moviesviewcountry = true;
            moviesviewdirector = true;
            moviesviewformat = true;
            moviesviewgenre = true;
            moviesviewlength = true;
            moviesviewmediacount = true;
            moviesviewOriginalTitle = true;
            moviesviewPrice = true;
            moviesviewRating = true;
            moviesviewtitle = true;
            moviesviewyear = true;
            musicsviewartist = true;
            musicsviewBorrower = true;
            musicsviewbuydate = true;
            musicsviewformat = true;
            musicsviewgenre = true;
            musicsviewlabel = true;
            musicsviewlength = true;
            musicsviewmediacount = true;
            musicsviewPrice = true;
            musicsviewRating = true;
            musicsviewtitle = true;
            musicsviewyear = true;
            softwaresviewBorrower = true;
            softwaresviewbuydate = true;
            softwaresviewdeveloper = true;
            softwaresviewformat = true;
            softwaresviewmediacount = true;
            softwaresviewPrice = true;
            softwaresviewpublisher = true;
            softwaresviewrating = true;
            softwaresviewtitle = true;
            softwaresviewtype = true;
            softwaresviewversion = true;
            softwaresviewyear = true;
            gamesviewBorrower = true;
            gamesviewbuydate = true;
            gamesviewdeveloper = true;
            gamesviewformat = true;
            gamesviewgenre = true;
            gamesviewmediacount = true;
            gamesviewPrice = true;
            gamesviewpublisher = true;
            gamesviewRating = true;
            gamesviewtitle = true;
            gamesviewversion = true;
            gamesviewyear = true;
            // Every media type gets the same ascending sort on "Title".
            MovieSort = new SortDescription("Title", ListSortDirection.Ascending);
            GameSort = new SortDescription("Title", ListSortDirection.Ascending);
            MusicSort = new SortDescription("Title", ListSortDirection.Ascending);
            BookSort = new SortDescription("Title", ListSortDirection.Ascending);
            SoftwareSort = new SortDescription("Title", ListSortDirection.Ascending);
            // Registration data is cleared on each call, so initialize discards any stored name
            // and key.
            registrationKey = string.Empty;
            registrationName = string.Empty;
            isRegistered = false;
            // Default import extensions as one semicolon-separated string without dots, sixteen
            // entries in this order.
            fileTypes = "mp3;asf;wma;wmv;mp4;mp2;wav;mkv;mka;vqf;aac;ogg;ogm;avi;mov;divx";
        }

        /// <summary>
        /// Reloads the language list from this instance's LanguagesManager; unlike the
        /// constructor's lookup, a language already picked through UILanguageItemSelected is kept
        /// because the lookup runs only while the item is null.
        /// </summary>
        public void Refresh()
        {
            this.uiLanguage = LanguagesManager.Languages;
            if (this.uiLanguageItemSelected == null)
            {
                this.uiLanguageItemSelected = LanguagesManager.GetLanguage(uiLanguageSelected);
            }
        }

        #region UI Properties

        /// <summary>
        /// Window properties read and write the shared statics without raising PropertyChanged.
        /// </summary>
        public WindowState WindowState
        {
            get { return Preferences.windowState; }
            set { Preferences.windowState = value; }
        }

        public Double Height
        {
            get { return Preferences.height; }
            set { Preferences.height = value; }
        }

        public Double Width
        {
            get { return Preferences.width; }
            set { Preferences.width = value; }
        }

        public String UiSkinSelected
        {
            get { return uiSkinSelected; }
            set { uiSkinSelected = value; }
        }

        /// <summary>
        /// Returns the shared list itself, so adding to it changes the skins seen by every
        /// instance.
        /// </summary>
        public List<String> UiSkins
        {
            get { return uiSkins; }
            set { uiSkins = value; }
        }

        public List<LanguageComboBoxItem> UILanguage
        {
            get { return uiLanguage; }
            set { uiLanguage = value; }
        }

        /// <summary>
        /// Setting an item also copies its Language into the shared uiLanguageSelected; the value
        /// must not be null, because its Language member is read without a check.
        /// </summary>
        public LanguageComboBoxItem UILanguageItemSelected
        {
            get { return uiLanguageItemSelected; }
            set
            {
                this.uiLanguageItemSelected = value;
                Preferences.uiLanguageSelected = value.Language;
            }
        }

        /// <summary>
        /// Writing the name directly leaves uiLanguageItemSelected unchanged, so the two can differ
        /// until a later lookup or item assignment.
        /// </summary>
        public String UILanguageSelected
        {
            get { return Preferences.uiLanguageSelected;  }
            set { Preferences.uiLanguageSelected = value; }
        }

        /// <summary>
        /// Wraps the shared IsOverwriteInfo flag, which initialize sets to false; no change event
        /// is raised.
        /// </summary>
        public Boolean IsOverwriteable
        {
            get { return IsOverwriteInfo; }
            set { IsOverwriteInfo = value; }
        }
        #endregion

        /// <summary>
        /// CheckUpdate is backed by the static checkupdate that initialize sets and the start
        /// reads.
        /// </summary>
        public Boolean CheckUpdate
        {
            get { return checkupdate; }
            set
            {
                checkupdate = value;
                OnPropertyChanged("CheckUpdate");
            }
        }

        #region Filename

        /// <summary>
        /// Setting true clears the other two choices through their setters: IsSkipFile runs first
        /// and raises its event, then IsFullPath, and IsFilename's own event comes last; setting
        /// false touches only this flag.
        /// </summary>
        public Boolean IsFilename
        {
            get { return isfilename; }
            set
            {
                isfilename = value;
                if (value == true)
                {
                    // The chained assignment sets IsSkipFile to false and then assigns that false
                    // to IsFullPath; because both receive false, their setters do not cascade back
                    // here.
                    this.IsFullPath = IsSkipFile = false;
                }
                OnPropertyChanged("IsFilename");
            }
        }

        /// <summary>
        /// Same exclusive rule as IsFilename: true clears IsSkipFile and then IsFilename, each
        /// raising its own event before IsFullPath's.
        /// </summary>
        public Boolean IsFullPath
        {
            get { return isfullpath; }
            set
            {
                isfullpath = value;
                if (value == true)
                {
                    // Both targets get false, so the recursion stops after one level.
                    this.IsFilename = IsSkipFile = false;
                }
                OnPropertyChanged("IsFullPath");
            }
        }
        /// <summary>
        /// True clears IsFilename and then IsFullPath; with all three false, the caller holds a
        /// state that none of these setters produce by itself.
        /// </summary>
        public Boolean IsSkipFile
        {
            get { return isskipfile; }
            set
            {
                isskipfile = value;
                if (value == true)
                {
                    this.IsFullPath = IsFilename = false;
                }
                OnPropertyChanged("IsSkipFile");
            }
        }

        #endregion

        #region Import
        /// <summary>
        /// These wrap the static isMP3, isWMA and the rest that initialize sets and the scan reads.
        /// </summary>
        public Boolean IsValidateFiles { get { return isValidateFiles; } set { isValidateFiles = value; } }
        /// <summary>
        /// These setters only write the statics and raise no PropertyChanged, so a bound control
        /// does not learn of a change made from code.
        /// </summary>
        public Boolean IsMP3 { get { return isMP3; } set { isMP3 = value; } }
        public Boolean IsWMA { get { return isWMA; } set { isWMA = value; } }
        public Boolean IsOGG { get { return isOGG; } set { isOGG = value; } }
        public Boolean IsWMV { get { return isWMV; } set { isWMV = value; } }
        public Boolean IsAVI { get { return isAVI; } set { isAVI = value; } }
        public Boolean IsMKV { get { return isMKV; } set { isMKV = value; } }
        public Boolean IsMP4 { get { return isMP4; } set { isMP4 = value; } }
        public Boolean IsPDF { get { return isPDF; } set { isPDF = value; } }
        public Boolean IsDOC { get { return isDOC; } set { isDOC = value; } }
        public Boolean IsNotHiddenFiles { get { return isNotHiddenFiles; } set { isNotHiddenFiles = value; } }
        public Boolean IsNotSystemFiles { get { return isNotSystemFiles; } set { isNotSystemFiles = value; } }
        public Boolean IsScanMusicViaAlbum { get { return isScanMusicViaAlbum; } set { isScanMusicViaAlbum = value; } }
        #endregion

        #region Sources
        /// <summary>
        /// Each getter returns the static array for its media type; these lists are fixed at type
        /// load and have no setters.
        /// </summary>
        public String[] SourcesBooks
        {
            get { return Preferences._SourcesBooks; }
        }
        public String[] SourcesMovies
        {
            get { return Preferences._SourcesMovie; }
        }
        public String[] SourcesMusic
        {
            get { return Preferences._SourcesMusic; }
        }
        public String[] SourcesGames
        {
            get { return Preferences._SourcesGames; }
        }
        public String[] SourcesSoftware
        {
            get { return Preferences._SourcesSoftware; }
        }

        /// <summary>
        /// The setters accept any string, including one that appears in no source list, and raise
        /// no change event.
        /// </summary>
        public String FavSourceBooks
        {
            get { return _FavSourceBooks; }
            set { _FavSourceBooks = value; }
        }

        public String FavSourceMovies
        {
            get { return _FavSourceMovies; }
            set { _FavSourceMovies = value; }
        }

        public String FavSourceMusic
        {
            get { return _FavSourceMusic; }
            set { _FavSourceMusic = value; }
        }

        public String FavSourceGames
        {
            get { return _FavSourceGames; }
            set { _FavSourceGames = value; }
        }

        public String FavSourceSoftware
        {
            get { return _FavSourceSoftware; }
            set { _FavSourceSoftware = value; }
        }
        #endregion

        #region Autoinserts
        /// <summary>
        /// Builds a new list on every read by querying DriveInfo.GetDrives and keeping only CD-ROM
        /// drives, in the order the system reports them; the result is empty when there are none.
        /// </summary>
        public List<string> DriveLetters
        {
            get
            {
                List<string> driveletters = new List<string>();
                DriveInfo[] drives = DriveInfo.GetDrives();
                foreach (DriveInfo d in drives)
                {
                    // Only optical drives qualify; fixed, removable and network drives are
                    // skipped.
                    if (d.DriveType == DriveType.CDRom)
                    {
                        driveletters.Add(d.Name);
                    }
                }
                return driveletters;
            }
        }

        /// <summary>
        /// Holds whatever was last assigned; it is not checked against the current drive list.
        /// </summary>
        public String DriveletterSelected
        {
            get { return driveletterSelected; }
            set { driveletterSelected = value; }
        }
        #endregion

        #region Sociable
        /// <summary>
        /// Social network IDs, both reset to empty strings by initialize; neither setter raises an
        /// event.
        /// </summary>
        public String VKontakteID
        {
            get { return vkontakteID; }
            set { vkontakteID = value; }
        }
        public String FacebookID
        {
            get { return facebookID; }
            set { facebookID = value; }
        }
        #endregion

        /// <summary>
        /// View mode and view identifier wrap shared statics without change notification;
        /// initialize sets them to "List" and "ListViewMovies".
        /// </summary>
        public String ViewState
        {
            get { return Preferences.viewstate;  }
            set { Preferences.viewstate = value; }
        }

        public String ViewIdent
        {
            get { return Preferences.viewident; }
            set { Preferences.viewident = value; }
        }

        #region GridView Eigenschaften

        #region Buecher
        /// <summary>
        /// booksViewTitle is a separate auto-property with its own per-instance backing value; it
        /// neither reads nor writes booksviewtitle, which only BooksViewTitle wraps. The same
        /// pairing repeats for every column below.
        /// </summary>
        public Boolean booksViewTitle { get; set; }
        /// <summary>
        /// Column visibility properties write the shared static and raise PropertyChanged with
        /// their own name, so a bound column updates at once.
        /// </summary>
        public Boolean BooksViewTitle
        {
            get
            {
                return booksviewtitle;
            }
            set
            {
                booksviewtitle = value;
                this.OnPropertyChanged("BooksViewTitle");
            }
        }
        /// <summary>
        /// The wrapped static booksvieworiginaltitle is the one books column initialize leaves
        /// untouched.
        /// </summary>
        public Boolean booksViewOriginalTitle { get; set; }
        public Boolean BooksViewOriginalTitle
        {
            get { return booksvieworiginaltitle; }
            set
            {
                booksvieworiginaltitle = value;
                this.OnPropertyChanged("BooksViewOriginalTitle");
            }
        }
        public Boolean booksViewYear { get; set; }
        public Boolean BooksViewYear
        {
            get
            {
                return booksviewyear;
            }
            set
            {
                booksviewyear = value;
                this.OnPropertyChanged("BooksViewYear");
            }
        }
        public Boolean booksViewGenre { get; set; }
        public Boolean BooksViewGenre
        {
            get
            {
                return booksviewgenre;
            }
            set
            {
                booksviewgenre = value;
                this.OnPropertyChanged("BooksViewGenre");
            }
        }
        public Boolean booksViewAuthor { get; set; }
        public Boolean BooksViewAuthor
        {
            get
            {
                return booksviewauthor;
            }
            set
            {
                booksviewauthor = value;
                this.OnPropertyChanged("BooksViewAuthor");
            }
        }
        public Boolean booksViewVersion { get; set; }
        public Boolean BooksViewVersion
        {
            get
            {
                return booksviewversion;
            }
            set
            {
                booksviewversion = value;
                this.OnPropertyChanged("BooksViewVersion");
            }
        }
        public Boolean booksViewBuydate { get; set; }
        public Boolean BooksViewBuydate
        {
            get
            {
                return booksviewbuydate;
            }
            set
            {
                booksviewbuydate = value;
                this.OnPropertyChanged("BooksViewBuydate");
            }
        }
        public Boolean booksViewPagecount { get; set; }
        public Boolean BooksViewPagecount
        {
            get
            {
                return booksviewpagecount;
            }
            set
            {
                booksviewpagecount = value;
                this.OnPropertyChanged("BooksViewPagecount");
            }
        }
        public Boolean booksViewPublisher { get; set; }
        public Boolean BooksViewPublisher
        {
            get
            {
                return booksviewpublisher;
            }
            set
            {
                booksviewpublisher = value;
                this.OnPropertyChanged("BooksViewPublisher");
            }
        }
        public Boolean booksViewFormat { get; set; }
        public Boolean BooksViewFormat
        {
            get
            {
                return booksviewformat;
            }
            set
            {
                booksviewformat = value;
                this.OnPropertyChanged("BooksViewFormat");
            }
        }
        public Boolean booksViewRating { get; set; }
        public Boolean BooksViewRating
        {
            get
            {
                return booksviewrating;
            }
            set
            {
                booksviewrating = value;
                this.OnPropertyChanged("BooksViewRating");
            }
        }
        public Boolean booksViewBorrower { get; set; }
        public Boolean BooksViewBorrower
        {
            get
            {
                return booksviewBorrower;
            }
            set
            {
                booksviewBorrower = value;
                this.OnPropertyChanged("BooksViewBorrower");
            }
        }
        public Boolean booksViewPrice { get; set; }
        public Boolean BooksViewPrice
        {
            get
            {
                return booksviewPrice;
            }
            set
            {
                booksviewPrice = value;
                this.OnPropertyChanged("BooksViewPrice");
            }
        }
        #endregion

        #region Software
        /// <summary>
        /// Software columns follow the books pattern, with the static names starting with
        /// "softwares", which is the prefix GetVisibleMemberCount needs for this type.
        /// </summary>
        public Boolean softwaresViewTitle { get; set; }
        public Boolean SoftwaresViewTitle
        {
            get
            {
                return softwaresviewtitle;
            }
            set
            {
                softwaresviewtitle = value;
                this.OnPropertyChanged("SoftwaresViewTitle");
            }
        }
        public Boolean softwaresViewYear { get; set; }
        public Boolean SoftwaresViewYear
        {
            get
            {
                return softwaresviewyear;
            }
            set
            {
                softwaresviewyear = value;
                this.OnPropertyChanged("SoftwaresViewYear");
            }
        }
        public Boolean softwaresViewType { get; set; }
        public Boolean SoftwaresViewType
        {
            get
            {
                return softwaresviewtype;
            }
            set
            {
                softwaresviewtype = value;
                this.OnPropertyChanged("SoftwaresViewType");
            }
        }
        public Boolean softwaresViewDeveloper { get; set; }
        public Boolean SoftwaresViewDeveloper
        {
            get
            {
                return softwaresviewdeveloper;
            }
            set
            {
                softwaresviewdeveloper = value;
                this.OnPropertyChanged("SoftwaresViewDeveloper");
            }
        }
        public Boolean softwaresViewVersion { get; set; }
        public Boolean SoftwaresViewVersion
        {
            get
            {
                return softwaresviewversion;
            }
            set
            {
                softwaresviewversion = value;
                this.OnPropertyChanged("SoftwaresViewVersion");
            }
        }
        public Boolean softwaresViewBuydate { get; set; }
        public Boolean SoftwaresViewBuydate
        {
            get
            {
                return softwaresviewbuydate;
            }
            set
            {
                softwaresviewbuydate = value;
                this.OnPropertyChanged("SoftwaresViewBuydate");
            }
        }
        public Boolean softwaresViewMediacount { get; set; }
        public Boolean SoftwaresViewMediacount
        {
            get
            {
                return softwaresviewmediacount;
            }
            set
            {
                softwaresviewmediacount = value;
                this.OnPropertyChanged("SoftwaresViewMediacount");
            }
        }
        public Boolean softwaresViewPublisher { get; set; }
        public Boolean SoftwaresViewPublisher
        {
            get
            {
                return softwaresviewpublisher;
            }
            set
            {
                softwaresviewpublisher = value;
                this.OnPropertyChanged("SoftwaresViewPublisher");
            }
        }
        public Boolean softwaresViewFormat { get; set; }
        public Boolean SoftwaresViewFormat
        {
            get
            {
                return softwaresviewformat;
            }
            set
            {
                softwaresviewformat = value;
                this.OnPropertyChanged("SoftwaresViewFormat");
            }
        }
        public Boolean softwaresViewRating { get; set; }
        public Boolean SoftwaresViewRating
        {
            get
            {
                return softwaresviewrating;
            }
            set
            {
                softwaresviewrating = value;
                this.OnPropertyChanged("SoftwaresViewRating");
            }
        }
        public Boolean softwaresViewBorrower { get; set; }
        public Boolean SoftwaresViewBorrower
        {
            get
            {
                return softwaresviewBorrower;
            }
            set
            {
                softwaresviewBorrower = value;
                this.OnPropertyChanged("SoftwaresViewBorrower");
            }
        }
        public Boolean softwaresViewPrice { get; set; }
        public Boolean SoftwaresViewPrice
        {
            get
            {
                return softwaresviewPrice;
            }
            set
            {
                softwaresviewPrice = value;
                this.OnPropertyChanged("SoftwaresViewPrice");
            }
        }
        #endregion

        #region Spiele
        /// <summary>
        /// Game columns use the "games" prefix; the capital letters later in names such as
        /// gamesviewRating do not affect the prefix match.
        /// </summary>
        public Boolean gamesViewTitle { get; set; }
        public Boolean GamesViewTitle
        {
            get
            {
                return gamesviewtitle;
            }
            set
            {
                gamesviewtitle = value;
                this.OnPropertyChanged("GamesViewTitle");
            }
        }
        public Boolean gamesViewYear { get; set; }
        public Boolean GamesViewYear
        {
            get
            {
                return gamesviewyear;
            }
            set
            {
                gamesviewyear = value;
                this.OnPropertyChanged("GamesViewYear");
            }
        }
        public Boolean gamesViewGenre { get; set; }
        public Boolean GamesViewGenre
        {
            get
            {
                return gamesviewgenre;
            }
            set
            {
                gamesviewgenre = value;
                this.OnPropertyChanged("GamesViewGenre");
            }
        }
        public Boolean gamesViewDeveloper { get; set; }
        public Boolean GamesViewDeveloper
        {
            get
            {
                return gamesviewdeveloper;
            }
            set
            {
                gamesviewdeveloper = value;
                this.OnPropertyChanged("GamesViewDeveloper");
            }
        }
        public Boolean gamesViewVersion { get; set; }
        public Boolean GamesViewVersion
        {
            get
            {
                return gamesviewversion;
            }
            set
            {
                gamesviewversion = value;
                this.OnPropertyChanged("GamesViewVersion");
            }
        }
        public Boolean gamesViewBuydate { get; set; }
        public Boolean GamesViewBuydate
        {
            get
            {
                return gamesviewbuydate;
            }
            set
            {
                gamesviewbuydate = value;
                this.OnPropertyChanged("GamesViewBuydate");
            }
        }
        public Boolean gamesViewMediacount { get; set; }
        public Boolean GamesViewMediacount
        {
            get
            {
                return gamesviewmediacount;
            }
            set
            {
                gamesviewmediacount = value;
                this.OnPropertyChanged("GamesViewMediacount");
            }
        }
        public Boolean gamesViewPublisher { get; set; }
        public Boolean GamesViewPublisher
        {
            get
            {
                return gamesviewpublisher;
            }
            set
            {
                gamesviewpublisher = value;
                this.OnPropertyChanged("GamesViewPublisher");
            }
        }
        public Boolean gamesViewFormat { get; set; }
        public Boolean GamesViewFormat
        {
            get
            {
                return gamesviewformat;
            }
            set
            {
                gamesviewformat = value;
                this.OnPropertyChanged("GamesViewFormat");
            }
        }
        public Boolean gamesViewRating { get; set; }
        public Boolean GamesViewRating
        {
            get
            {
                return gamesviewRating;
            }
            set
            {
                gamesviewRating = value;
                this.OnPropertyChanged("GamesViewRating");
            }
        }
        public Boolean gamesViewBorrower { get; set; }
        public Boolean GamesViewBorrower
        {
            get
            {
                return gamesviewBorrower;
            }
            set
            {
                gamesviewBorrower = value;
                this.OnPropertyChanged("GamesViewBorrower");
            }
        }
        public Boolean gamesViewPrice { get; set; }
        public Boolean GamesViewPrice
        {
            get
            {
                return gamesviewPrice;
            }
            set
            {
                gamesviewPrice = value;
                this.OnPropertyChanged("GamesViewPrice");
            }
        }
        #endregion

        #region Musik
        /// <summary>
        /// Music columns use the "musics" prefix, so a count for "Music" or "Musics" both match
        /// these fields.
        /// </summary>
        public Boolean musicsViewTitle { get; set; }
        public Boolean MusicsViewTitle
        {
            get
            {
                return musicsviewtitle;
            }
            set
            {
                musicsviewtitle = value;
                this.OnPropertyChanged("MusicsViewTitle");
            }
        }
        public Boolean musicsViewYear { get; set; }
        public Boolean MusicsViewYear
        {
            get
            {
                return musicsviewyear;
            }
            set
            {
                musicsviewyear = value;
                this.OnPropertyChanged("MusicsViewYear");
            }
        }
        public Boolean musicsViewGenre { get; set; }
        public Boolean MusicsViewGenre
        {
            get
            {
                return musicsviewgenre;
            }
            set
            {
                musicsviewgenre = value;
                this.OnPropertyChanged("MusicsViewGenre");
            }
        }
        public Boolean musicsViewLength { get; set; }
        public Boolean MusicsViewLength
        {
            get
            {
                return musicsviewlength;
            }
            set
            {
                musicsviewlength = value;
                this.OnPropertyChanged("MusicsViewLength");
            }
        }
        public Boolean musicsViewLabel { get; set; }
        public Boolean MusicsViewLabel
        {
            get
            {
                return musicsviewlabel;
            }
            set
            {
                musicsviewlabel = value;
                this.OnPropertyChanged("MusicsViewLabel");
            }
        }
        public Boolean musicsViewBuydate { get; set; }
        public Boolean MusicsViewBuydate
        {
            get
            {
                return musicsviewbuydate;
            }
            set
            {
                musicsviewbuydate = value;
                this.OnPropertyChanged("MusicsViewBuydate");
            }
        }
        public Boolean musicsViewMediacount { get; set; }
        public Boolean MusicsViewMediacount
        {
            get
            {
                return musicsviewmediacount;
            }
            set
            {
                musicsviewmediacount = value;
                this.OnPropertyChanged("MusicsViewMediacount");
            }
        }
        public Boolean musicsViewArtist { get; set; }
        public Boolean MusicsViewArtist
        {
            get
            {
                return musicsviewartist;
            }
            set
            {
                musicsviewartist = value;
                this.OnPropertyChanged("MusicsViewArtist");
            }
        }
        public Boolean musicsViewFormat { get; set; }
        public Boolean MusicsViewFormat
        {
            get
            {
                return musicsviewformat;
            }
            set
            {
                musicsviewformat = value;
                this.OnPropertyChanged("MusicsViewFormat");
            }
        }
        public Boolean musicsViewRating { get; set; }
        public Boolean MusicsViewRating
        {
            get
            {
                return musicsviewRating;
            }
            set
            {
                musicsviewRating = value;
                this.OnPropertyChanged("MusicsViewRating");
            }
        }
        public Boolean musicsViewBorrower { get; set; }
        public Boolean MusicsViewBorrower
        {
            get
            {
                return musicsviewBorrower;
            }
            set
            {
                musicsviewBorrower = value;
                this.OnPropertyChanged("MusicsViewBorrower");
            }
        }
        public Boolean musicsViewPrice { get; set; }
        public Boolean MusicsViewPrice
        {
            get
            {
                return musicsviewPrice;
            }
            set
            {
                musicsviewPrice = value;
                this.OnPropertyChanged("MusicsViewPrice");
            }
        }
        #endregion

        #region Filme
        /// <summary>
        /// Movie columns use the "movies" prefix; with initialize defaults all thirteen are true,
        /// so GetVisibleMemberCount("Movies") returns 13.
        /// </summary>
        public Boolean moviesViewTitle { get; set; }
        public Boolean MoviesViewTitle
        {
            get
            {
                return moviesviewtitle;
            }
            set
            {
                moviesviewtitle = value;
                this.OnPropertyChanged("MoviesViewTitle");
            }
        }
        public Boolean moviesViewYear { get; set; }
        public Boolean MoviesViewYear
        {
            get
            {
                return moviesviewyear;
            }
            set
            {
                moviesviewyear = value;
                this.OnPropertyChanged("MoviesViewYear");
            }
        }
        public Boolean moviesViewGenre { get; set; }
        public Boolean MoviesViewGenre
        {
            get
            {
                return moviesviewgenre;
            }
            set
            {
                moviesviewgenre = value;
                this.OnPropertyChanged("MoviesViewGenre");
            }
        }
        public Boolean moviesViewLength { get; set; }
        public Boolean MoviesViewLength
        {
            get
            {
                return moviesviewlength;
            }
            set
            {
                moviesviewlength = value;
                this.OnPropertyChanged("MoviesViewLength");
            }
        }
        public Boolean moviesViewCountry { get; set; }
        public Boolean MoviesViewCountry
        {
            get
            {
                return moviesviewcountry;
            }
            set
            {
                moviesviewcountry = value;
                this.OnPropertyChanged("MoviesViewCountry");
            }
        }
        public Boolean moviesViewBuydate { get; set; }
        public Boolean MoviesViewBuydate
        {
            get
            {
                return moviesviewbuydate;
            }
            set
            {
                moviesviewbuydate = value;
                this.OnPropertyChanged("MoviesViewBuydate");
            }
        }
        public Boolean moviesViewMediacount { get; set; }
        public Boolean MoviesViewMediacount
        {
            get
            {
                return moviesviewmediacount;
            }
            set
            {
                moviesviewmediacount = value;
                this.OnPropertyChanged("MoviesViewMediacount");
            }
        }
        public Boolean moviesViewDirector { get; set; }
        public Boolean MoviesViewDirector
        {
            get
            {
                return moviesviewdirector;
            }
            set
            {
                moviesviewdirector = value;
                this.OnPropertyChanged("MoviesViewDirector");
            }
        }
        public Boolean moviesViewFormat { get; set; }
        public Boolean MoviesViewFormat
        {
            get
            {
                return moviesviewformat;
            }
            set
            {
                moviesviewformat = value;
                this.OnPropertyChanged("MoviesViewFormat");
            }
        }
        public Boolean moviesViewRating { get; set; }
        public Boolean MoviesViewRating
        {
            get
            {
                return moviesviewRating;
            }
            set
            {
                moviesviewRating = value;
                this.OnPropertyChanged("MoviesViewRating");
            }
        }
        public Boolean moviesViewBorrower { get; set; }
        public Boolean MoviesViewBorrower
        {
            get
            {
                return moviesviewBorrower;
            }
            set
            {
                moviesviewBorrower = value;
                this.OnPropertyChanged("MoviesViewBorrower");
            }
        }
        public Boolean moviesViewOriginalTitle { get; set; }
        public Boolean MoviesViewOriginalTitle
        {
            get
            {
                return moviesviewOriginalTitle;
            }
            set
            {
                moviesviewOriginalTitle = value;
                this.OnPropertyChanged("MoviesViewOriginalTitle");
            }
        }
        public Boolean moviesViewPrice { get; set; }
        public Boolean MoviesViewPrice
        {
            get
            {
                return moviesviewPrice;
            }
            set
            {
                moviesviewPrice = value;
                this.OnPropertyChanged("MoviesViewPrice");
            }
        }
        #endregion

        #endregion

        #region CoverSettings
        /// <summary>
        /// Changing the width raises only CoverWidth, because no other property here derives from
        /// it.
        /// </summary>
        public int CoverWidth
        {
            get
            {
                return coverwidth;
            }
            set
            {
                coverwidth = value;
                OnPropertyChanged("CoverWidth");
            }
        }
        /// <summary>
        /// Changing the height raises RowHeight as well, because RowHeight is computed from
        /// coverheight and has no setter of its own to raise it.
        /// </summary>
        public int CoverHeight
        {
            get
            {
                return coverheight;
            }
            set
            {
                coverheight = value;
                OnPropertyChanged("CoverHeight");
                // Without this second notification, rows bound to RowHeight would keep the old
                // height; e.g. a new height of 120 gives rows of 135.
                OnPropertyChanged("RowHeight");
            }
        }
        /// <summary>
        /// Computed on each read as cover height plus 15 pixels of extra room; the default 85 gives
        /// 100.
        /// </summary>
        public int RowHeight
        {
            get
            {
                return coverheight + 15;
            }
        }
        /// <summary>
        /// Wraps the static CoverTitle, which initialize sets to false.
        /// </summary>
        public Boolean ShowCoverTitle
        {
            get
            {
                return CoverTitle;
            }
            set
            {
                CoverTitle = value;
                OnPropertyChanged("ShowCoverTitle");
            }
        }
        #endregion

        #region Import Extensions
        /// <summary>
        /// Semicolon-separated extensions without leading dots; initialize replaces the empty start
        /// value with sixteen media extensions.
        /// </summary>
        public static string fileTypes = String.Empty;
        public string FileTypes
        {
            get
            {
                return fileTypes;
            }
            set
            {
                fileTypes = value;
                OnPropertyChanged("FileTypes");
            }
        }
        #endregion

        #region Registration
        /// <summary>
        /// Registration name, key and flag are shared statics that start empty or false, and
        /// initialize resets them the same way.
        /// </summary>
        public static string registrationName = String.Empty;
        public string RegistrationName
        {
            get { return registrationName; }
            set
            {
                registrationName = value;
                OnPropertyChanged("RegistrationName");
            }
        }
        public static string registrationKey = String.Empty;
        public string RegistrationKey
        {
            get { return registrationKey; }
            set
            {
                registrationKey = value;
                OnPropertyChanged("RegistrationKey");
            }
        }
        /// <summary>
        /// Registration state is a plain stored flag; nothing here derives it from the name or key,
        /// so it changes only when assigned.
        /// </summary>
        public static bool isRegistered = false;
        public bool IsRegistered
        {
            get { return isRegistered; }
            set
            {
                isRegistered = value;
                OnPropertyChanged("IsRegistered");
            }
        }
        #endregion

        /// <summary>
        /// Counts how many column flags of one media type are on, by scanning the public fields for
        /// Boolean statics whose name starts with the lowercased type; e.g. "Books" becomes "books"
        /// and matches the thirteen booksview fields, so after initialize it returns 12 unless
        /// booksvieworiginaltitle is also true.
        /// </summary>
        public static int GetVisibleMemberCount(string type)
        {
            Type t = typeof(Preferences);
            // Without binding flags, GetFields returns the public fields only, static and instance
            // alike; the auto-properties' backing fields are private, so booksViewTitle and its
            // kind are never counted.
            FieldInfo[] Member = t.GetFields();

            int memberCount = 0;
            foreach(FieldInfo fi in Member)
            {
                // The prefix test is case-sensitive, so column fields must stay lowercase at the
                // start; a prefix such as "is" would also match the import flags.
                if (fi.FieldType == typeof(System.Boolean) && fi.Name.StartsWith(type.ToLower()))
                {
                    // GetValue with null works because every public Boolean field here is static.
                    if ((bool)fi.GetValue(null) == true)
                        memberCount++;
                }
            }
            return memberCount;
        }

        /// <summary>
        /// Handler list behind PropertyChanged; add and remove go through this field so that they
        /// can be synchronized.
        /// </summary>
        private PropertyChangedEventHandler cn;
        /// <summary>
        /// The Synchronized option makes each add and remove lock on this instance, so concurrent
        /// subscriptions do not lose handlers.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { cn += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { cn -= value; }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name on this instance, and does nothing
        /// when no handler is attached.
        /// </summary>
        private void OnPropertyChanged(string info)
        {
            // With no subscribers the field is null, and invoking it would throw, so the check is
            // needed before the call.
            if (cn != null)
            {
                cn(this, new PropertyChangedEventArgs(info));
            }
        }
	}
}
