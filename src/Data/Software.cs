/*
 * Software is a serializable catalog entry for programs, built on EntryBase like the other media
 * types. Its string fields are kept in the inherited DataContainer, and each getter gives
 * String.Empty for a missing or null value. Platform is stored under the "DataSystem" key, the
 * same key Game uses for System. The exchange methods lay out localized slots, copy values into
 * them after the base fields, and read them back in the same order, with every Software field in
 * the round trip.
 */
using System;
using MediaBase.Manager;

namespace MediaBase.Data
{
    [Serializable]
    public class Software : EntryBase
    {
        public Software()
        {
            // The slots are built in the constructor, so a fresh Software can be used with Update
            // and Submit straight away.
            CreateExchangeContainer();
        }

        #region Software Variables

        /// <summary>
        /// Like every property here, the getter checks for the key and for null before casting to
        /// string. A non-string value would throw InvalidCastException.
        /// </summary>
        public String ProductKey
        {
            get
            {
                if (DataContainer.ContainsKey("DataProductKey") && DataContainer["DataProductKey"] != null)
                {
                    return (String)DataContainer["DataProductKey"];
                }
                return String.Empty;
            }

            set
            {
                // Storing null is allowed, and the getter reports it as String.Empty.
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
        
        public String License
        {
            get
            {
                if (DataContainer.ContainsKey("DataLicense") && DataContainer["DataLicense"] != null)
                {
                    return (String)DataContainer["DataLicense"];
                }
                return String.Empty;
            }

            set
            {
                DataContainer["DataLicense"] = value;
                NotifyPropertyChanged("License");
            }
        }
        /// <summary>
        /// The property is named Platform, but its key is "DataSystem", so the exchange slot and
        /// stored data use that name.
        /// </summary>
        public String Platform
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
                // The notification names "Platform", so bindings must use the property name, not
                // the key.
                DataContainer["DataSystem"] = value;
                NotifyPropertyChanged("Platform");
            }
        }

        #endregion

        #region ExchangeMethods

        public override string getCategory()
        {
            // This returns the localized text for "Software" as the category label.
            return LocalizeName("Software");
        }

        /// <summary>
        /// These are the slots for the base fields and for the Software fields, all starting as
        /// String.Empty. The keys are localized names that Update and Submit must rebuild in the
        /// same way.
        /// </summary>
        public override void CreateExchangeContainer()
        {
            // Clearing makes a repeated call start from an empty set of slots.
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
            ExchangeContainer.Add(LocalizeName("DataBuyDate"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPrice"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataPosition"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataEAN"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataProductKey"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataBorrower"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSystemReq"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataAddHardware"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataLicense"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSystem"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataNotes"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataSeen"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataRating"), String.Empty);
            ExchangeContainer.Add(LocalizeName("DataWebsite"), String.Empty);
        }

        public override void UpdateExchangeContainer()
        {
            // The base class fills its fields first. The Software fields are then written, and
            // none is null because each getter returns String.Empty.
            base.UpdateExchangeContainer();
            ExchangeContainer[LocalizeName("DataProductKey")] = ProductKey;
            ExchangeContainer[LocalizeName("DataDeveloper")] = Developer;
            ExchangeContainer[LocalizeName("DataPublisher")] = Publisher;
            ExchangeContainer[LocalizeName("DataSystemReq")] = SystemReq;
            ExchangeContainer[LocalizeName("DataAddHardware")] = AddHardware;
            ExchangeContainer[LocalizeName("DataLicense")] = License;
            // Platform is written under the "DataSystem" slot, matching the key it uses in
            // DataContainer.
            ExchangeContainer[LocalizeName("DataSystem")] = Platform;
        }

        public override void SubmitExchangeContainer()
        {
            // The base fields are submitted first, then each Software field is read back from the
            // slot that Update filled.
            base.SubmitExchangeContainer();
            ProductKey = ExchangeContainer[LocalizeName("DataProductKey")];
            Developer = ExchangeContainer[LocalizeName("DataDeveloper")];
            Publisher = ExchangeContainer[LocalizeName("DataPublisher")];
            SystemReq = ExchangeContainer[LocalizeName("DataSystemReq")];
            AddHardware = ExchangeContainer[LocalizeName("DataAddHardware")];
            License = ExchangeContainer[LocalizeName("DataLicense")];
            // The "DataSystem" slot feeds Platform, which completes the round trip with
            // UpdateExchangeContainer.
            Platform = ExchangeContainer[LocalizeName("DataSystem")];
        }

        #endregion

        /// <summary>
        /// CloneEntry copies reference-type fields by reference, not their contents, except
        /// DataContainer, which is copied.
        /// </summary>
        public Software Clone()
        {
            // The result of CloneEntry is cast to Software, which holds only if CloneEntry returns
            // the same runtime type.
            return (Software)CloneEntry();
        }

    }
}
