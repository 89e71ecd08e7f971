namespace MediaBase.Data
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// A person in the world who can have entrys
    /// </summary>
    [Serializable]
    public class Person : INotifyPropertyChanged
    {
        /// <summary>
        /// Backed store for the DataContainer
        /// </summary>
        private Dictionary<string, object> dataContainer = new Dictionary<string, object>();

        /// <summary>
        /// Gets or sets the DataContainer.
        /// </summary>
        public Dictionary<string, object> DataContainer
        {
            get
            {
                return this.dataContainer;
            }

            // A replacement dictionary must hold all seven keys that SubmitDataContainer reads. A
            // missing key makes the indexer throw KeyNotFoundException there.
            set
            {
                this.dataContainer = value;
            }
        }

        /// <summary>
        /// Gets or sets the Identification Number of the person
        /// </summary>
        public Guid ID { get; set; }

        /// <summary>
        /// Backed store for the firstname
        /// </summary>
        private string firstName = string.Empty;

        /// <summary>
        /// Gets or sets the Firstname
        /// </summary>
        public string FirstName
        {
            get
            {
                return this.firstName;
            }

            set
            {
                // Name is built from both name parts, so views bound to Name are told to refresh
                // as well.
                this.firstName = value;
                this.NotifyPropertyChanged("FirstName");
                this.NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Backed store for the sirname
        /// </summary>
        private string sirName = string.Empty;

        /// <summary>
        /// Gets or sets the Sirname
        /// </summary>
        public string SirName
        {
            get
            {
                return this.sirName;
            }

            set
            {
                // Name depends on this value too, so it is notified along with SirName.
                this.sirName = value;
                this.NotifyPropertyChanged("SirName");
                this.NotifyPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Gets or sets the Addresss
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets the Phone
        /// </summary>
        public string Telefon { get; set; }

        /// <summary>
        /// Gets or sets the Mail
        /// </summary>
        public string EMail { get; set; }

        /// <summary>
        /// All entrys were the person has borrowed
        /// </summary>
        public ObservableCollection<EntryBase> Entrys { get; set; }

        /// <summary>
        /// Creates a new person with default values
        /// </summary>
        public Person()
        {
            // Every new person gets a fresh ID. SubmitDataContainer later overwrites it with the
            // stored one.
            this.ID = System.Guid.NewGuid();
            this.Entrys = new ObservableCollection<EntryBase>();
        }

        /// <summary>
        /// Fills the DataContainer with uninitialised data
        /// </summary>
        public void CreateDataContainer()
        {
            // Dictionary.Add throws on a key that is already present. Clearing first lets this be
            // called more than once.
            this.DataContainer.Clear();
            this.DataContainer.Add("DataID", string.Empty);
            this.DataContainer.Add("DataFirstname", string.Empty);
            this.DataContainer.Add("DataSirname", string.Empty);
            this.DataContainer.Add("DataAdress", string.Empty);
            this.DataContainer.Add("DataPhone", string.Empty);
            this.DataContainer.Add("DataMail", string.Empty);
            this.DataContainer.Add("DataEntrys", string.Empty);
        }

        /// <summary>
        /// Updates the DataContainer to present the correct instances.
        /// </summary>
        public void UpdateDataContainer()
        {
            // Indexer assignment adds any missing key, so this works even if CreateDataContainer
            // was never called.
            this.DataContainer["DataID"] = this.ID.ToString();
            this.DataContainer["DataFirstname"] = this.FirstName;
            this.DataContainer["DataSirname"] = this.SirName;
            this.DataContainer["DataAdress"] = this.Address;
            this.DataContainer["DataPhone"] = this.Telefon;
            this.DataContainer["DataMail"] = this.EMail;
            // Entry IDs are joined with a trailing separator. Two entries give "id1;id2;" and an
            // empty Entrys gives an empty string.
            string lservice = string.Empty;
            foreach (EntryBase lentry in this.Entrys)
            {
                lservice += lentry.ID.ToString() + ";";
            }

            this.DataContainer["DataEntrys"] = lservice;
        }

        /// <summary>
        /// Takes all Data from the DataContainer and writes it in
        /// direct parameters.
        /// </summary>
        /// <param name="dataman">The DataManager which contains all informations</param>
        public void SubmitDataContainer(DataManager dataman)
        {
            // Every key must be present with a non-null value, because each one is read through
            // the indexer and ToString(). The ID text must parse as a Guid, otherwise a
            // FormatException is thrown.
            this.ID = new Guid(this.DataContainer["DataID"].ToString());
            this.FirstName = this.DataContainer["DataFirstname"].ToString();
            this.SirName = this.DataContainer["DataSirname"].ToString();
            this.Address = this.DataContainer["DataAdress"].ToString();
            this.Telefon = this.DataContainer["DataPhone"].ToString();
            this.EMail = this.DataContainer["DataMail"].ToString();
            // The trailing ';' makes Split return a final empty part, so "a;b;" gives three parts.
            // The check below skips that empty part.
            string[] lids = this.DataContainer["DataEntrys"].ToString().Split(';');
            Guid lid;
            foreach (string lrid in lids)
            {
                if (lrid != string.Empty)
                {
                    // Each ID is looked up in all five lists. Entrys is not cleared here, so
                    // matches are appended to whatever it already holds.
                    lid = new Guid(lrid);
                    this.InjectPerson<Book>(lid, dataman.Books);
                    this.InjectPerson<Game>(lid, dataman.Games);
                    this.InjectPerson<Movie>(lid, dataman.Movies);
                    this.InjectPerson<Music>(lid, dataman.Musics);
                    this.InjectPerson<Software>(lid, dataman.Softwares);
                }
            }
        }

        /// <summary>
        /// Injects the person in the given Entry of a List
        /// </summary>
        /// <typeparam name="T">An EntryObject</typeparam>
        /// <param name="id">The Entry ID</param>
        /// <param name="entrylist">The list which should be searched</param>
        /// <returns>true if the person could be injected, otherwise false</returns>
        private bool InjectPerson<T>(Guid id, MediaBase.Data.Structure.SortableObservableCollection<T> entrylist)
            where T : EntryBase
        {
            // Stops at the first entry with a matching ID. It links both directions: the entry's
            // Borrower and this person's Entrys.
            foreach (T lt in entrylist)
            {
                if (lt.ID.Equals(id))
                {
                    lt.Borrower = this;
                    this.Entrys.Add(lt);
                    return true;
                }
            }

            // An ID with no match leaves both the list and this person unchanged.
            return false;
        }

        /// <summary>
        /// Returns the name of the person in the format Firstname Sirname
        /// </summary>
        /// <returns>The formated string</returns>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Returns the name of the person in the format Firstname Sirname
        /// </summary>
        public string Name
        {
            get
            {
                // The separating space is always there. FirstName "X" with an empty SirName gives
                // "X ".
                return this.FirstName + " " + this.SirName;
            }
        }

        /// <summary>
        /// The variable which will be called when a property changed notification is sended
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// All events from PropertyChanged
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are kept in a NonSerialized field so that subscribers are not serialized
            // along with the person.
            add
            {
                this.propertyChanged += value;
            }

            remove
            {
                this.propertyChanged -= value;
            }
        }

        /// <summary>
        /// Sends a notifiy to all who has signed it.
        /// </summary>
        /// <param name="info">Information wich property should be send</param>
        public void NotifyPropertyChanged(string info)
        {
            // Null when nobody has subscribed.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
