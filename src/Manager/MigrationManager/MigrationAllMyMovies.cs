/*
 * Imports a Jet/Access database over OLE DB into the DataManager. Friends rows become Person
 * objects first. Then each movie row becomes a Movie, and per-movie parameterised queries fill in
 * its cover image, media format, countries, genres, actors, directors and borrower. The friends
 * import runs first because the loan step searches dataManager.Persons, which that import feeds.
 * Progress goes to the supplied ProgressBar through its dispatcher, and the movie loop ends early
 * once the DataManager reports the unregistered limit. Any exception shows a message box and
 * yields false, and the connection is closed either way.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using MediaBase.Util;
using MediaBase.Views;
using MediaBase.Views.PopupViews;
using Transitionals;
using Transitionals.Transitions;
using MediaBase.Manager;
using WPFLocalizeExtension.Extensions;


namespace MediaBase.Manager.MigrationManager
{
    public class MigrationAllMyMovies : IMigrate
    {
        /// <summary>
        /// Assigned in each StartMigrate call before the import loop and read only by
        /// UpdateProgressbar, so UpdateProgressbar relies on StartMigrate having set it.
        /// </summary>
        private ProgressBar progressBar { get; set; }
        /// <summary>
        /// Returns false when the file is missing or any step throws, and true otherwise. True also
        /// covers a run that stopped at the unregistered limit.
        /// </summary>
        public bool StartMigrate(string filename, DataManager dataManager, ProgressBar bar)
        {
            #region Checks
            // check that file exists
            if (!File.Exists(filename)) { return false; }

            // An unregistered copy only gets a warning here and the import goes on; the per-movie
            // cap is applied further down by hitUnregisteredMax.
            if (!Preferences.isRegistered)
            {
                LocTextExtension messageExtension = new LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMax");
                string message = string.Empty;
                messageExtension.ResolveLocalizedValue(out message);
                LocTextExtension captionExtension = new LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMaxCaption");
                string caption = string.Empty;
                captionExtension.ResolveLocalizedValue(out caption);
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            #endregion
            
            #region Connection Creation

            // create database connection
            var connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename + ";" +
                             "User Id=admin;Password=;";
            #endregion

            progressBar = bar;
            // Declared outside the try so the finally block can close it even if Open throws. It
            // stays null if the constructor itself throws.
            OleDbConnection dbConn = null;
            try
            {
                dbConn = new OleDbConnection(connString);
                dbConn.Open();

                #region Migrate Friends to Persons

                OleDbDataAdapter daFriends = new OleDbDataAdapter("SELECT * FROM friends", dbConn);
                DataTable dtFriends = new DataTable();
                daFriends.Fill(dtFriends);

                // first read the Friends and import them
                foreach (DataRow row in dtFriends.Rows)
                {
                    // Each Person gets only these four fields. ExtractData returns null for a
                    // column the table lacks, so if the file has no "Adress" column, Address stays
                    // null.
                    var p = new Person();
                    p.Address = ExtractData(row, "Adress");
                    p.EMail = ExtractData(row, "Email");
                    p.Telefon = ExtractData(row, "Phone");
                    p.FirstName = ExtractData(row, "Name");
                    dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Persons, p);
                }
                #endregion
                #region Migrate Movies
                // read all movies and import them
                OleDbDataAdapter daMovies = new OleDbDataAdapter("SELECT * FROM movies", dbConn);
                DataTable dtMovies = new DataTable();
                daMovies.Fill(dtMovies);
                // Starts at 1 so the first movie reports progress 1 of N and the last reports N of
                // N.
                int counter = 1;
                foreach (DataRow row in dtMovies.Rows)
                {
                    var m = new Movie();
                    #region Image Handling
                    // This MovieID keys every per-movie lookup below (image, countries, genres,
                    // actors, directors). Int32.Parse throws on non-numeric text, which ends the
                    // whole import through the catch.
                    int imageid = Int32.Parse(row["MovieID"].ToString());
                    // get a image, either the only image or the first cover
                    OleDbDataAdapter daImg =
                        new OleDbDataAdapter("SELECT * FROM images WHERE MovieID = ? AND cover = -1",
                                             dbConn);
                    // OLE DB binds "?" placeholders by position, not by name, so the order of
                    // AddWithValue calls is what matters.
                    daImg.SelectCommand.Parameters.AddWithValue("MovieID", imageid);
                    DataTable dtImg = new DataTable();
                    daImg.Fill(dtImg);
                    if (dtImg.Rows.Count > 0)
                    {
                        // The raw bytes are kept as the original image. A thumbnail decoded at 85
                        // pixels high is re-encoded into ProductImageSmall; because only the
                        // height is set, the width scales to keep the aspect ratio. Only the first
                        // matching image row is used.
                        m.ProductImageOriginal = (byte[])dtImg.Rows[0]["image"];
                        BitmapImage bi = new BitmapImage();
                        bi.BeginInit();
                        bi.DecodePixelHeight = 85;
                        bi.StreamSource = new MemoryStream(m.ProductImageOriginal);
                        bi.EndInit();
                        ByteArrayConverter BAC = new ByteArrayConverter();
                        m.ProductImageSmall = BAC.GetEncodedImageData(bi);

                    }
                    #endregion
                    #region Format handling
                    // A value of -1 marks a movie without a media type, so the lookup is skipped
                    // and Format keeps its default.
                    var format = Int32.Parse(row["mediatypeID"].ToString());
                    if (format != -1)
                    {
                        OleDbDataAdapter daFormat =
                            new OleDbDataAdapter("SELECT * FROM mediaType WHERE MediaTypeID = ?", dbConn);
                        daFormat.SelectCommand.Parameters.AddWithValue("MediaTypeID", format);
                        DataTable dtFormats = new DataTable();
                        daFormat.Fill(dtFormats);
                        // An id with no matching row leaves Format unset instead of failing.
                        if (dtFormats.Rows.Count > 0) m.Format = ExtractData(dtFormats.Rows[0], "MediaTypeName");
                    }
                    #endregion

                    #region N:M resolving
                    // read country links
                    OleDbDataAdapter daCountry =
                        new OleDbDataAdapter("SELECT * FROM CountryLink WHERE MovieID = ?", dbConn);
                    daCountry.SelectCommand.Parameters.AddWithValue("MovieID", imageid);
                    DataTable dtCountry = new DataTable();
                    daCountry.Fill(dtCountry);
                    // Each link row runs one more query for the country name. Rows[0] is read
                    // without a count check, so every linked CountryID is expected to exist in
                    // Countries; a missing one throws into the catch below.
                    foreach (DataRow ctyRow in dtCountry.Rows)
                    {
                        OleDbDataAdapter daCtyRow =
                            new OleDbDataAdapter("SELECT * FROM Countries WHERE CountryID = ?", dbConn);
                        daCtyRow.SelectCommand.Parameters.AddWithValue("CountryID", ctyRow["CountryID"]);
                        DataTable dtCtyRow = new DataTable();
                        daCtyRow.Fill(dtCtyRow);
                        m.Country += dtCtyRow.Rows[0]["Name"].ToString() + ", ";
                    }
                    if (!string.IsNullOrEmpty(m.Country))
                    {
                        // Names are appended with a trailing ", ", so the last two characters are
                        // cut, e.g. "USA, France, " becomes "USA, France". The getter gives ""
                        // when there are no links, so nothing is trimmed.
                        m.Country = m.Country.Substring(0, m.Country.Length - 2);
                    }

                    // read genres links
                    OleDbDataAdapter daGenre =
                        new OleDbDataAdapter("SELECT * FROM GenresLink WHERE MovieID = ?", dbConn);
                    daGenre.SelectCommand.Parameters.AddWithValue("MovieID", imageid);
                    DataTable dtGenre = new DataTable();
                    daGenre.Fill(dtGenre);
                    // Genres follow the same join-and-trim pattern as countries; for example,
                    // links to Drama and Comedy give "Drama, Comedy".
                    foreach (DataRow genRow in dtGenre.Rows)
                    {
                        OleDbDataAdapter daGenRow =
                            new OleDbDataAdapter("SELECT * FROM Genres WHERE GenreID = ?",
                                                 dbConn);
                        daGenRow.SelectCommand.Parameters.AddWithValue("GenreID", genRow["GenreID"]);
                        DataTable dtGenRow = new DataTable();
                        daGenRow.Fill(dtGenRow);
                        m.Genre += dtGenRow.Rows[0]["Name"].ToString() + ", ";
                    }
                    if (!string.IsNullOrEmpty(m.Genre))
                    {
                        m.Genre = m.Genre.Substring(0, m.Genre.Length - 2);
                    }

                    // read actors links
                    OleDbDataAdapter daActor =
                        new OleDbDataAdapter("SELECT * FROM ActorsLink WHERE MovieID = ?", dbConn);
                    daActor.SelectCommand.Parameters.AddWithValue("MovieID", imageid);
                    DataTable dtActor = new DataTable();
                    daActor.Fill(dtActor);
                    // Actors follow the same pattern, each ActorID turned into a name and joined
                    // with ", ".
                    foreach (DataRow actRow in dtActor.Rows)
                    {
                        OleDbDataAdapter daActRow =
                            new OleDbDataAdapter("SELECT * FROM Actors WHERE ActorID = ?",
                                                 dbConn);
                        daActRow.SelectCommand.Parameters.AddWithValue("ActorID", actRow["ActorID"]);
                        DataTable dtActRow = new DataTable();
                        daActRow.Fill(dtActRow);
                        m.Actors += dtActRow.Rows[0]["Name"].ToString() + ", ";
                    }
                    if (!string.IsNullOrEmpty(m.Actors))
                    {
                        m.Actors = m.Actors.Substring(0, m.Actors.Length - 2);
                    }

                    // read Directors links
                    OleDbDataAdapter daDirectors =
                        new OleDbDataAdapter("SELECT * FROM DirectorLink WHERE MovieID = ?", dbConn);
                    daDirectors.SelectCommand.Parameters.AddWithValue("MovieID", imageid);
                    DataTable dtDirectors = new DataTable();
                    daDirectors.Fill(dtDirectors);
                    foreach (DataRow dirRow in dtDirectors.Rows)
                    {
                        // Director names are read from the Actors table by ActorID, the same table
                        // used for the cast.
                        OleDbDataAdapter daDirRow =
                            new OleDbDataAdapter("SELECT * FROM Actors WHERE ActorID = ?",
                                                 dbConn);
                        daDirRow.SelectCommand.Parameters.AddWithValue("ActorID", dirRow["ActorID"]);
                        DataTable dtDirRow = new DataTable();
                        daDirRow.Fill(dtDirRow);
                        m.Director += dtDirRow.Rows[0]["Name"].ToString() + ", ";
                    }
                    if (!string.IsNullOrEmpty(m.Director))
                    {
                        m.Director = m.Director.Substring(0, m.Director.Length - 2);
                    }
                    #endregion

                    #region Insert attribute value
                    // Insert Values in Movie Object
                    if (row["adddate"] != null && row["adddate"].ToString() != string.Empty)
                    {
                        // If TryParse fails, addDate becomes DateTime.MinValue and is still
                        // assigned to BuyDate. Only an empty adddate skips the assignment.
                        DateTime addDate = new DateTime();
                        DateTime.TryParse(row["adddate"].ToString(), out addDate);
                        m.BuyDate = addDate;
                    }
                    m.AspectRatio = ExtractData(row, "aspectratio");
                    m.EAN = ExtractData(row, "barcode");
                    m.Notes = ExtractData(row, "comments");
                    m.Summary = ExtractData(row, "description");
                    m.Length = ExtractData(row, "length");
                    m.MediaCount = ExtractData(row, "mediacount");
                    m.Studio = ExtractData(row, "medialabel");
                    m.OriginalTitle = ExtractData(row, "originaltitle");
                    m.Title = ExtractData(row, "Name");
                    if (m.Title == null || m.Title == string.Empty)
                    {
                        // An empty Name falls back to the original title; for example, Name "" and
                        // originaltitle "Heat" give Title "Heat".
                        m.Title = m.OriginalTitle;
                    }
                    // An empty field comes back as DBNull, not null, so this check passes, DBNull
                    // gives "" as text, and TryParse leaves rating at 0.
                    if (row["rating"] != null)
                    {
                        Double rating = 0d;
                        Double.TryParse(row["rating"].ToString(), out rating);
                        m.Rating = rating;
                    }
                    if (row["seen"] != null)
                    {
                        bool seen = false;
                        // bool.TryParse accepts only the words true and false (any case), so
                        // numeric text such as "1" or "-1" yields false.
                        bool.TryParse(row["seen"].ToString(), out seen);
                        m.Seen = seen;
                    }
                    m.Website = ExtractData(row, "url");
                    m.Year = ExtractData(row, "year");
                    #endregion

                    

                    #region loan handling
                    // loan finding!
                    if (row["LoanFriendID"].ToString() != "-1")
                    {
                        // A LoanFriendID of -1 means not loaned. Otherwise the friend row is
                        // fetched again and matched to a Person by name, e-mail and phone
                        // together, because the Person objects above were created without the
                        // FriendID.
                        OleDbDataAdapter daLoaned =
                        new OleDbDataAdapter("SELECT * FROM friends WHERE FriendID = ?", dbConn);
                        daLoaned.SelectCommand.Parameters.AddWithValue("FriendID", row["LoanFriendID"]);
                        DataTable dtLoaned = new DataTable();
                        daLoaned.Fill(dtLoaned);
                        if (dtLoaned.Rows.Count > 0)
                        {
                            string _borName = ExtractData(dtLoaned.Rows[0], "Name");
                            string _borEmail = ExtractData(dtLoaned.Rows[0], "Email"); ;
                            string _borPhone = ExtractData(dtLoaned.Rows[0], "Phone"); ;
                            foreach (Person per in dataManager.Persons)
                            {
                                // The first Person matching all three fields wins. The movie goes
                                // into its Entrys and the Person becomes Borrower, so the link
                                // runs both ways.
                                if (per.FirstName.Equals(_borName) && per.EMail.Equals(_borEmail) && per.Telefon.Equals(_borPhone))
                                {
                                    per.Entrys.Add(m);
                                    m.Borrower = per;
                                    break;
                                }
                            }
                        }
                    #endregion
                        
                    }
                    // The limit check comes before the add, so when it reports true the current
                    // movie is dropped and the loop ends.
                    if (dataManager.hitUnregisteredMax()) break;
                    UpdateProgressbar(counter, dtMovies.Rows.Count);
                    dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Movies, m);
                    counter++;
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Rows added before the failure stay in the collections; the window stays open.
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                // The null check covers a connection constructor that threw before dbConn was
                // assigned.
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns null when the table has no such column. For a present column it returns the text
        /// form, where a DBNull field gives "", so callers can tell a missing column (null) from an
        /// empty field ("").
        /// </summary>
        public string ExtractData(DataRow row, string column)
        {
            if (row.Table.Columns.Contains(column))
            {
                if (row[column] != null)
                {
                    return row[column].ToString();
                }
                return null;
            }
            return null;
        }

        public void UpdateProgressbar(int value, int max)
        {
            // Can be called from any thread: the update is queued on the bar's dispatcher with
            // BeginInvoke, so it runs later on the UI thread and this method returns at once.
            Action update = delegate()
                           {
                               // Maximum is set before Value so the new Value is not coerced down
                               // to an older, smaller Maximum.
                               progressBar.Maximum = max;
                               progressBar.Value = value;
                           };

            progressBar.Dispatcher.BeginInvoke(update, DispatcherPriority.Normal);
        }
    }
}
