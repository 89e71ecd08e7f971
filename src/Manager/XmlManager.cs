/*
 * Saves the whole media database to one XML file and loads it back. Save(string) walks the
 * DataManager's six collections and writes, for each entry, its DataContainer pairs as elements,
 * its base64 images, its rating and screenshots where they apply, and its list properties through
 * Save<T> and SaveCollection by reflection. load(string) clears those collections and streams the
 * file with an XmlTextReader, handing each section's subtree to its loadX method. Each loadX
 * method copies one entry element into its own XmlDocument, fills a new entry through LoadEntry
 * and LoadCollection, and adds it through the DataManager's ObservableCollectionMarshaler. The
 * Version element, read before the sections, decides whether movie and music lists are parsed as
 * nested elements ("Rev.a") or rebuilt from flattened DataContainer strings.
 */
namespace MediaBase.Manager
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Xml;


    using MediaBase.Data;
    using MediaBase.Manager;

    #endregion

    /// <summary>
    /// Bound to one DataManager, whose collections are the source for Save and the target for load.
    /// DatabaseProperties carries the file-level values between the two directions.
    /// </summary>
    public class XmlManager
    {
        #region Properties

        /// <summary>
        /// Supplies the six entry collections, the marshaler used to clear and add to them, and the
        /// RatingManager used while loading. It must be set before Save or load is called.
        /// </summary>
        public DataManager DataManager { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the manager; nothing is read or written until Save or load is called.
        /// </summary>
        public XmlManager(DataManager DataManager)
        {
            this.DataManager = DataManager;
        }

        #endregion
        /// <summary>
        /// These elements hold nested collections in "Rev.a" files. LoadEntry skips them so they do
        /// not land in DataContainer as single values. loadMovies and loadMusic read them through
        /// LoadCollection instead. The rating and screenshot elements are written and read apart from
        /// DataContainer, so they are skipped too.
        /// </summary>
        private static string[] blacklistedElements = new[] { "Songlist", "SubTitles", "AudioFormat", "RatingLocale", "RatingAge", "Screenshots" };        

        /*
         * Save commands for parsing a EntryBase object to XmlTextWriter 
         * The XmlTextWriter must open an entry element before using these commands!
         */
        #region Save

        public void Save<T>(T entry, XmlTextWriter writer)
        {
            // Gathers every public property whose type implements System.Collections.IEnumerable,
            // matched by full name through InterfaceFilter. String is excluded because it is
            // enumerable as characters. Each match is written as a child of the entry element the
            // caller already has open.
            var interfaceFilter = new TypeFilter(InterfaceFilter);
            var properties = entry.GetType().GetProperties();
            var lists = properties.Where(k => k.PropertyType != typeof(string) && k.PropertyType.FindInterfaces(interfaceFilter, "System.Collections.IEnumerable").Count() > 0);

            foreach (PropertyInfo x in lists)
            {
                // A null property value reaches SaveCollection as null and writes nothing.
                var currentCollection = x.GetValue(entry, null) as IEnumerable;
                this.SaveCollection(currentCollection, writer, x.Name);
            }
        }

        /// <summary>
        /// Writes one collection as a memberName element with one child per item. For example, a
        /// list holding an item of type X whose string property N is "a" becomes
        /// &lt;memberName&gt;&lt;X&gt;&lt;N&gt;a&lt;/N&gt;&lt;/X&gt;&lt;/memberName&gt;.
        /// LoadCollection reads that back by matching N to a property of the list's element type.
        /// </summary>
        public void SaveCollection(IEnumerable collection, XmlTextWriter writer, string memberName)
        {
            if (collection == null)
                return;

            // DataContainer pairs are written by Save(string) itself, and ProductImage byte arrays
            // are enumerable but are written as base64 by the WriteProductimage methods.
            // ExchangeContainer is not written at all.
            if (memberName == "DataContainer" || memberName == "ExchangeContainer" || memberName.StartsWith("ProductImage"))
                return;            

            writer.WriteStartElement(memberName);

            var interfaceFilter = new TypeFilter(InterfaceFilter);

            foreach (var item in collection)
            {
                // Checked before reflection so a string item is stored as its text in a value
                // element rather than walked property by property.
                if (item.GetType() == typeof(string))
                {
                    writer.WriteElementString("value", item.ToString());
                    continue;
                }

                // The element is named after the item's runtime type. LoadCollection ignores this
                // name unless it is value or Text, and builds the item from the list's generic
                // argument instead.
                writer.WriteStartElement(item.GetType().Name);

                var properties = item.GetType().GetProperties();
                foreach (var member in properties)
                {
                    var memberValue = member.GetValue(item, null);
                    // Null properties are left out entirely, so on load they keep the defaults of
                    // the newly created instance.
                    if (memberValue != null)
                    {
                        if (memberValue.GetType() == typeof(string))
                        {
                            writer.WriteElementString(member.Name, memberValue.ToString());
                        }
                        else
                        {
                            // A non-string property value becomes an element holding one child per
                            // property of that value.
                            writer.WriteStartElement(member.Name);
                            foreach (var valueMember in memberValue.GetType().GetProperties())
                            {
                                if (valueMember.PropertyType != typeof(string) && valueMember.PropertyType.FindInterfaces(interfaceFilter, "System.Collections.IEnumerable").Count() > 1)
                                {
                                    SaveCollection((IEnumerable)valueMember.GetValue(memberValue, null), writer, valueMember.Name);
                                }
                                else
                                {
                                    writer.WriteElementString(valueMember.Name, valueMember.GetValue(memberValue, null).ToString());
                                }
                            }
                            writer.WriteEndElement();                        
                        }
                    }
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }
        #endregion

        #region Load
        /// <summary>
        /// Returns the element's full text content, including the text of any descendants. The
        /// result reaches callers only through the return value, since assigning dataObj changes
        /// only this method's copy of the parameter.
        /// </summary>
        public object LoadValue(XmlNode element, object dataObj)
        {            
            string val = element.InnerText;
            dataObj = val;
            return val;            
        }

        /// <summary>
        /// Appends one item per child of element to dataObj, the target list (for example
        /// entry.SubTitles); items already in the list are kept. Each item is built from the list's
        /// first generic argument and filled by matching child element names to that type's
        /// properties. Non-string properties whose current value is itself a list are filled by
        /// recursing.
        /// </summary>
        public void LoadCollection(XmlNode element, object dataObj)
        {
            var interfaceFilter = new TypeFilter(InterfaceFilter);        

            // A missing or childless element leaves the list untouched, so an absent collection
            // loads as whatever the new entry already holds.
            if ((element == null || element.HasChildNodes == false))
                return;

            foreach (XmlNode item in element.ChildNodes)
            {
                object subEntry = null;

                if (dataObj != null)
                {
                    if (dataObj.GetType().IsGenericType)
                    {
                        // For a string element type the empty string does not last: string has no
                        // parameterless constructor, so CreateInstance throws and the catch falls
                        // back to dataObj. The value branch below then replaces that placeholder
                        // with the element's text.
                        if (dataObj.GetType().GetGenericArguments()[0] == typeof(string))
                            subEntry = string.Empty;

                        try
                        {
                            subEntry = Activator.CreateInstance(dataObj.GetType().GetGenericArguments()[0]);
                        }
                        catch
                        {
                            subEntry = dataObj;
                        }
                    }
                }

                // Children named value, which SaveCollection writes for string items, or Text are
                // taken as plain text for the whole item.
                if (item.Name == "value" || item.Name == "Text" || dataObj == null)
                {
                    subEntry = LoadValue(item, subEntry);
                }
                else
                {
                    foreach (XmlNode parameterElement in item.ChildNodes)
                    {
                        PropertyInfo[] currentProperties;

                        if (dataObj.GetType().IsGenericType)
                            currentProperties = dataObj.GetType().GetGenericArguments()[0].GetProperties();
                        else
                            currentProperties = dataObj.GetType().GetProperties();

                        // Child elements with no matching property are ignored, so extra or
                        // unknown elements do not stop the load.
                        var member = currentProperties.Where(k => k.Name == parameterElement.Name);

                        if (member != null && member.Count() > 0)
                        {

                            var dataMember = member.First();

                            // A string property is set from the child's text. Any other property
                            // is treated as a nested list already present on the new item, and the
                            // recursive call fills it in place.
                            if (dataMember.PropertyType == typeof(string))
                                dataMember.SetValue(subEntry, LoadValue(parameterElement, dataMember.GetValue(subEntry, null)), null);
                            else
                                this.LoadCollection(parameterElement, dataMember.GetValue(subEntry, null));
                        }
                    }
                }

                ((IList)dataObj).Add(subEntry);
            }
        }

        #region bool Save(string filename)
        /// <summary>
        /// Writes the whole database to filename as UTF-16 XML. Under the Data root it writes
        /// Version, then the Books, Movies, Musics, Games, Softwares and Persons sections, then
        /// Description, Creator and CreatedOn. load reads these back in that same order.
        /// </summary>
        public bool Save(string filename)
        {
            XmlTextWriter writer = new XmlTextWriter(filename, Encoding.Unicode);
            writer.WriteStartDocument();
            writer.WriteStartElement("Data");
            // The version written is always Rev.a, so files saved here take the nested-collection
            // path in loadMovies and loadMusic when read back.
            writer.WriteElementString("Version", "Rev.a");

            writer.WriteStartElement("Books");

            foreach (Book entry in DataManager.Books)
            {
                writer.WriteStartElement("Book");

                // Each DataContainer key becomes an element name, so keys must be valid XML names.
                // A null value is written as an empty element, which LoadEntry skips on load.
                foreach (string key in entry.DataContainer.Keys)
                {
                    if (entry.DataContainer[key] != null)
                        writer.WriteElementString(key, entry.DataContainer[key].ToString());
                    else
                        writer.WriteElementString(key, string.Empty);
                }

                // Both image elements are written for every entry, and are empty when the image is
                // missing.
                WriteProductimageOriginal(writer, entry);
                WriteProductimageSmall(writer, entry);

                // Collection properties come last, after the flat key elements, inside the
                // still-open Book element.
                this.Save(entry, writer);

                writer.WriteFullEndElement();
            }

            writer.WriteFullEndElement();
            writer.WriteStartElement("Movies");

            foreach (Movie entry in DataManager.Movies)
            {
                writer.WriteStartElement("Movie");

                foreach (string key in entry.DataContainer.Keys)
                {
                    if (entry.DataContainer[key] != null)
                        writer.WriteElementString(key, entry.DataContainer[key].ToString());
                    else
                        writer.WriteElementString(key, string.Empty);
                }

                WriteProductimageOriginal(writer, entry);
                WriteProductimageSmall(writer, entry);

                // A null GovRating throws while the first argument is evaluated, before anything
                // is written, so the entry just gets no rating elements. loadMovies then resolves
                // the rating from empty strings.
                try
                {
                    writer.WriteElementString("RatingLocale", entry.GovRating.Locale);
                    writer.WriteElementString("RatingAge", entry.GovRating.RestrictionAge);
                }
                catch { }

                this.Save(entry, writer);

                writer.WriteFullEndElement();
            }

            writer.WriteFullEndElement();
            writer.WriteStartElement("Musics");

            foreach (Music entry in DataManager.Musics)
            {
                writer.WriteStartElement("Music");

                foreach (string key in entry.DataContainer.Keys)
                {
                    // Null values are handled here by the exception: ToString throws before
                    // WriteElementString starts, so the catch writes the element once with empty
                    // text. The output is the same as the null check used for books and movies.
                    try
                    {
                        writer.WriteElementString(key, entry.DataContainer[key].ToString());
                    }
                    catch
                    {
                        writer.WriteElementString(key, string.Empty);
                    }
                }

                WriteProductimageOriginal(writer, entry);
                WriteProductimageSmall(writer, entry);


                this.Save(entry, writer);

                writer.WriteFullEndElement();
            }

            writer.WriteFullEndElement();
            writer.WriteStartElement("Games");

            foreach (Game entry in DataManager.Games)
            {
                writer.WriteStartElement("Game");

                foreach (string key in entry.DataContainer.Keys)
                {
                    try
                    {
                        writer.WriteElementString(key, entry.DataContainer[key].ToString());
                    }
                    catch
                    {
                        writer.WriteElementString(key, string.Empty);
                    }
                }

                WriteProductimageOriginal(writer, entry);
                WriteProductimageSmall(writer, entry);
                // Among the entry kinds written here, only games get a Screenshots element.
                WriteScreenshots(writer, entry);

                try
                {
                    writer.WriteElementString("RatingLocale", entry.GovRating.Locale);
                    writer.WriteElementString("RatingAge", entry.GovRating.RestrictionAge);
                }
                catch { }

                this.Save(entry, writer);

                writer.WriteFullEndElement();
            }

            writer.WriteFullEndElement();
            writer.WriteStartElement("Softwares");

            foreach (Software entry in DataManager.Softwares)
            {
                writer.WriteStartElement("Software");

                foreach (string key in entry.DataContainer.Keys)
                {
                    try
                    {
                        writer.WriteElementString(key, entry.DataContainer[key].ToString());
                    }
                    catch
                    {
                        writer.WriteElementString(key, string.Empty);
                    }
                }

                WriteProductimageOriginal(writer, entry);
                WriteProductimageSmall(writer, entry);

                this.Save(entry, writer);

                writer.WriteFullEndElement();
            }

            writer.WriteFullEndElement();
            writer.WriteStartElement("Persons");

            foreach (Person entry in DataManager.Persons)
            {
                writer.WriteStartElement("Person");
                // Persons are written only as their DataContainer pairs, taken after
                // UpdateDataContainer has run. No images or collection properties are written for
                // them.
                entry.UpdateDataContainer();
                foreach (string key in entry.DataContainer.Keys)
                {
                    try
                    {
                        writer.WriteElementString(key, entry.DataContainer[key].ToString());
                    }
                    catch
                    {
                        writer.WriteElementString(key, string.Empty);
                    }
                }
                writer.WriteFullEndElement();
            }

            writer.WriteFullEndElement();
            // The file-level values follow all sections, in the order load expects them.
            writer.WriteElementString("Description", DatabaseProperties.Description);
            writer.WriteElementString("Creator", DatabaseProperties.Creator);
            writer.WriteElementString("CreatedOn", DatabaseProperties.CreatedOn);

            writer.WriteFullEndElement();
            writer.WriteEndDocument();
            // Close flushes and releases the file. A failure during writing surfaces as an
            // exception, so reaching the return means the whole document was written.
            writer.Close();

            return true;
        }

        /// <summary>
        /// Writes each screenshot byte array as base64 in its own Screenshot element inside
        /// Screenshots. loadGames decodes each child's text back in the same order.
        /// </summary>
        private static void WriteScreenshots(XmlTextWriter xmlWriter, Game entry)
        {
            xmlWriter.WriteStartElement("Screenshots");
            // A null Screenshots collection throws on enumeration, and the catch leaves an empty
            // Screenshots element, which is still closed below.
            try
            {
                foreach (var element in entry.Screenshots)
                {
                    xmlWriter.WriteStartElement("Screenshot");
                    xmlWriter.WriteBase64(element, 0, element.Length);
                    xmlWriter.WriteFullEndElement();
                }
            }
            catch
            { }

            xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// A null image throws on Length before any bytes are written, so the catch leaves an empty
        /// element that LoadEntry skips on load.
        /// </summary>
        private static void WriteProductimageOriginal(XmlTextWriter xmlWriter, EntryBase entry)
        {
            xmlWriter.WriteStartElement("ProductImageOriginal");

            try
            {
                xmlWriter.WriteBase64(entry.ProductImageOriginal, 0, entry.ProductImageOriginal.Length);
            }
            catch
            { }

            xmlWriter.WriteFullEndElement();
        }

        /// <summary>
        /// Same pattern as WriteProductimageOriginal, for the small image.
        /// </summary>
        private static void WriteProductimageSmall(XmlTextWriter xmlWriter, EntryBase entry)
        {
            xmlWriter.WriteStartElement("ProductImageSmall");
            try
            {
                xmlWriter.WriteBase64(entry.ProductImageSmall, 0, entry.ProductImageSmall.Length);
            }
            catch
            { }

            xmlWriter.WriteFullEndElement();
        }
        #endregion

        #region T LoadEntry<T>(T entry, XmlNode data) where T : EntryBase
        /// <summary>Loads an EntryBase from Xml.</summary>
        public T LoadEntry<T>(T entry, XmlNode data)
            where T : EntryBase
        {
            // Each child element is read from its first child node, normally its text. Elements
            // without one, such as those written for null values or missing images, are skipped,
            // so the entry keeps its constructor defaults for them.
            foreach (XmlNode property in data.ChildNodes)
            {
                if (property.FirstChild != null)
                {
                    // The image prefixes are checked before the blacklist, and their text is
                    // decoded from base64 rather than stored as a string.
                    if (property.Name.StartsWith("ProductImageOriginal"))
                    {
                        entry.ProductImageOriginal = Convert.FromBase64String(property.FirstChild.Value);
                    }
                    else
                    {
                        if (property.Name.StartsWith("ProductImageSmall"))
                        {
                            entry.ProductImageSmall = Convert.FromBase64String(property.FirstChild.Value);
                        }
                        else
                        {                            
                            // Every other element becomes a string value in DataContainer under
                            // its element name, replacing any value already there.
                            if (!blacklistedElements.Contains(property.Name))
                                entry.DataContainer[property.Name] = property.FirstChild.Value;
                        }
                    }
                }
            }

            // Returns the same instance it was given, now filled; the loaders here ignore the
            // return value.
            return entry;
        }
        #endregion

        #region loadBooks(XmlReader reader)
        /// <summary>
        /// Reads Book elements from a reader limited to the Books section until that reader ends.
        /// ReadOuterXml consumes the whole element and leaves the reader on the next node, so only
        /// the non-matching branch calls Read. Calling Read after ReadOuterXml would step into the
        /// next Book and skip it.
        /// </summary>
        public bool loadBooks(XmlReader reader)
        {
            while (!reader.EOF)
            {
                if (reader.Name == "Book" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    XmlDocument xmlBook = new XmlDocument();
                    // The entry is copied into its own XmlDocument so LoadEntry can walk just this
                    // element as a DOM.
                    xmlBook.LoadXml(reader.ReadOuterXml());                    
                    Book entry = new Book();
                    this.LoadEntry(entry, xmlBook["Book"]);
                    this.DataManager.ObservableCollectionMarshaler.AddItem<Book>(this.DataManager.Books, entry);
                }
                else
                {
                    reader.Read();
                }
            }
            return true;
        }
        #endregion
        #region loadMovies(XmlReader reader)
        /// <summary>
        /// Reads Movie elements like loadBooks. After LoadEntry, each movie also gets its subtitle
        /// and audio-format lists and its resolved rating.
        /// </summary>
        public bool loadMovies(XmlReader reader)
        {
            while (!reader.EOF)
            {
                if (reader.Name == "Movie" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    XmlDocument xmlMovie = new XmlDocument();
                    xmlMovie.LoadXml(reader.ReadOuterXml());                    
                    var subElement = xmlMovie["Movie"];                    

                    Movie entry = new Movie();
                    LoadEntry(entry, subElement);

                    // Version was set by load from the Version element, which Save writes before
                    // any section. Rev.a files hold nested SubTitles and AudioFormat elements,
                    // which LoadEntry skipped because they are in blacklistedElements.
                    if (DatabaseProperties.Version == "Rev.a")
                    {
                        LoadCollection(subElement["SubTitles"], entry.SubTitles);
                        LoadCollection(subElement["AudioFormat"], entry.AudioFormat);
                    }
                    else
                    {
                        // Older files hold these lists as flat strings under DataAudioformats and
                        // DataSubtitles in DataContainer. After CreateCollection builds the lists,
                        // the keys are removed so the next Save does not write them again as flat
                        // values.
                        entry.AudioFormat = entry.CreateCollection("DataAudioformats", entry.AudioFormat);
                        entry.SubTitles = entry.CreateCollection("DataSubtitles", entry.SubTitles);
                        entry.DataContainer.Remove("DataAudioformats");
                        entry.DataContainer.Remove("DataSubtitles");
                    }

                    string locale = string.Empty;
                    string age = string.Empty;

                    // A missing RatingLocale or RatingAge element makes the indexer return null,
                    // and the next access throws. The catch keeps whatever was read so far, so a
                    // file with a locale but no age resolves with an empty age.
                    try
                    {
                        if (subElement["RatingLocale"].HasChildNodes)
                            locale = subElement["RatingLocale"].FirstChild.Value;
                        
                        if (subElement["RatingAge"].HasChildNodes)
                            age = subElement["RatingAge"].FirstChild.Value;
                    }
                    catch
                    {
                    }
                    // The rating is resolved even when both strings are empty.
                    entry.GovRating = this.DataManager.RatingManager.ResolveRatingEntry(locale, age);
                    this.DataManager.ObservableCollectionMarshaler.AddItem<Movie>(this.DataManager.Movies, entry);
                }
                else
                {
                    reader.Read();
                }
            }
            return true;
        }
        #endregion
        #region loadMusic(XmlReader reader)
        public bool loadMusic(XmlReader reader)
        {
            while (!reader.EOF)
            {
                if (reader.Name == "Music" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    XmlDocument xmlMusic = new XmlDocument();
                    xmlMusic.LoadXml(reader.ReadOuterXml());
                    var subElement = xmlMusic["Music"];
                    Music entry = new Music();
                    LoadEntry(entry, subElement);

                    // Rev.a files keep the song list as nested elements, which LoadCollection
                    // appends to Songlist.
                    if (DatabaseProperties.Version == "Rev.a")
                    {
                        LoadCollection(subElement["Songlist"], entry.Songlist);
                    }
                    else
                    {
                        // Older files store all songs in one DataSonglist text; when it is absent,
                        // Songlist is left untouched.
                        if (subElement["DataSonglist"] != null) 
                        {
                            entry.Songlist.Clear();
                            // Songs are separated by a single backslash, and a song's two fields
                            // by "//". For example "A//B\C" splits into "A//B" and "C", added as
                            // Song("A","B") and Song("C").
                            var s1 = subElement["DataSonglist"].InnerText.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (var element in s1)
                            {
                                if (element.Trim() != string.Empty)
                                {
                                    if (element.Contains("//"))
                                    {
                                        var x = element.Split(new[] { "//" }, StringSplitOptions.RemoveEmptyEntries);
                                        // Only an exact two-part split uses the two-argument Song.
                                        // "A//B//C" gives three parts, and "//B" gives one once
                                        // empty parts are dropped, so both are kept whole as
                                        // Song(element).
                                        entry.Songlist.Add(x.Length == 2 ? new Song(x[0], x[1]) : new Song(element));
                                    }
                                    else
                                    {
                                        entry.Songlist.Add(new Song(element));
                                    }                                    
                                }
                            }
                            // Removed so the flat text is not saved again beside the rebuilt list.
                            entry.DataContainer.Remove("DataSonglist");
                        }
                    }
                    this.DataManager.ObservableCollectionMarshaler.AddItem<Music>(this.DataManager.Musics, entry);
                }
                else       
                {
                    reader.Read();
                }
            }
            return true;
        }
        #endregion    

        #region loadGames(XmlReader reader)
        public bool loadGames(XmlReader reader)
        {
            while (!reader.EOF)
            {
                if (reader.Name == "Game" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {                    
                    XmlDocument xmlGame = new XmlDocument();
                    xmlGame.LoadXml(reader.ReadOuterXml());
                    var subElement = xmlGame["Game"];
                    Game entry = new Game();
                    LoadEntry(entry, subElement);

                    // Screenshots are read for files of any version: each child's first child text
                    // is base64-decoded and appended to entry.Screenshots in file order.
                    if ((subElement["Screenshots"] != null) && subElement["Screenshots"].HasChildNodes)
                        if (subElement["Screenshots"].FirstChild != null)
                        {
                            XmlNodeList images = subElement["Screenshots"].ChildNodes;

                            foreach (XmlNode bytestream in images)
                            {
                                entry.Screenshots.Add(Convert.FromBase64String(bytestream.FirstChild.Value));
                            }
                        }

                    string locale = string.Empty;
                    string age = string.Empty;

                    try
                    {
                        // Same rules as for movies: a missing element stops reading at that point
                        // and leaves the remaining string empty.
                        if (subElement["RatingLocale"].HasChildNodes)
                            locale = subElement["RatingLocale"].FirstChild.Value;

                        if (subElement["RatingAge"].HasChildNodes)
                            age = subElement["RatingAge"].FirstChild.Value;
                    }
                    catch
                    {
                    }
                    entry.GovRating = this.DataManager.RatingManager.ResolveRatingEntry(locale, age);
                    this.DataManager.ObservableCollectionMarshaler.AddItem<Game>(this.DataManager.Games, entry);
                }
                else
                {
                   reader.Read();
                }
            }
            return true;
        }
        #endregion
        #region loadSoftware(XmlReader reader)
        /// <summary>
        /// Software entries carry only what LoadEntry reads: DataContainer pairs and the two
        /// product images.
        /// </summary>
        public bool loadSoftware(XmlReader reader)
        {
            while (!reader.EOF)
            {
                if (reader.Name == "Software" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    XmlDocument xmlSoftware = new XmlDocument();
                    xmlSoftware.LoadXml(reader.ReadOuterXml());
                    var subElement = xmlSoftware["Software"];
                    Software entry = new Software();
                    LoadEntry(entry, subElement);
                    this.DataManager.ObservableCollectionMarshaler.AddItem<Software>(this.DataManager.Softwares, entry);
                }
                else
                {
                    reader.Read();
                }
            }
            return true;
        }
        #endregion

        #region loadPersons(XmlReader reader)
        public bool loadPersons(XmlReader reader)
        {
            while (!reader.EOF)
            {
                if (reader.Name == "Person" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    XmlDocument xmlonly = new XmlDocument();
                    xmlonly.LoadXml(reader.ReadOuterXml());
                    var xmlperson = xmlonly["Person"];
                    Person entry = new Person();
                    // CreateDataContainer must run first, because only keys already in the
                    // container are taken from the file. Unknown elements and empty elements are
                    // ignored.
                    entry.CreateDataContainer();
                    foreach (XmlNode item in xmlperson.ChildNodes)
                    {
                        if (entry.DataContainer.ContainsKey(item.Name) && item.FirstChild != null)
                        {
                            entry.DataContainer[item.Name] = item.FirstChild.Value;
                        }
                    }
                    // The filled container is handed back through SubmitDataContainer, which
                    // receives the DataManager, before the person is added. Save mirrors this by
                    // calling UpdateDataContainer.
                    entry.SubmitDataContainer(this.DataManager);
                    this.DataManager.ObservableCollectionMarshaler.AddItem<Person>(this.DataManager.Persons, entry);
                }
                else
                {
                    reader.Read();
                }
            }
            return true;
        }
        #endregion

        #region bool load(string filename)
        /// <summary>
        /// Replaces the in-memory database with the contents of filename. All six collections and
        /// DatabaseProperties are cleared before any of the file is read.
        /// </summary>
        public bool load(string filename)
        {
            XmlTextReader reader = new XmlTextReader(filename);
            // Whitespace nodes are dropped so that after ReadOuterXml the reader lands directly on
            // the next element. DTDs are refused and no resolver is set, so the file cannot pull
            // in external content.
            reader.WhitespaceHandling = WhitespaceHandling.None;
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;

            this.DataManager.ObservableCollectionMarshaler.Clear<Book>(this.DataManager.Books);
            this.DataManager.ObservableCollectionMarshaler.Clear<Game>(this.DataManager.Games);
            this.DataManager.ObservableCollectionMarshaler.Clear<Movie>(this.DataManager.Movies);
            this.DataManager.ObservableCollectionMarshaler.Clear<Music>(this.DataManager.Musics);
            this.DataManager.ObservableCollectionMarshaler.Clear<Software>(this.DataManager.Softwares);
            this.DataManager.ObservableCollectionMarshaler.Clear<Person>(this.DataManager.Persons);

            DatabaseProperties.clear();
                
            // The checks follow the order in which Save writes the elements. ReadOuterXml leaves
            // the reader on the next sibling, which a later check in the same pass then handles;
            // for example, after Version the reader already sits on Books. A sibling found in a
            // different order would be passed over by the Read at the top of the loop.
            while (reader.Read())
            {
                if (reader.LocalName == "Version" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    string xmlEntiresData = reader.ReadOuterXml();
                    var xml = new XmlDocument();
                    xml.LoadXml(xmlEntiresData);
                    DatabaseProperties.Version = xml.DocumentElement.InnerText;
                }
                if (reader.LocalName == "Books" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    // ReadSubtree returns a reader limited to the Books element, so the EOF test
                    // in loadBooks stops at the end of this section.
                    bool BookSucc = loadBooks(reader.ReadSubtree());
                    if (!BookSucc)
                        return false;
                }
                if (reader.LocalName == "Movies" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    bool MovieSucc = loadMovies(reader.ReadSubtree());
                    if (!MovieSucc)
                        return false;
                }
                if (reader.LocalName == "Musics" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    bool MusicSucc = loadMusic(reader.ReadSubtree());
                    if (!MusicSucc)
                        return false;
                }
                if (reader.LocalName == "Games" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    bool GameSucc = loadGames(reader.ReadSubtree());
                    if (!GameSucc)
                        return false;
                }
                if (reader.LocalName == "Softwares" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    bool SoftSucc = loadSoftware(reader.ReadSubtree());
                    if (!SoftSucc)
                        return false;
                }
                if (reader.LocalName == "Persons" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    bool PersonSucc = loadPersons(reader.ReadSubtree());
                    if (!PersonSucc)
                        return false;
                }
                if (reader.LocalName == "Description" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    string xmlEntiresData = reader.ReadOuterXml();
                    var xml = new XmlDocument();
                    xml.LoadXml(xmlEntiresData);
                    var xmldescription = xml.DocumentElement;
                    DatabaseProperties.Description = xmldescription.InnerText;
                }
                if (reader.LocalName == "Creator" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    string xmlEntiresData = reader.ReadOuterXml();
                    var xml = new XmlDocument();
                    xml.LoadXml(xmlEntiresData);
                    var xmlcreator = xml.DocumentElement;
                    DatabaseProperties.Creator = xmlcreator.InnerText;
                }
                if (reader.LocalName == "CreatedOn" && reader.IsStartElement() && reader.NodeType == XmlNodeType.Element)
                {
                    string xmlEntiresData = reader.ReadOuterXml();
                    var xml = new XmlDocument();
                    xml.LoadXml(xmlEntiresData);            
                    var xmlcreatedon = xml.DocumentElement;
                    DatabaseProperties.CreatedOn = xmlcreatedon.InnerText;
                }
            }
            // The file name is recorded only after the whole file has been read.
            DatabaseProperties.Filename = filename;
            reader.Close();

            return true;
        }
        #endregion

        #endregion

        /// <summary>
        /// TypeFilter for FindInterfaces that matches an interface whose full name equals
        /// criteriaObj's text, such as "System.Collections.IEnumerable". A generic interface such
        /// as IEnumerable&lt;T&gt; has a different full name and does not match.
        /// </summary>
        public static bool InterfaceFilter(Type typeObj, Object criteriaObj)
        {
            if (typeObj.FullName == criteriaObj.ToString())
                return true;
            else
                return false;
        }
    }
}
