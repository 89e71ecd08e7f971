/*
 * Imports the friends and books of a Jet database into the DataManager through the Jet OLE DB
 * provider. All friends become persons first, so that the book loop can attach a loaned book to a
 * person with the matching first name. Each book row gets its cover, authors, genres and publisher
 * from further parameterised queries through Table and Linked. Books stop being added once the
 * unregistered limit is hit, and the progress bar follows the count of book rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Manager.MigrationManager
{
    /// <summary>
    /// Takes the friends and books of an All My Books database (a Jet file with the layout of
    /// All My Movies: books, images, authors, genres and publishers with their link tables)
    /// into the collection, behind the same unregistered-entries limit.
    /// </summary>
    public class MigrationAllMyBooks : IMigrate
    {
        /// <summary>
        /// Only its ExtractData is used here, called with a row and a column name.
        /// </summary>
        private readonly MigrationAllMyMovies rows = new MigrationAllMyMovies();

        public bool StartMigrate(string filename, DataManager dataManager, ProgressBar bar)
        {
            if (!File.Exists(filename)) { return false; }

            // An unregistered user is warned; the loop below stops at the limit.
            WarnUnregistered();

            var connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename + ";User Id=admin;Password=;";
            OleDbConnection dbConn = null;
            try
            {
                dbConn = new OleDbConnection(connString);
                // This one connection serves every helper query, and the finally block closes it
                // on any outcome.
                dbConn.Open();

                // Persons are added without the limit check, and all before any book, because the
                // loan lookup below searches dataManager.Persons.
                foreach (DataRow row in Table(dbConn, "SELECT * FROM friends").Rows)
                {
                    var p = new Person();
                    p.Address = rows.ExtractData(row, "Adress");
                    p.EMail = rows.ExtractData(row, "Email");
                    p.Telefon = rows.ExtractData(row, "Phone");
                    p.FirstName = rows.ExtractData(row, "Name");
                    dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Persons, p);
                }

                DataTable books = Table(dbConn, "SELECT * FROM books");
                // Starts at 1 so the bar reads 1 of N for the first book; three rows give 1, 2, 3
                // of 3.
                int counter = 1;
                foreach (DataRow row in books.Rows)
                {
                    var b = new Book();
                    int bookId = Int32.Parse(row["BookID"].ToString());

                    // Jet stores a true Yes/No value as -1, so this picks the images marked as
                    // cover, and only the first of them is used.
                    DataTable images = Table(dbConn, "SELECT * FROM images WHERE BookID = ? AND cover = -1", bookId);
                    if (images.Rows.Count > 0)
                    {
                        b.ProductImageOriginal = (byte[])images.Rows[0]["image"];
                        b.ProductImageSmall = SmallImage(b.ProductImageOriginal);
                    }

                    b.Author = Linked(dbConn, "AuthorsLink", "Authors", "AuthorID", bookId);
                    b.Genre = Linked(dbConn, "GenresLink", "Genres", "GenreID", bookId);
                    // The publisher is looked up only when the table has the column and its value
                    // is not -1; otherwise Publisher stays unset.
                    if (row.Table.Columns.Contains("PublisherID") && row["PublisherID"].ToString() != "-1")
                    {
                        DataTable publisher = Table(dbConn, "SELECT * FROM Publishers WHERE PublisherID = ?", row["PublisherID"]);
                        if (publisher.Rows.Count > 0)
                            b.Publisher = rows.ExtractData(publisher.Rows[0], "Name");
                    }

                    // When the text does not parse, TryParse leaves addDate at DateTime.MinValue,
                    // and that value is still stored as BuyDate.
                    if (row.Table.Columns.Contains("adddate") && row["adddate"].ToString() != string.Empty)
                    {
                        DateTime addDate;
                        DateTime.TryParse(row["adddate"].ToString(), out addDate);
                        b.BuyDate = addDate;
                    }
                    b.Title = rows.ExtractData(row, "Name");
                    b.OriginalTitle = rows.ExtractData(row, "originaltitle");
                    // An empty Name falls back to originaltitle, so a book with only an original
                    // title still gets a title.
                    if (string.IsNullOrEmpty(b.Title))
                        b.Title = b.OriginalTitle;
                    b.ISBN = rows.ExtractData(row, "isbn");
                    b.EAN = rows.ExtractData(row, "barcode");
                    b.PageCount = rows.ExtractData(row, "pages");
                    b.Notes = rows.ExtractData(row, "comments");
                    b.Summary = rows.ExtractData(row, "description");
                    b.Website = rows.ExtractData(row, "url");
                    b.Year = rows.ExtractData(row, "year");
                    b.Version = rows.ExtractData(row, "edition");
                    if (row.Table.Columns.Contains("rating"))
                    {
                        double rating;
                        Double.TryParse(row["rating"].ToString(), out rating);
                        b.Rating = rating;
                    }

                    // The loan friend is found by id, then matched by first name; the first person
                    // with that name gets the book as Borrower, and no match leaves it unlent.
                    if (row.Table.Columns.Contains("LoanFriendID") && row["LoanFriendID"].ToString() != "-1")
                    {
                        DataTable loaned = Table(dbConn, "SELECT * FROM friends WHERE FriendID = ?", row["LoanFriendID"]);
                        if (loaned.Rows.Count > 0)
                        {
                            string name = rows.ExtractData(loaned.Rows[0], "Name");
                            foreach (Person per in dataManager.Persons)
                            {
                                if (per.FirstName == name)
                                {
                                    per.Entrys.Add(b);
                                    b.Borrower = per;
                                    break;
                                }
                            }
                        }
                    }

                    // The limit is checked before the add, so the book that would pass it is
                    // dropped and the loop ends; books already added stay.
                    if (dataManager.hitUnregisteredMax()) break;
                    Progress(bar, counter, books.Rows.Count);
                    dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Books, b);
                    counter++;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows its message and returns false, while entries added before it
                // remain in the collection.
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }

            return true;
        }

        /// <summary>Warns an unregistered user that the migration stops at the entries limit.</summary>
        internal static void WarnUnregistered()
        {
            // Both texts are resolved by key from the localized resources; for a registered user
            // the method does nothing, and the other migrations call it too.
            if (!Preferences.isRegistered)
            {
                string message = string.Empty;
                new LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMax").ResolveLocalizedValue(out message);
                string caption = string.Empty;
                new LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMaxCaption").ResolveLocalizedValue(out caption);
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>Shows on the window's thread how many of the entries are taken.</summary>
        internal static void Progress(ProgressBar bar, int value, int max)
        {
            // Queued on the bar's dispatcher without waiting; Maximum comes first so that the new
            // Value is not clamped to an older, smaller Maximum.
            bar.Dispatcher.BeginInvoke(new Action(() =>
            {
                bar.Maximum = max;
                bar.Value = value;
            }));
        }

        /// <summary>The picture 85 pixels high, as the lists show a cover.</summary>
        internal static byte[] SmallImage(byte[] original)
        {
            BitmapImage bi = new BitmapImage();
            bi.BeginInit();
            // Setting only the height lets the decoder keep the aspect ratio, so the width follows
            // from the original picture.
            bi.DecodePixelHeight = 85;
            bi.StreamSource = new MemoryStream(original);
            bi.EndInit();
            return new ByteArrayConverter().GetEncodedImageData(bi);
        }

        /// <summary>The rows a parameterised query gives.</summary>
        private static DataTable Table(OleDbConnection dbConn, string sql, params object[] values)
        {
            OleDbDataAdapter adapter = new OleDbDataAdapter(sql, dbConn);
            // OLE DB binds parameters by position, so values must come in the order of the ?
            // marks; the names p0, p1 only keep them distinct.
            foreach (object value in values)
                adapter.SelectCommand.Parameters.AddWithValue("p" + adapter.SelectCommand.Parameters.Count, value);
            DataTable table = new DataTable();
            adapter.Fill(table);
            return table;
        }

        /// <summary>The names a link table joins to the book, separated by commas.</summary>
        private string Linked(OleDbConnection dbConn, string link, string names, string key, int bookId)
        {
            // Stays null until a name is found, so a book with no links gets null; two authors A
            // and B give "A, B".
            string joined = null;
            foreach (DataRow linkRow in Table(dbConn, "SELECT * FROM " + link + " WHERE BookID = ?", bookId).Rows)
            {
                DataTable name = Table(dbConn, "SELECT * FROM " + names + " WHERE " + key + " = ?", linkRow[key]);
                if (name.Rows.Count > 0)
                    joined = (joined == null ? string.Empty : joined + ", ") + name.Rows[0]["Name"];
            }
            return joined;
        }
    }
}
