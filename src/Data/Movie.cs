/*
 * Holds the movie-specific fields of a media entry on top of EntryBase. Most properties read and
 * write values in the shared DataContainer under keys such as "DataDirector", return an empty
 * string or false when a key is missing or null, and raise a change notification on every set. The
 * audio format and subtitle lists live in fields instead, and the rating object is kept in a field
 * and also written to DataContainer as text. The exchange-container methods move these values to
 * and from a table keyed by localized field names, with lists read back by splitting on a
 * backslash. Clone copies the lists so that a clone can be edited on its own.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MediaBase.Manager.RatingManager;

namespace MediaBase.Data
{
    /// <summary>
    /// Serializable, so every field here, including the two lists and the rating, goes into the
    /// serialized form along with EntryBase's state.
    /// </summary>
    [Serializable()]
    public class Movie : EntryBase
    {
        /// <summary>
        /// The GovRating getter returns only this field; it is not rebuilt from the "DataGovRating"
        /// text in DataContainer.
        /// </summary>
        private RatingEntry _govRating = null;

        public String RegionalCode
        {
            get
            {
                // A missing key and a null value both read as an empty string, so callers never
                // get null from these text getters; a stored value that is not a string throws on
                // the cast.
                if (DataContainer.ContainsKey("DataRegionalCode") && DataContainer["DataRegionalCode"] != null)
                    return (String)DataContainer["DataRegionalCode"];
                else return String.Empty;
            }
            set
            {
                DataContainer["DataRegionalCode"] = value;
                NotifyPropertyChanged("RegionalCode");
            }
        }
        public Boolean IsIndiziert
        {
            get
            {
                Boolean result = false;
                // The value is parsed from its text form, so a stored Boolean true and the strings
                // "True" or "true" all read as true; text that does not parse leaves result false.
                if (DataContainer.ContainsKey("DataIndexed") && DataContainer["DataIndexed"] != null)
                {
                    Boolean.TryParse(DataContainer["DataIndexed"].ToString(), out result);
                }
                return result;
            }
            set
            {
                // Stores the Boolean itself rather than text; the getter's ToString and TryParse
                // turn it back into the same value.
                DataContainer["DataIndexed"] = value;
                NotifyPropertyChanged("IsIndiziert");
            }
        }
        public String AspectRatio
        {
            get
            {
                if (DataContainer.ContainsKey("DataAspectRatio") && DataContainer["DataAspectRatio"] != null)
                    return (String)DataContainer["DataAspectRatio"];
                else return String.Empty;
            }
            set
            {
                DataContainer["DataAspectRatio"] = value;
                NotifyPropertyChanged("AspectRatio");
            }
        }
        /// <summary>
        /// Backed by a field, not DataContainer, so assigning it leaves DataContainer untouched.
        /// </summary>
        public ObservableCollection<String> AudioFormat
        {
            get { return _audioFormat; }
            set
            {
                // Replacing the whole collection raises this notification; adding to or removing
                // from it raises the collection's own change events instead.
                _audioFormat = value;
                NotifyPropertyChanged("AudioFormat");
            }
        }
        public ObservableCollection<String> SubTitles
        {
            get { return _subTitles; }
            set
            {
                _subTitles = value;
                NotifyPropertyChanged("SubTitles");
            }
        }
        public String Director
        {
            get
            {
                if (DataContainer.ContainsKey("DataDirector") && DataContainer["DataDirector"] != null)
                    return (String)DataContainer["DataDirector"];
                else return String.Empty;
            }
            set
            {
                DataContainer["DataDirector"] = value;
                NotifyPropertyChanged("Director");
            }
        }
        public String Length
        {
            get
            {
                if (DataContainer.ContainsKey("DataLength") && DataContainer["DataLength"] != null)
                    return (String)DataContainer["DataLength"];
                else return String.Empty;
            }
            set
            {
                DataContainer["DataLength"] = value;
                NotifyPropertyChanged("Length");
            }
        }
        public String Studio
        {
            get
            {
                if (DataContainer.ContainsKey("DataStudio") && DataContainer["DataStudio"] != null)
                    return (String)DataContainer["DataStudio"];
                else return String.Empty;
            }
            set
            {
                DataContainer["DataStudio"] = value;
                NotifyPropertyChanged("Studio");
            }
        }
        public String Actors
        {
            get
            {
                if (DataContainer.ContainsKey("DataActors") && DataContainer["DataActors"] != null)
                    return (String)DataContainer["DataActors"];
                else return String.Empty;
            }
            set
            {
                DataContainer["DataActors"] = value;
                NotifyPropertyChanged("Actors");
            }
        }

        public RatingEntry GovRating
        {
            get { return _govRating; }
            set
            {
                // Null clears the rating. Stored as locale and age joined by a colon, so a locale
                // "de" with age 16 is stored as "de:16".
                DataContainer["DataGovRating"] = value == null ? null : value.Locale + ":" + value.RestrictionAge;
                _govRating = value;
                NotifyPropertyChanged("GovRating");
            }
        }

        public String Trailer
        {
            get
            {
                if (DataContainer.ContainsKey("DataTrailer") && DataContainer["DataTrailer"] != null)
                    return (String)DataContainer["DataTrailer"];
                else
                    return String.Empty;
            }
            set
            {
                DataContainer["DataTrailer"] = value;
                NotifyPropertyChanged("Trailer");
            }
        }

        /// <summary>
        /// The category label for movies, localized from the name "Movies".
        /// </summary>
        public override String getCategory() { return LocalizeName("Movies"); }

        /// <summary>
        /// Both lists start empty, so the getters do not return null on a new movie.
        /// </summary>
        private ObservableCollection<String> _audioFormat = new ObservableCollection<string>();
        private ObservableCollection<String> _subTitles = new ObservableCollection<string>();
        public Movie()
        {
            // The exchange table is filled with empty slots at construction, so
            // SubmitExchangeContainer can read every key.
            CreateExchangeContainer();
        }
        public override void CreateExchangeContainer()
        {
            // Clearing first lets this run again on the same object without adding a key twice.
            ExchangeContainer.Clear();
            // Every slot starts as an empty string. The keys are localized names, so a slot must
            // be read and written through the same LocalizeName call.
            ExchangeContainer.Add(LocalizeName("DataTitle"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataOriginalTitle"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataGenre"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataActors"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataDirector"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSummary"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataStudio"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataYear"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataCountry"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataAudioformats"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSubtitles"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataFormat"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataLength"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataAspectRatio"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataVersion"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataReleaseDate"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataMediaCount"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataLanguage"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataRegionalCode"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataGovRating"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataIndexed"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataBuyDate"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPrice"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPosition"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataEAN"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataBorrower"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataNotes"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSeen"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataRating"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataWebsite"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataTrailer"), String.Empty);
        }
        public override void UpdateExchangeContainer()
        {
            // Base fields are written first, and the lines below then set the movie fields.
            base.UpdateExchangeContainer();
            ExchangeContainer[LocalizeName("DataDirector")] = Director;
            ExchangeContainer[LocalizeName("DataLength")] = Length;
            ExchangeContainer[LocalizeName("DataStudio")] = Studio;
            ExchangeContainer[LocalizeName("DataActors")] = Actors;
            ExchangeContainer[LocalizeName("DataRegionalCode")] = RegionalCode;
            // The flag goes in as text through BoolToString and is read back with StringToBool in
            // SubmitExchangeContainer.
            ExchangeContainer[LocalizeName("DataIndexed")] = BoolToString(IsIndiziert);
            ExchangeContainer[LocalizeName("DataAspectRatio")] = AspectRatio;

            // With no rating, the slot keeps what it held before, which is an empty string right
            // after CreateExchangeContainer. With a rating, it holds the same "locale:age" text
            // the setter writes.
            if (GovRating != null)
            {
                ExchangeContainer[LocalizeName("DataGovRating")] = GovRating.Locale + ":" + GovRating.RestrictionAge;
            }
            ExchangeContainer[LocalizeName("DataAudioformats")] = CollectionToString(AudioFormat);
            ExchangeContainer[LocalizeName("DataSubtitles")] = CollectionToString(SubTitles);
            ExchangeContainer[LocalizeName("DataTrailer")] = Trailer;
        }
        public override void SubmitExchangeContainer()
        {
            // Base values are applied first, then each movie field from its slot; each setter
            // raises its own change notification.
            base.SubmitExchangeContainer();
            Director = ExchangeContainer[LocalizeName("DataDirector")];
            Length = ExchangeContainer[LocalizeName("DataLength")];
            Studio = ExchangeContainer[LocalizeName("DataStudio")];
            Actors = ExchangeContainer[LocalizeName("DataActors")];
            RegionalCode = ExchangeContainer[LocalizeName("DataRegionalCode")];
            IsIndiziert = StringToBool(ExchangeContainer[LocalizeName("DataIndexed")]);
            AspectRatio = ExchangeContainer[LocalizeName("DataAspectRatio")];
            Trailer = ExchangeContainer[LocalizeName("DataTrailer")];

            // The lists are cleared and refilled in place, so the existing collection objects stay
            // the same. Splitting on a single backslash and dropping empty pieces turns
            // "DTS\Dolby" into two items and an empty slot into none.
            AudioFormat.Clear();
            foreach (String item in ExchangeContainer[LocalizeName("DataAudioformats")].Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries))
            {
                AudioFormat.Add(item);
            }

            SubTitles.Clear();
            foreach (String item in ExchangeContainer[LocalizeName("DataSubtitles")].Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries))
            {
                SubTitles.Add(item);
            }
        }

        #region Collections

        /// <summary>
        /// Fills the given collection, or a new one when null is passed, from the
        /// backslash-separated text under key. A missing or null value returns the collection
        /// unchanged, without clearing it.
        /// </summary>
        public ObservableCollection<String> CreateCollection(String key, ObservableCollection<String> collection)
        {
            if (collection == null)
                collection = new ObservableCollection<String>();

            if (DataContainer.ContainsKey(key) && DataContainer[key] != null)
            {
                // Any exception is swallowed, so items added before a failure stay in the
                // collection.
                try
                {
                    collection.Clear();
                    // Empty pieces are dropped, so the text "\German\English\" yields the two
                    // items German and English.
                    String[] arr = DataContainer[key].ToString().Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (String item in arr)
                    {
                        collection.Add(item);
                    }
                }
                catch (Exception) { }
            }
            return collection;
        }

        #endregion
        /// <summary>
        /// CloneEntry shares every reference field but DataContainer with the original. The two lists are
        /// replaced with copies, so editing the clone's formats or subtitles leaves the original's
        /// lists untouched.
        /// </summary>
        public Movie Clone()
        {
            Movie clonedItem = (Movie)CloneEntry();
            clonedItem.AudioFormat = new ObservableCollection<string>();
            clonedItem.SubTitles = new ObservableCollection<string>();
            // A null list on the original gives the clone an empty list rather than null.
            if (AudioFormat != null)
                foreach (String str in AudioFormat)
                {
                    clonedItem.AudioFormat.Add(str);
                }
            if (SubTitles != null)
                foreach (String str in SubTitles)
                {
                    clonedItem.SubTitles.Add(str);
                }

            return clonedItem;
        }
    }
}
