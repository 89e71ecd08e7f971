/*
 * Models a music entry on top of EntryBase. Most fields live as strings in the inherited
 * DataContainer under fixed "Data..." keys, while the songs are kept as an ObservableCollection of
 * Song objects. Each string property's getter turns a missing or null value into an empty string,
 * and its setter raises a change notification under the property's own name. For editing, the
 * entry mirrors its fields into ExchangeContainer, keyed by localized field names.
 * CreateExchangeContainer lays out the keys, UpdateExchangeContainer copies current values in, and
 * SubmitExchangeContainer writes edited values back, rebuilding the songs from their text form.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace MediaBase.Data {
    /// <summary>
    /// the data type "Music" extends EntryBase
    /// </summary>
    [Serializable]
    public class Music : EntryBase {
        /// <summary>
        /// Values are read with a cast to string, so anything stored under DataArtist must be a
        /// string or null; any other type would make the cast throw.
        /// </summary>
        public string Artist {
            get {
                if (DataContainer.ContainsKey("DataArtist") &&
                    DataContainer["DataArtist"] != null) {
                    return (string) DataContainer["DataArtist"];
                } else {
                    return string.Empty;
                }
            } set {
                // Assigning null stores null, which the getter then reports as an empty string.
                DataContainer["DataArtist"] = value;
                this.NotifyPropertyChanged("Artist");
            }
        }

        /// <summary>
        /// Not stored in DataContainer. It is a separate auto-property that the constructor sets to
        /// an empty collection and Clone replaces with a new one.
        /// </summary>
        public ObservableCollection<Song> Songlist {
            get;
            set;
        }

        public string Label {
            get {
                if (DataContainer.ContainsKey("DataLabel") &&
                    DataContainer["DataLabel"] != null) {
                    return (string) DataContainer["DataLabel"];
                } else {
                    return string.Empty;
                }
            } set {
                DataContainer["DataLabel"] = value;
                this.NotifyPropertyChanged("Label");
            }
        }

        /// <summary>
        /// Length is kept as free text and is never parsed as a duration here.
        /// </summary>
        public string Length {
            get {
                if (DataContainer.ContainsKey("DataLength") &&
                    DataContainer["DataLength"] != null) {
                    return (string) DataContainer["DataLength"];
                } else {
                    return string.Empty;
                }
            } set {
                DataContainer["DataLength"] = value;
                this.NotifyPropertyChanged("Length");
            }
        }

        public string Composer {
            get {
                if (DataContainer.ContainsKey("DataComposer") &&
                    DataContainer["DataComposer"] != null) {
                    return (string)DataContainer["DataComposer"];
                } else {
                    return string.Empty;
                }
            }
            set {
                DataContainer["DataComposer"] = value;
                this.NotifyPropertyChanged("Composer");
            }
        }

        public string Producer {
            get {
                if (DataContainer.ContainsKey("DataProducer") &&
                    DataContainer["DataProducer"] != null) {
                    return (string)DataContainer["DataProducer"];
                } else {
                    return string.Empty;
                }
            }
            set {
                DataContainer["DataProducer"] = value;
                this.NotifyPropertyChanged("Producer");
            }
        }

        public string Mixer {
            get {
                if (DataContainer.ContainsKey("DataMixer") &&
                    DataContainer["DataMixer"] != null) {
                    return (string)DataContainer["DataMixer"];
                } else {
                    return string.Empty;
                }
            }
            set {
                DataContainer["DataMixer"] = value;
                this.NotifyPropertyChanged("Mixer");
            }
        }

        /// <summary>
        /// getter for category
        /// </summary>
        /// <returns>localized name of the category</returns>
        public override string getCategory() {
            // The category is the localized form of "Music", so it depends on the current
            // localization.
            return LocalizeName("Music");
        }
        /// <summary>
        /// Acts as a filter test. An empty title or an entry without songs always passes. Otherwise
        /// any song whose name contains the title, ignoring case, matches: "intro" matches a song
        /// named "The Intro".
        /// </summary>
        public bool includesSongTitle(string title) {
            if (title == string.Empty || this.Songlist.Count == 0) {
                return true;
            }
            for (int i = 0; i < this.Songlist.Count; i++) {
                // Songs with a null name are skipped. ToLower on both sides makes the comparison
                // case-insensitive.
                if (Songlist[i].Name != null &&
                    Songlist[i].Name.ToLower().Contains(title.ToLower())) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// constructor
        /// </summary>
        public Music() : base() {
            // Songlist has to exist before UpdateExchangeContainer or SubmitExchangeContainer run,
            // because both use it without a null check.
            this.Songlist = new ObservableCollection<Song>();
            // Fills the exchange container with empty values, so every key that Submit reads is
            // present from the start.
            CreateExchangeContainer();
        }
        /// <summary>
        /// creates the exchange container
        /// </summary>
        public override void CreateExchangeContainer() {
            // Clearing first lets this method run again without the Adds colliding with keys left
            // over from before.
            ExchangeContainer.Clear();
            // The keys are localized display names, so Update and Submit must look them up through
            // the same LocalizeName calls. A key dropped here but still read there would not be
            // found.
            ExchangeContainer.Add(LocalizeName("DataTitle"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataOriginalTitle"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataGenre"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataArtist"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataSummary"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataLabel"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataSonglist"), string.Empty);

            ExchangeContainer.Add(LocalizeName("DataYear"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataFormat"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataLength"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataVersion"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataReleaseDate"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataMediaCount"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataLanguage"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBuyDate"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataPrice"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataPosition"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataEAN"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBorrower"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataComposer"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataProducer"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataMixer"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataNotes"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataSeen"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataRating"), string.Empty);

            ExchangeContainer.Add(LocalizeName("DataWebsite"), string.Empty);
        }
        /// <summary>
        /// updates the exchange container
        /// </summary>
        public override void UpdateExchangeContainer() {
            // Base fields are filled first, then the music-specific ones. The song list is
            // flattened into one string by CollectionToString.
            base.UpdateExchangeContainer();
            this.ExchangeContainer[LocalizeName("DataArtist")] = this.Artist;
            this.ExchangeContainer[LocalizeName("DataLabel")] = this.Label;
            this.ExchangeContainer[LocalizeName("DataLength")] = this.Length;
            this.ExchangeContainer[LocalizeName("DataComposer")] = this.Composer;
            this.ExchangeContainer[LocalizeName("DataProducer")] = this.Producer;
            this.ExchangeContainer[LocalizeName("DataMixer")] = this.Mixer;
            this.ExchangeContainer[LocalizeName("DataSonglist")] = CollectionToString(this.Songlist);
        }
        /// <summary>
        /// submits the exchange container
        /// </summary>
        public override void SubmitExchangeContainer() {
            // Base fields are applied before the music fields, in the same order that
            // UpdateExchangeContainer uses.
            base.SubmitExchangeContainer();
            this.Artist = ExchangeContainer[LocalizeName("DataArtist")];
            this.Label = ExchangeContainer[LocalizeName("DataLabel")];
            this.Length = ExchangeContainer[LocalizeName("DataLength")];
            this.Composer = ExchangeContainer[LocalizeName("DataComposer")];
            this.Producer = ExchangeContainer[LocalizeName("DataProducer")];
            this.Mixer = ExchangeContainer[LocalizeName("DataMixer")];
            // The list is rebuilt from the text rather than merged, so Song objects from before
            // the submit are no longer in this entry's list.
            this.Songlist.Clear();
            // Each non-empty piece becomes one Song, read back as CollectionToString writes it:
            // "Intro//3:10\Outro" gives ("Intro","3:10") and ("Outro").
            string[] songList = this.ExchangeContainer[LocalizeName("DataSonglist")].Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            foreach(string song in songList) {
                // Splitting with None keeps empty parts. "A//" yields two parts and becomes
                // Song("A", ""), while "A//B//C" yields three parts and becomes a single Song
                // named by the whole piece.
                string[] parts = song.Split(new[] { "//" }, StringSplitOptions.None);
                this.Songlist.Add(parts.Length == 2 ? new Song(parts[0], parts[1]) : new Song(song));
            }
        }
        /// <summary>
        /// clones the entry
        /// </summary>
        /// <returns>the cloned music object</returns>
        public Music Clone() {
            // CloneEntry copies references, so every reference-typed field but DataContainer stays shared with
            // the original. Only Songlist gets a new collection here, and it still holds the same
            // Song instances.
            Music clone = (Music)this.CloneEntry();
            clone.Songlist = new ObservableCollection<Song>();
            foreach(Song song in this.Songlist) {
                clone.Songlist.Add(song);
            }
            return clone;
        }
    }
}
