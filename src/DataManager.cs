/*
 * Holds the application's media collections, a selected item for most of them, the rating and
 * statistics managers and the user preferences. Collections start empty and can be replaced
 * through their setters. getDataCount totals the media collections, and hitUnregisteredMax
 * compares that total with a fixed item limit that applies while Preferences shows no
 * registration. The class is serializable and raises PropertyChanged through
 * NotifyPropertyChanged.
 */
using System;
using System.Xml.Serialization;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.RatingManager;
using MediaBase.Manager.StatisticsManager;
using MediaBase.Views;
using System.ComponentModel;

namespace MediaBase {
    [Serializable]
    public class DataManager : System.ComponentModel.INotifyPropertyChanged {

        /// <summary>
        /// Not set by the constructor; both marshalers stay null until assigned from outside.
        /// </summary>
        public ObservableCollectionMarshaler ObservableCollectionMarshaler { get; set; }
        public ProgressBarMarshaler ProgressBarMarshaler { get; set; }

        #region DATA

        private SortableObservableCollection<EntryBase> concreteEntry = new SortableObservableCollection<EntryBase>();
        public SortableObservableCollection<EntryBase> ConcreteEntry { get { return concreteEntry; } set { concreteEntry = value; } }

        private SortableObservableCollection<Book> books = new SortableObservableCollection<Book>();
        public SortableObservableCollection<Book> Books { get { return books; } set { books = value; } }
        public Book BookSelected { get; set; }

        private SortableObservableCollection<Movie> movies = new SortableObservableCollection<Movie>();

        public SortableObservableCollection<Movie> Movies {
            get { return movies; }
            // Unlike the other collection setters, this one raises PropertyChanged, so bindings to
            // Movies follow a replaced collection.
            set {
                movies = value;
                NotifyPropertyChanged("Movies");
            }
        }

        public Movie MovieSelected { get; set; }

        private SortableObservableCollection<Music> musics = new SortableObservableCollection<Music>();
        public SortableObservableCollection<Music> Musics { get { return musics; } set { musics = value; } }
        public Music MusicSelected { get; set; }

        private SortableObservableCollection<Software> softwares = new SortableObservableCollection<Software>();
        public SortableObservableCollection<Software> Softwares { get { return softwares; } set { softwares = value; } }
        public Software SoftwareSelected { get; set; }

        private SortableObservableCollection<Game> games = new SortableObservableCollection<Game>();
        public SortableObservableCollection<Game> Games { get { return games; } set { games = value; } }

        private SortableObservableCollection<Person> persons = new SortableObservableCollection<Person>();
        public SortableObservableCollection<Person> Persons { get { return persons; } set { persons = value; } }
        public Person PersonSelected { get; set; }
        public Game GameSelected { get; set; }

        public RatingManager RatingManager { get; set; }
        public StatisticsManager StatisticsManager { get; set; }

        public Preferences Preferences { get; set; }


        /// <summary>
        /// Preferences is stored as given; hitUnregisteredMax dereferences it, so a null value
        /// makes that call throw.
        /// </summary>
        public DataManager(Preferences preferences) {
            RatingManager = new RatingManager();
            StatisticsManager = new StatisticsManager();
            Preferences = preferences;
        }


        #endregion

        #region METHODS

        /// <summary>
        /// Sums books, games, movies, musics and softwares; persons and ConcreteEntry are not
        /// counted. A null collection, possible after a setter was given null, counts as zero.
        /// Example: 10 books, 3 games and 2 movies, with the rest empty, give 15.
        /// </summary>
        public int getDataCount() {
            int count = 0;
            if (books != null) {
                count += books.Count;
            }

            if (games != null) {
                count += games.Count;
            }

            if (movies != null) {
                count += movies.Count;
            }

            if (musics != null) {
                count += musics.Count;
            }

            if (softwares != null) {
                count += softwares.Count;
            }

            return count;
        }

        /// <summary>
        /// True when the total plus i reaches 50 while the user counts as unregistered:
        /// isRegistered is false, or the key is null or blank. Example: 48 items with i = 2 gives
        /// 50 &gt;= 50, so true; 47 with i = 2 gives false. With isRegistered true and a non-blank
        /// key, the result is false at any count.
        /// </summary>
        public bool hitUnregisteredMax(int i) {
            if (!Preferences.isRegistered || Preferences.registrationKey == null || Preferences.registrationKey.Trim() == string.Empty) {
                if (getDataCount() + i >= 50) {
                    return true;
                }
            }
            return false;
        }
        public bool hitUnregisteredMax() {
            return hitUnregisteredMax(0);
        }
        #endregion



        #region INotifyPropertyChanged-Implementation
        /// <summary>
        /// Event, which is rised, when a property has changed
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Method, which is called, when a property changes and the method generates a property event-entry.
        /// </summary>
        /// <param name="info">the property, which causes the event.</param>
        public void NotifyPropertyChanged(string info) {
            // Null when no handler is attached; the event field is NonSerialized, so subscribers
            // are not written out with the object.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion
    }
}
