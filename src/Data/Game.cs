/*
 * Game is a serializable catalog entry. Its game fields live in the inherited DataContainer
 * dictionary under "Data..." keys, and Screenshots and _govRating are kept as plain fields. Each
 * getter turns a missing or null value into String.Empty, or false for the two flags, and each
 * setter stores the value and raises a change notification with the property's own name. The
 * exchange methods drive a second dictionary keyed by localized field names.
 * CreateExchangeContainer lays out the empty slots, UpdateExchangeContainer copies current values
 * into them after the base class's fields, and SubmitExchangeContainer writes them back in the
 * same base-then-game order.
 */
using System;
using System.Collections.ObjectModel;
using MediaBase.Manager;
using MediaBase.Manager.RatingManager;
using WPFLocalizeExtension.Extensions;
using MediaBase.Data;

namespace MediaBase.Data
{
    [Serializable]
    public class Game : EntryBase
    {
        public Game()
        {
            // The constructor builds the exchange slots at once, so Update and Submit can index
            // them on a new Game. Screenshots is already set by its field initializer when this
            // runs.
            CreateExchangeContainer();
        }

        #region Game Variables

        /// <summary>
        /// This is the pattern for every string property below. The getter reads one DataContainer
        /// key and never returns null, and the setter writes that same key.
        /// </summary>
        public String ProductKey
        {
            get
            {
                // Both tests are needed. A key that is absent and a key holding null each give
                // String.Empty. A stored value that is not a string makes the cast throw
                // InvalidCastException.
                if (DataContainer.ContainsKey("DataProductKey") && DataContainer["DataProductKey"] != null)
                {
                    return (String)DataContainer["DataProductKey"];
                }
                return String.Empty;
            }

            set
            {
                // The value is stored as given, including null, which the getter later reports as
                // String.Empty. The notification carries the property name, not the container key.
                DataContainer["DataProductKey"] = value;
                NotifyPropertyChanged("ProductKey");
            }
        }

        public String Developer
        {
            get
            {
                if (DataContainer.ContainsKey("DataDeveloper") && DataContainer["DataDeveloper"] != null)
                {
                    return (String)DataContainer["DataDeveloper"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataDeveloper"] = value;
                NotifyPropertyChanged("Developer");
            }
        }

        public String Publisher
        {
            get
            {
                if (DataContainer.ContainsKey("DataPublisher") && DataContainer["DataPublisher"] != null)
                {
                    return (String)DataContainer["DataPublisher"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataPublisher"] = value;
                NotifyPropertyChanged("Publisher");
            }
        }

        /// <summary>
        /// The property name and the key differ, so change listeners see "IsIndiziert" while the
        /// stored key is "DataIndexed".
        /// </summary>
        public bool IsIndiziert
        {
            get
            {
                Boolean result = false;
                if (DataContainer.ContainsKey("DataIndexed") && DataContainer["DataIndexed"] != null)
                {
                    // TryParse leaves result false on failure. The boxed value true gives "True",
                    // which parses to true, and any other text such as "yes" reads as false.
                    Boolean.TryParse(DataContainer["DataIndexed"].ToString(), out result);
                }
                return result;
            }

            set
            {
                // A boxed bool is stored, not a string. The getter goes through ToString and
                // TryParse, so a string "True" put here by other code reads the same way.
                DataContainer["DataIndexed"] = value;
                NotifyPropertyChanged("IsIndiziert");
            }
        }

        /// <summary>
        /// The getter returns only _govRating and never reads "DataGovRating". Null clears the
        /// rating. A rating with Locale "DE" and RestrictionAge 12 is stored as "DE:12".
        /// </summary>
        public RatingEntry GovRating
        {
            get { return _govRating; }
            set
            {
                // The container is updated before the field, and the notification comes after
                // both, so handlers see the field and the stored string agree.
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
                {
                    return (String)DataContainer["DataTrailer"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataTrailer"] = value;
                NotifyPropertyChanged("Trailer");
            }
        }

        /// <summary>
        /// Inside Game the simple name System means this property. A fully qualified System.* name
        /// in this class would need the global:: prefix.
        /// </summary>
        public String System
        {
            get
            {
                if (DataContainer.ContainsKey("DataSystem") && DataContainer["DataSystem"] != null)
                {
                    return (String)DataContainer["DataSystem"];
                }
                return String.Empty;
            }
            
            set
            {
                DataContainer["DataSystem"] = value;
                NotifyPropertyChanged("System");
            }
        }
        public String Difficulty
        {
            get
            {
                if (DataContainer.ContainsKey("DataDifficulty") && DataContainer["DataDifficulty"] != null)
                {
                    return (String)DataContainer["DataDifficulty"];
                }
                return String.Empty;
            }
            
            set
            {
                DataContainer["DataDifficulty"] = value;
                NotifyPropertyChanged("Difficulty");
            }
        }

        /// <summary>
        /// This reads like IsIndiziert but under "DataCompleted". A missing or non-boolean value
        /// gives false.
        /// </summary>
        public bool IsCompleted {
            get
            {
                Boolean result = false;
                if (DataContainer.ContainsKey("DataCompleted") && DataContainer["DataCompleted"] != null)
                {
                    Boolean.TryParse(DataContainer["DataCompleted"].ToString(), out result);
                }
                return result;
            }
            set
            {
                DataContainer["DataCompleted"] = value;
                NotifyPropertyChanged("IsCompleted");
            }
        }
        public String HighScore
        {
            get
            {
                if (DataContainer.ContainsKey("DataHighScore") && DataContainer["DataHighScore"] != null)
                {
                    return (String)DataContainer["DataHighScore"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataHighScore"] = value;
                NotifyPropertyChanged("HighScore");
            }
        }

        public String AddHardware
        {
            get
            {
                if (DataContainer.ContainsKey("DataAddHardware") && DataContainer["DataAddHardware"] != null)
                {
                    return (String)DataContainer["DataAddHardware"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataAddHardware"] = value;
                NotifyPropertyChanged("AddHardware");
            }
        }

        public String Cheats
        {
            get
            {
                if (DataContainer.ContainsKey("DataCheats") && DataContainer["DataCheats"] != null)
                {
                    return (String)DataContainer["DataCheats"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataCheats"] = value;
                NotifyPropertyChanged("Cheats");
            }
        }

        public String Player
        {
            get
            {
                if (DataContainer.ContainsKey("DataPlayer") && DataContainer["DataPlayer"] != null)
                {
                    return (String)DataContainer["DataPlayer"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataPlayer"] = value;
                NotifyPropertyChanged("Player");
            }
        }

        public String SystemReq
        {
            get
            {
                if (DataContainer.ContainsKey("DataSystemReq") && DataContainer["DataSystemReq"] != null)
                {
                    return (String)DataContainer["DataSystemReq"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataSystemReq"] = value;
                NotifyPropertyChanged("SystemReq");
            }
        }

        /// <summary>
        /// This holds the RatingEntry object that GovRating returns. DataContainer keeps only its
        /// "Locale:RestrictionAge" text.
        /// </summary>
        private RatingEntry _govRating;
        /// <summary>
        /// This public field is outside DataContainer, and the exchange methods never read or write
        /// it.
        /// </summary>
        public ObservableCollection<Byte[]> Screenshots = new ObservableCollection<Byte[]>();

        #endregion

        #region ExchangeMethods

        public override string getCategory()
        {
            // The category is the localized text for "Games", so its value depends on the active
            // language resources.
            return LocalizeName("Games");
        }

        /// <summary>
        /// This makes one slot per base and game field, all set to String.Empty. The keys are
        /// localized names, so Update and Submit must build their keys with the same LocalizeName
        /// calls.
        /// </summary>
        public override void CreateExchangeContainer()
        {
            // Clearing first lets a repeated call rebuild the slots instead of keeping entries
            // from an earlier build.
            ExchangeContainer.Clear();
            
            ExchangeContainer.Add(LocalizeName("DataTitle"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataOriginalTitle"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataGenre"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSummary"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataDeveloper"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPublisher"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataYear"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataFormat"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataCountry"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataVersion"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataReleaseDate"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataMediaCount"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataLanguage"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataGovRating"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataIndexed"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataBuyDate"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPrice"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPosition"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataEAN"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataProductKey"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataBorrower"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataNotes"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSeen"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataRating"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataCompleted"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataHighScore"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPlayer"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSystemReq"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataAddHardware"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataDifficulty"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSystem"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataWebsite"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataTrailer"), String.Empty);
        }

        public override void UpdateExchangeContainer()
        {
            // The base fields are filled first, then the game fields. Because each getter returns
            // String.Empty for missing data, no slot written here holds null, except the two
            // flags, which go through BoolToString.
            base.UpdateExchangeContainer();
            ExchangeContainer[LocalizeName("DataProductKey")] = ProductKey;
            ExchangeContainer[LocalizeName("DataDeveloper")] = Developer;
            ExchangeContainer[LocalizeName("DataPublisher")] = Publisher;
            // Both go through BoolToString and are read back through StringToBool in Submit.
            ExchangeContainer[LocalizeName("DataIndexed")] = BoolToString(IsIndiziert);
            ExchangeContainer[LocalizeName("DataCompleted")] = BoolToString(IsCompleted);
            ExchangeContainer[LocalizeName("DataHighScore")] = HighScore;
            ExchangeContainer[LocalizeName("DataPlayer")] = Player;
            ExchangeContainer[LocalizeName("DataSystemReq")] = SystemReq;
            ExchangeContainer[LocalizeName("DataAddHardware")] = AddHardware;
            ExchangeContainer[LocalizeName("DataDifficulty")] = Difficulty;
            ExchangeContainer[LocalizeName("DataSystem")] = System;
            // When GovRating is null, this slot keeps whatever it already held, which is
            // String.Empty right after CreateExchangeContainer.
            if (GovRating != null)
            {
                ExchangeContainer[LocalizeName("DataGovRating")] = GovRating.Locale + ":" + GovRating.RestrictionAge;
            }
            ExchangeContainer[LocalizeName("DataTrailer")] = Trailer;
        }

        public override void SubmitExchangeContainer()
        {
            // The base fields are written back first. GovRating and Screenshots are not read from
            // the container here, so editing their slots changes nothing.
            base.SubmitExchangeContainer();
            ProductKey = ExchangeContainer[LocalizeName("DataProductKey")];
            Developer = ExchangeContainer[LocalizeName("DataDeveloper")];
            Publisher = ExchangeContainer[LocalizeName("DataPublisher")];
            // The text is turned back into a bool, and the IsIndiziert setter then stores it as a
            // boxed bool.
            IsIndiziert = StringToBool(ExchangeContainer[LocalizeName("DataIndexed")]);
            Trailer = ExchangeContainer[LocalizeName("DataTrailer")];
            IsCompleted = StringToBool(ExchangeContainer[LocalizeName("DataCompleted")]);
            HighScore = ExchangeContainer[LocalizeName("DataHighScore")];
            Player = ExchangeContainer[LocalizeName("DataPlayer")];
            SystemReq = ExchangeContainer[LocalizeName("DataSystemReq")];
            AddHardware = ExchangeContainer[LocalizeName("DataAddHardware")];
            Difficulty = ExchangeContainer[LocalizeName("DataDifficulty")];
            System = ExchangeContainer[LocalizeName("DataSystem")];
        }

        #endregion

        /// <summary>
        /// The clone gets its own Screenshots collection, so adding or removing shots on it leaves
        /// the original list alone. The byte arrays themselves are shared, DataContainer is copied,
        /// and all other fields are copied shallowly.
        /// </summary>
        public Game Clone()
        {
            // The result of CloneEntry is cast to Game, which holds only if CloneEntry returns an
            // object of the same runtime type as this entry.
            Game NEWGAME = (Game)CloneEntry();
            NEWGAME.Screenshots = new ObservableCollection<byte[]>();
            // The shots are added in the original order, so indices match between the clone and
            // the original.
            foreach (byte[] shot in Screenshots)
            {
                NEWGAME.Screenshots.Add(shot);
            }
            
            return NEWGAME;
        }

    }
}
