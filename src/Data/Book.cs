/*
 * Stores a book's fields as string values in the DataContainer inherited from EntryBase. Each
 * field is exposed as a property that reads a missing or null entry as an empty string and raises
 * a change notification on every write. A separate ExchangeContainer, keyed by localized field
 * labels, carries values in and out. CreateExchangeContainer lays out every label with an empty
 * value, UpdateExchangeContainer fills the book labels from the properties, and
 * SubmitExchangeContainer writes them back through the setters. The constructor builds that
 * layout, so the later calls can index the labels directly.
 */
using System;

namespace MediaBase.Data
{
    [Serializable]
    public class Book : EntryBase
    {
        /// <summary>
        /// Every property below follows the same pattern. The getter returns the stored string for
        /// its "Data…" key, or an empty string when the key is absent or maps to null. The setter
        /// stores the value under that key and then raises a change notification with the
        /// property's own name.
        /// </summary>
        public string Author
        {
            get
            {
                // Both checks are needed: ContainsKey guards the indexer lookup, and the null test
                // turns a stored null into an empty string, so setting Author to null and reading
                // it back yields "" rather than null. The cast throws InvalidCastException if the
                // entry holds anything other than a string or null.
                if (DataContainer.ContainsKey("DataAuthor") && DataContainer["DataAuthor"] != null)
                    return (string)DataContainer["DataAuthor"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataAuthor"] = value;
                // The notification is raised after the value is stored, so a listener that reads
                // Author in response already sees the new value.
                NotifyPropertyChanged("Author");
            }
        }

        /// <summary>
        /// The page count is kept as free text; nothing here parses it or checks that it is a
        /// number.
        /// </summary>
        public string PageCount
        {
            get
            {
                if (DataContainer.ContainsKey("DataPageCount") && DataContainer["DataPageCount"] != null)
                    return (string)DataContainer["DataPageCount"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataPageCount"] = value;
                NotifyPropertyChanged("PageCount");
            }
        }

        public string Publisher
        {
            get
            {
                if (DataContainer.ContainsKey("DataPublisher") && DataContainer["DataPublisher"] != null)
                    return (string)DataContainer["DataPublisher"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataPublisher"] = value;
                NotifyPropertyChanged("Publisher");
            }
        }

        public string ISBN
        {
            get
            {
                if (DataContainer.ContainsKey("DataISBN") && DataContainer["DataISBN"] != null)
                    return (string)DataContainer["DataISBN"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataISBN"] = value;
                NotifyPropertyChanged("ISBN");
            }
        }

        public string Illustrator
        {
            get
            {
                if (DataContainer.ContainsKey("DataIllustrator") && DataContainer["DataIllustrator"] != null)
                    return (string)DataContainer["DataIllustrator"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataIllustrator"] = value;
                NotifyPropertyChanged("Illustrator");
            }
        }

        public string Editor
        {
            get
            {
                if (DataContainer.ContainsKey("DataEditor") && DataContainer["DataEditor"] != null)
                    return (string)DataContainer["DataEditor"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataEditor"] = value;
                NotifyPropertyChanged("Editor");
            }
        }

        public string Translator
        {
            get
            {
                if (DataContainer.ContainsKey("DataTranslator") && DataContainer["DataTranslator"] != null)
                    return (string)DataContainer["DataTranslator"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataTranslator"] = value;
                NotifyPropertyChanged("Translator");
            }
        }

        public string Bookmark
        {
            get
            {
                if (DataContainer.ContainsKey("DataBookmark") && DataContainer["DataBookmark"] != null)
                    return (string)DataContainer["DataBookmark"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataBookmark"] = value;
                NotifyPropertyChanged("Bookmark");
            }
        }

        /// <summary>
        /// The storage key is "DataSeries", but the exchange methods map this property to the label
        /// built from "DataBookSeries", so the key and the label come from different names;
        /// SeriesNr pairs "DataSeriesNr" with "DataBookSeriesNr" in the same way.
        /// </summary>
        public string Series
        {
            get
            {
                if (DataContainer.ContainsKey("DataSeries") && DataContainer["DataSeries"] != null)
                    return (string)DataContainer["DataSeries"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataSeries"] = value;
                NotifyPropertyChanged("Series");
            }
        }

        public string SeriesNr
        {
            get
            {
                if (DataContainer.ContainsKey("DataSeriesNr") && DataContainer["DataSeriesNr"] != null)
                    return (string)DataContainer["DataSeriesNr"];
                return string.Empty;
            }
            set
            {
                DataContainer["DataSeriesNr"] = value;
                NotifyPropertyChanged("SeriesNr");
            }
        }

        /// <summary>
        /// Building the exchange layout here gives every new Book all its labels before
        /// UpdateExchangeContainer or SubmitExchangeContainer index into them.
        /// </summary>
        public Book()
        {
            CreateExchangeContainer();
        }

        /// <summary>
        /// Returns the localized text for "Books", or "Books" itself when localization fails.
        /// </summary>
        public override string getCategory() { return LocalizeName("Books"); }
        public override void CreateExchangeContainer()
        {
            // Clearing first means a repeated call starts from an empty container instead of
            // adding the labels on top of the old ones.
            ExchangeContainer.Clear();
            // The list mixes general entry fields with the book fields; this class's overrides
            // fill and read back only the ten book fields, from Author to SeriesNr.
            ExchangeContainer.Add(LocalizeName("DataTitle"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataOriginalTitle"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataGenre"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataAuthor"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataSummary"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataPublisher"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataYear"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataFormat"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataCountry"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataVersion"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataReleaseDate"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataPageCount"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataMediaCount"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataLanguage"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBuyDate"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataPrice"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataPosition"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataEAN"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataISBN"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBorrower"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBookmark"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataIllustrator"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataEditor"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataTranslator"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBookSeries"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataBookSeriesNr"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataNotes"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataSeen"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataRating"), string.Empty);
            ExchangeContainer.Add(LocalizeName("DataWebsite"), string.Empty);
        }

        public override void UpdateExchangeContainer()
        {
            // The base call runs first, so the book values assigned below are the ones left in the
            // container for these labels.
            base.UpdateExchangeContainer();
            ExchangeContainer[LocalizeName("DataAuthor")] = Author;
            ExchangeContainer[LocalizeName("DataPageCount")] = PageCount;
            ExchangeContainer[LocalizeName("DataPublisher")] = Publisher;
            ExchangeContainer[LocalizeName("DataISBN")] = ISBN;
            ExchangeContainer[LocalizeName("DataBookmark")] = Bookmark;
            ExchangeContainer[LocalizeName("DataIllustrator")] = Illustrator;
            ExchangeContainer[LocalizeName("DataEditor")] = Editor;
            ExchangeContainer[LocalizeName("DataTranslator")] = Translator;
            ExchangeContainer[LocalizeName("DataBookSeries")] = Series;
            ExchangeContainer[LocalizeName("DataBookSeriesNr")] = SeriesNr;
        }

        public override void SubmitExchangeContainer()
        {
            // Each assignment goes through a property setter, so every book field is written to
            // DataContainer and raises its notification, even when the value is unchanged. The
            // lookups rely on CreateExchangeContainer having added every label read here.
            base.SubmitExchangeContainer();
            Author = ExchangeContainer[LocalizeName("DataAuthor")];
            PageCount = ExchangeContainer[LocalizeName("DataPageCount")];
            Publisher = ExchangeContainer[LocalizeName("DataPublisher")];
            ISBN = ExchangeContainer[LocalizeName("DataISBN")];
            Bookmark = ExchangeContainer[LocalizeName("DataBookmark")];
            Illustrator = ExchangeContainer[LocalizeName("DataIllustrator")];
            Editor = ExchangeContainer[LocalizeName("DataEditor")];
            Translator = ExchangeContainer[LocalizeName("DataTranslator")];
            Series = ExchangeContainer[LocalizeName("DataBookSeries")];
            SeriesNr = ExchangeContainer[LocalizeName("DataBookSeriesNr")];
        }

        /// <summary>
        /// CloneEntry copies fields shallowly, so reference-type fields inherited from EntryBase
        /// point to the same objects in both books, except DataContainer, which is copied.
        /// </summary>
        public Book Clone()
        {
            // The cast throws InvalidCastException if CloneEntry returns an object that is not a
            // Book.
            return (Book)this.CloneEntry();
        }
    }
}
