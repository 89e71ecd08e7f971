/*
 * Holds one catalogue entry as a string-keyed dictionary of values. Typed properties read a key
 * with a Data prefix, fall back to an empty string, zero or false when it is missing, and raise
 * PropertyChanged when set. A second dictionary carries the same fields as text under localized
 * labels. UpdateExchangeContainer fills it from the properties, GetData reads from it, and
 * SubmitExchangeContainer writes it back through the setters, so Update must run before Submit.
 * Cover images are byte arrays that fall back to embedded placeholder pictures, and an entry can
 * be cloned with a dictionary of its own.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;
using System.Windows.Media;
using WPFLocalizeExtension.Extensions;
using WPFLocalizeExtension.BaseExtensions;
using MediaBase.Util;

namespace MediaBase.Data
{
    [Serializable]
    public class EntryBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Values keep the type their setter stored, such as Guid, DateTime, double or bool.
        /// Getters convert through ToString, so a value stored as text reads back as well.
        /// </summary>
        private Dictionary<string, object> dataContainer = new Dictionary<string, object>();
        /// <summary>
        /// Keys are the labels LocalizeName returns, such as the resolved text for DataTitle, so
        /// the same field has a different key under another UI language.
        /// </summary>
        private Dictionary<string, string> exchangeContainer = new Dictionary<string, string>();
        /// <summary>
        /// The Person itself lives only here. DataContainer keeps just its ID, so a copied
        /// dictionary alone does not bring back the borrower.
        /// </summary>
        private Person _borrower;
        /// <summary>
        /// Kept outside DataContainer, so neither exchange method nor the dictionary copy in
        /// CloneEntry touches it.
        /// </summary>
        private System.Windows.Visibility visibility;

        #region Properties
        #region Container objects

        /// <summary>
        /// Assigning replaces the whole dictionary and raises no PropertyChanged for any field.
        /// </summary>
        public Dictionary<string, object> DataContainer
        {
            get
            {
                return this.dataContainer;
            }
            set
            {
                this.dataContainer = value;
            }
        }

        public Dictionary<string, string> ExchangeContainer
        {
            get
            {
                return this.exchangeContainer;
            }
            set
            {
                this.exchangeContainer = value;
            }
        }
        #endregion

        #region easy access properties

        /// <summary>
        /// Like the other string properties, a missing key or null value reads as an empty string.
        /// A stored value that is not a string makes the cast throw InvalidCastException.
        /// </summary>
        public string Filename
        {
            get
            {
                if (DataContainer.ContainsKey("DataFile") && DataContainer["DataFile"] != null)
                    return (string)DataContainer["DataFile"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataFile"] = value;
                NotifyPropertyChanged("Filename");
            }
        }

        /// <summary>
        /// With no DataID, each read returns a new random Guid, so two reads differ. The
        /// constructor stores one, and the setter raises no PropertyChanged.
        /// </summary>
        public Guid ID
        {
            get
            {
                if (DataContainer.ContainsKey("DataID") && DataContainer["DataID"] != null)
                    return new Guid(DataContainer["DataID"].ToString());
                else
                    return Guid.NewGuid();
            }
            set
            {
                DataContainer["DataID"] = value;
            }
        }

        public string Title
        {
            get
            {
                if (DataContainer.ContainsKey("DataTitle") && DataContainer["DataTitle"] != null)
                    return (string)DataContainer["DataTitle"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataTitle"] = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string OriginalTitle
        {
            get
            {
                if (DataContainer.ContainsKey("DataOriginalTitle") && DataContainer["DataOriginalTitle"] != null)
                    return (string)DataContainer["DataOriginalTitle"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataOriginalTitle"] = value;
                NotifyPropertyChanged("OriginalTitle");
            }
        }

        public string Year
        {
            get
            {
                if (DataContainer.ContainsKey("DataYear") && DataContainer["DataYear"] != null)
                    return (string)DataContainer["DataYear"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataYear"] = value;
                NotifyPropertyChanged("Year");
            }
        }
        public DateTime ReleaseDate
        {
            get
            {
                DateTime temp = new DateTime();
                // Indexes without ContainsKey, so a dictionary lacking DataReleaseDate throws
                // KeyNotFoundException; one assigned through DataContainer is an example. Text
                // that does not parse yields DateTime.MinValue.
                if (DataContainer["DataReleaseDate"] != null)
                    DateTime.TryParse(DataContainer["DataReleaseDate"].ToString(), out temp);
                return temp;
            }
            set
            {
                // Stores the DateTime itself. The getter reads it back through ToString and
                // TryParse in the current culture, which keeps whole seconds.
                DataContainer["DataReleaseDate"] = value;
                NotifyPropertyChanged("ReleaseDate");
            }
        }
        public DateTime BuyDate
        {
            get
            {
                DateTime temp = new DateTime();
                // Same rules as ReleaseDate, applied to DataBuyDate.
                if (DataContainer["DataBuyDate"] != null)
                    DateTime.TryParse(DataContainer["DataBuyDate"].ToString(), out temp);
                return temp;
            }
            set
            {
                DataContainer["DataBuyDate"] = value;
                NotifyPropertyChanged("BuyDate");
            }
        }
        /// <summary>
        /// The getter returns only the backing field, not anything rebuilt from DataBorrower. A null
        /// value, an item given back, clears DataBorrower.
        /// </summary>
        public Person Borrower
        {
            get
            {
                return _borrower;
            }
            set
            {
                _borrower = value;
                // The object cast lets null and the ID share one type in the conditional.
                DataContainer["DataBorrower"] = value == null ? null : (object)value.ID;
                NotifyPropertyChanged("Borrower");
            }
        }
        public double Rating
        {
            get
            {
                // Missing or unparsable values read as 0.0. Stored text is parsed in the current
                // culture and is not clamped.
                double rating = 0.0;
                if (DataContainer.ContainsKey("DataRating") && DataContainer["DataRating"] != null)
                    double.TryParse(DataContainer["DataRating"].ToString(), out rating);
                return rating;
            }
            set
            {
                // Clamps to the range 0 to 100 before storing: 120 becomes 100 and -5 becomes 0.
                if (value > 100.0)
                    value = 100.0;
                if (value < 0.0)
                    value = 0.0;

                DataContainer["DataRating"] = value;
                NotifyPropertyChanged("Rating");
            }
        }
        public string Language
        {
            get
            {
                if (DataContainer.ContainsKey("DataLanguage") && DataContainer["DataLanguage"] != null)
                    return (string)DataContainer["DataLanguage"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataLanguage"] = value;
                NotifyPropertyChanged("Language");
            }
        }
        public string Position
        {
            get
            {
                if (DataContainer.ContainsKey("DataPosition") && DataContainer["DataPosition"] != null)
                    return (string)DataContainer["DataPosition"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataPosition"] = value;
                NotifyPropertyChanged("Position");
            }
        }
        public string Price
        {
            get
            {
                if (DataContainer.ContainsKey("DataPrice") && DataContainer["DataPrice"] != null)
                    return (string)DataContainer["DataPrice"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataPrice"] = value;
                NotifyPropertyChanged("Price");
            }
        }
        public string Format
        {
            get
            {
                if (DataContainer.ContainsKey("DataFormat") && DataContainer["DataFormat"] != null)
                    return (string)DataContainer["DataFormat"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataFormat"] = value;
                NotifyPropertyChanged("Format");
            }
        }
        public string Notes
        {
            get
            {
                if (DataContainer.ContainsKey("DataNotes") && DataContainer["DataNotes"] != null)
                    return (string)DataContainer["DataNotes"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataNotes"] = value;
                NotifyPropertyChanged("Notes");
            }
        }
        public string Summary
        {
            get
            {
                if (DataContainer.ContainsKey("DataSummary") && DataContainer["DataSummary"] != null)
                    return (string)DataContainer["DataSummary"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataSummary"] = value;
                NotifyPropertyChanged("Summary");
            }
        }
        public string Website
        {
            get
            {
                if (DataContainer.ContainsKey("DataWebsite") && DataContainer["DataWebsite"] != null)
                    return (string)DataContainer["DataWebsite"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataWebsite"] = value;
                NotifyPropertyChanged("Website");
            }
        }
        public byte[] ProductImageOriginal
        {
            get;
            set;
        }

        public byte[] ProductImageOriginal_NC // NC == No Cover
        {
            get
            {
                // A stored image comes back as the same array, not a copy. Without one, the
                // embedded placeholder is read into a new array on every call, so the result is
                // not null while that resource exists.
                if (ProductImageOriginal != null)
                    return ProductImageOriginal;

                Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                Stream img = a.GetManifestResourceStream("MediaBase.Bitmaps.Embedded.nocover.png");
                
                byte[] Bytes = new byte[img.Length];
                img.Read(Bytes, 0, Bytes.Length);
                img.Close();


                return Bytes;
            }
        }

        public byte[] ProductImageSmall
        {
            get;
            set;
        }

        /// <summary>
        /// Same as ProductImageOriginal_NC but with the small placeholder. ByteArrayConverter picks
        /// between the two by cover height.
        /// </summary>
        public byte[] ProductImageSmall_NC // NC == NoCover
        {
            get
            {
                if (ProductImageSmall != null)
                    return ProductImageSmall;

                Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                Stream img = a.GetManifestResourceStream("MediaBase.Bitmaps.Embedded.nocoverSmall.png");

                byte[] Bytes = new byte[img.Length];
                img.Read(Bytes, 0, Bytes.Length);
                img.Close();


                return Bytes;
            }
        }
        
        public string Country
        {
            get
            {
                if (DataContainer.ContainsKey("DataCountry") && DataContainer["DataCountry"] != null)
                    return (string)DataContainer["DataCountry"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataCountry"] = value;
                NotifyPropertyChanged("Country");
            }
        }

        public string Genre
        {
            get
            {
                if (DataContainer.ContainsKey("DataGenre") && DataContainer["DataGenre"] != null)
                    return (string)DataContainer["DataGenre"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataGenre"] = value;
                NotifyPropertyChanged("Genre");
            }
        }
        public string Version
        {
            get
            {
                if (DataContainer.ContainsKey("DataVersion") && DataContainer["DataVersion"] != null)
                    return (string)DataContainer["DataVersion"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataVersion"] = value;
                NotifyPropertyChanged("Version");
            }
        }

        public string EAN
        {
            get
            {
                if (DataContainer.ContainsKey("DataEAN") && DataContainer["DataEAN"] != null)
                    return (string)DataContainer["DataEAN"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataEAN"] = value;
                NotifyPropertyChanged("EAN");
            }
        }

        public string MediaCount
        {
            get
            {
                if (DataContainer.ContainsKey("DataMediaCount") && DataContainer["DataMediaCount"] != null)
                    return (string)DataContainer["DataMediaCount"];
                else
                    return string.Empty;
            }
            set
            {
                DataContainer["DataMediaCount"] = value;
                NotifyPropertyChanged("MediaCount");
            }
        }

        public bool Seen
        {
            get
            {
                bool seen = false;
                // Parses ToString of the stored value, so a bool reads back through True or False.
                // A localized yes or no text, or anything else, reads as false.
                if (DataContainer.ContainsKey("DataSeen") && DataContainer["DataSeen"] != null)
                    Boolean.TryParse(DataContainer["DataSeen"].ToString(), out seen);
                return seen;
            }
            set
            {
                DataContainer["DataSeen"] = value;
                NotifyPropertyChanged("Seen");
            }
        }

        /// <summary>
        /// Gives the localized yes or no label for ExchangeContainer, and StringToBool reverses it.
        /// </summary>
        protected string BoolToString(bool b)
        {
            if (b == true)
                return LocalizeName("yes");
            else
                return LocalizeName("no");
        }

        protected bool StringToBool(string s)
        {
            // Only an exact match with the localized yes label is true. Empty text, null or a
            // different letter case all give false.
            if (s == LocalizeName("yes"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Joins the items with a backslash and drops the trailing one, so a and b give a\b. Null
        /// or empty input gives an empty string.
        /// </summary>
        protected string CollectionToString(ObservableCollection<string> stringlist)
        {
            String ret = string.Empty;
            if (stringlist != null)
                foreach (var s in stringlist)
                {
                    ret += s + @"\";
                }
            if (ret.Length > 0)
                ret = ret.Substring(0, ret.Length - 1);
            return ret;
        }

        /// <summary>
        /// Each song becomes its Name, then // and its Length when Length is not empty, and songs
        /// are joined by backslashes. Intro with 3:10 and Outro with no length give
        /// Intro//3:10\Outro.
        /// </summary>
        protected string CollectionToString(ObservableCollection<Song> stringlist)
        {
            String ret = string.Empty;
            if (stringlist != null)
                foreach (var s in stringlist)
                {
                    ret += s.Name;
                    if (!String.IsNullOrEmpty(s.Length))
                        ret += @"//" + s.Length;
                    ret += @"\";
                }
            if (ret.Length > 0)
                ret = ret.Substring(0, ret.Length - 1);
            return ret;
        }

        /// <summary>
        /// A shallow copy with a DataContainer of its own, so that a change to the copy, such as a
        /// web look-up, leaves this entry as it is.
        /// </summary>
        protected EntryBase CloneEntry()
        {
            // MemberwiseClone copies ExchangeContainer, the borrower, the image arrays and the
            // PropertyChanged subscribers by reference. Those stay shared, and the clone notifies
            // the same listeners.
            EntryBase clone = (EntryBase)MemberwiseClone();
            clone.DataContainer = new Dictionary<string, object>(DataContainer);
            return clone;
        }

        protected string LocalizeName(string name)
        {
            try
            {
                // Looks up MediaBase:Language: plus the name, such as MediaBase:Language:yes. The
                // out argument replaces name with the resolved text, and if resolution throws, the
                // input comes back unchanged.
                var locExt = new LocTextExtension("MediaBase:Language:" + name);
                locExt.ResolveLocalizedValue(out name);
            }
            catch (Exception)
            {
            }
            return name;
        }
        #endregion
        #endregion

        public string GetData(string key)
        {
            try
            {
                // Adds the Data prefix and localizes, so GetData with Title looks up the label
                // LocalizeName gives for DataTitle. These are the same keys
                // UpdateExchangeContainer writes.
                key = LocalizeName("Data" + key);
            }
            catch
            {
                return string.Empty;
            }
            // Returns an empty string until UpdateExchangeContainer, or an override of it, has
            // filled the key.
            if (key != null && exchangeContainer.Keys.Contains(key) && exchangeContainer[key] != null)
                return exchangeContainer[key];
            else
                return string.Empty;
        }


        #region Provider Manager Category

        /// <summary>
        /// The base entry reports no category, and derived kinds override it.
        /// </summary>
        public virtual string getCategory()
        {
            return string.Empty;
        }
        #endregion

        public System.Windows.Visibility Visibility
        {
            get
            {
                return this.visibility;
            }
            set
            {
                this.visibility = value;
                this.NotifyPropertyChanged("Visibility");
            }
        }
        #region normal constructor/destructor stuff

        /// <summary>
        /// Seeds ID and both dates so their keys exist. The ReleaseDate and BuyDate getters index
        /// the dictionary directly and need these keys.
        /// </summary>
        public EntryBase()
            : base()
        {
            ID = Guid.NewGuid();
            ReleaseDate = DateTime.Now;
            BuyDate = DateTime.Now;
        }
        #endregion

        #region create/update- submit methods

        public virtual void CreateExchangeContainer()
        {
            // do nothing here, it could not be def. yet, because of different types of datacontainers/categories...
        }
        public override string ToString()
        {
            // An entry without a title prints as an empty string.
            return Title;
        }
        public virtual void UpdateExchangeContainer()
        {
            // Every key goes through LocalizeName, so it matches the labels
            // SubmitExchangeContainer and GetData compute only under the same language.
            ExchangeContainer[LocalizeName("DataTitle")] = Title;
            ExchangeContainer[LocalizeName("DataOriginalTitle")] = OriginalTitle;
            ExchangeContainer[LocalizeName("DataGenre")] = Genre;
            ExchangeContainer[LocalizeName("DataSummary")] = Summary;
            ExchangeContainer[LocalizeName("DataYear")] = Year;
            ExchangeContainer[LocalizeName("DataFormat")] = Format;
            ExchangeContainer[LocalizeName("DataCountry")] = Country;
            ExchangeContainer[LocalizeName("DataVersion")] = Version;
            // Dates and rating become text through their current-culture ToString, and
            // SubmitExchangeContainer parses them back in that culture.
            ExchangeContainer[LocalizeName("DataReleaseDate")] = ReleaseDate.ToString();
            ExchangeContainer[LocalizeName("DataMediaCount")] = MediaCount;
            ExchangeContainer[LocalizeName("DataLanguage")] = Language;
            ExchangeContainer[LocalizeName("DataBuyDate")] = BuyDate.ToString();
            ExchangeContainer[LocalizeName("DataPrice")] = Price;
            ExchangeContainer[LocalizeName("DataPosition")] = Position;
            ExchangeContainer[LocalizeName("DataEAN")] = EAN;
            // DataBorrower is written only when a borrower is set, so with none, any earlier value
            // in the dictionary stays in place. SubmitExchangeContainer does not read the borrower
            // back.
            if (Borrower != null)
            {
                ExchangeContainer[LocalizeName("DataBorrower")] = Borrower.SirName;
            }
            ExchangeContainer[LocalizeName("DataNotes")] = Notes;
            ExchangeContainer[LocalizeName("DataSeen")] = BoolToString(Seen);
            ExchangeContainer[LocalizeName("DataRating")] = Rating.ToString();
            ExchangeContainer[LocalizeName("DataWebsite")] = Website;
        }

        public virtual void SubmitExchangeContainer()
        {
            // Reads with the indexer, so every key except Country must be present. A missing key
            // throws KeyNotFoundException part way through, and the fields before it are already
            // set.
            Title = ExchangeContainer[LocalizeName("DataTitle")];
            OriginalTitle = ExchangeContainer[LocalizeName("DataOriginalTitle")];
            Genre = ExchangeContainer[LocalizeName("DataGenre")];
            Summary = ExchangeContainer[LocalizeName("DataSummary")];
            Year = ExchangeContainer[LocalizeName("DataYear")];
            Format = ExchangeContainer[LocalizeName("DataFormat")];
            // Country alone is guarded, so an exchange container without it keeps the current
            // country.
            try
            {
               Country = ExchangeContainer[LocalizeName("DataCountry")];
            }
            catch {}
            Version = ExchangeContainer[LocalizeName("DataVersion")];
            // An empty date leaves the property as it is. Non-empty text that does not parse sets
            // DateTime.MinValue, because TryParse writes that value on failure.
            if (ExchangeContainer[LocalizeName("DataReleaseDate")].ToString() != string.Empty)
            {
                DateTime temp;
                DateTime.TryParse(ExchangeContainer[LocalizeName("DataReleaseDate")].ToString(), out temp);
                ReleaseDate = temp;
            }
            MediaCount = ExchangeContainer[LocalizeName("DataMediaCount")];
            Language = ExchangeContainer[LocalizeName("DataLanguage")];
            if (ExchangeContainer[LocalizeName("DataBuyDate")].ToString() != string.Empty)
            {
                DateTime temp;
                DateTime.TryParse(ExchangeContainer[LocalizeName("DataBuyDate")].ToString(), out temp);
                BuyDate = temp;
            }
            Price = ExchangeContainer[LocalizeName("DataPrice")];
            Position = ExchangeContainer[LocalizeName("DataPosition")];
            EAN = ExchangeContainer[LocalizeName("DataEAN")];
            Notes = ExchangeContainer[LocalizeName("DataNotes")];
            // Any text other than the localized yes label sets Seen to false.
            Seen = StringToBool(ExchangeContainer[LocalizeName("DataSeen")]);
            if (ExchangeContainer[LocalizeName("DataRating")].ToString() != string.Empty)
            {
                double temp;
                double.TryParse(ExchangeContainer[LocalizeName("DataRating")].ToString(), out temp);
                // The setter clamps the value: 150 stores 100, and unparsable text stores 0.
                Rating = temp;
            }
            Website = ExchangeContainer[LocalizeName("DataWebsite")];
        }

        public Image GetConverted_SmallImgJPG()
        {
            Stream ms;
            // A stored small image is re-encoded to JPEG in memory and rewound so FromStream reads
            // from the start. Without one, the embedded PNG placeholder stream is returned without
            // conversion.
            if (ProductImageSmall != null)
            {
                ms = new MemoryStream();
                JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                // create the bitmapframe from the existing product image
                BitmapFrame bitmapFrame = BitmapFrame.Create(new MemoryStream(ProductImageSmall));
                encoder.Frames.Add(bitmapFrame);
                // save our new cover in jpeg format
                encoder.Save(ms);
                ms.Position = 0;
            }
            else
            {
                Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
                ms = a.GetManifestResourceStream("MediaBase.Bitmaps.Embedded.nocoverSmall.png");
            }
            // A GDI+ image needs its stream open for as long as the image lives, so the stream is
            // not closed here.
            return System.Drawing.Image.FromStream(ms);
        }

        public BitmapFrame GetConverted_BigImgJPG()
        {
            // Decodes the stored original as it is, without JPEG re-encoding, and returns null
            // when there is none.
            if (ProductImageOriginal != null)
            {
                BitmapFrame bitmapFrame = BitmapFrame.Create(new MemoryStream(ProductImageOriginal));
                return bitmapFrame;
            }
            return null;
        }
        #endregion

        #region Interface Members
        /// <summary>
        /// Serialization skips the subscribers, so after deserializing the field is null until a
        /// handler subscribes again.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChangedHandler;

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Add and remove lock on this instance, so two threads subscribing at once cannot lose
            // a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { propertyChangedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { propertyChangedHandler -= value; }

        }
        public void NotifyPropertyChanged(string info)
        {
            // With no subscribers nothing is raised. The info argument is the property name, such
            // as Title.
            if (propertyChangedHandler != null)
                propertyChangedHandler(this, new PropertyChangedEventArgs(info));
        }
        #endregion
    }
}
