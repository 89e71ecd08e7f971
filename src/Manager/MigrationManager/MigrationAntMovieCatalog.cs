using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;

namespace MediaBase.Manager.MigrationManager
{
    /// <summary>
    /// Takes the movies of an Ant Movie Catalog 3.5 database (*.amc) into the collection, behind
    /// the same unregistered-entries limit as the other migrations. Borrowers are matched to
    /// persons by name; the picture is the one stored in the file or the file it names.
    /// </summary>
    public class MigrationAntMovieCatalog : IMigrate
    {
        /// <summary>The 65 characters every 3.5 database begins with.</summary>
        internal const string Header = " AMC_3.5 Ant Movie Catalog 3.5.x   www.buypin.com    www.antp.be ";

        public bool StartMigrate(string filename, DataManager dataManager, ProgressBar bar)
        {
            if (!File.Exists(filename)) { return false; }

            MigrationAllMyBooks.WarnUnregistered();

            try
            {
                string folder = Path.GetDirectoryName(filename);
                using (BinaryReader reader = new BinaryReader(File.OpenRead(filename)))
                {
                    // The strings are in the code page of the Windows that wrote the file.
                    Encoding encoding = Encoding.Default;
                    ReadCatalogue(reader, encoding);
                    while (reader.BaseStream.Position < reader.BaseStream.Length)
                    {
                        Record record = ReadRecord(reader, encoding);
                        var m = new Movie();
                        m.OriginalTitle = record.OriginalTitle;
                        m.Title = string.IsNullOrEmpty(record.TranslatedTitle) ? record.OriginalTitle : record.TranslatedTitle;
                        m.Director = record.Director;
                        m.Country = record.Country;
                        m.Genre = record.Category;
                        m.Year = record.Year == -1 ? string.Empty : record.Year.ToString();
                        m.Length = record.Length == -1 ? string.Empty : record.Length.ToString();
                        m.Actors = record.Actors;
                        m.Website = record.URL;
                        m.Summary = record.Description;
                        m.Notes = record.Comments;
                        m.Format = record.MediaType;
                        m.MediaCount = record.Disks == -1 ? string.Empty : record.Disks.ToString();
                        m.Position = record.MediaLabel;
                        m.Language = record.Languages;
                        m.Seen = record.Checked;
                        // The catalogue rates in tenths from 0 to 100, as the program does.
                        if (record.Rating != -1)
                        {
                            m.Rating = record.Rating;
                        }
                        if (record.DateAdded != -1)
                        {
                            m.BuyDate = new DateTime(1899, 12, 30).AddDays(record.DateAdded);
                        }
                        foreach (string audio in record.AudioFormat.Split(new[] { ',', '/' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            m.AudioFormat.Add(audio.Trim());
                        }
                        foreach (string subtitle in record.Subtitles.Split(new[] { ',', '/' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            m.SubTitles.Add(subtitle.Trim());
                        }

                        byte[] picture = record.Picture;
                        if (picture.Length == 0 && File.Exists(Path.Combine(folder, record.PictureName)))
                        {
                            picture = File.ReadAllBytes(Path.Combine(folder, record.PictureName));
                        }
                        if (picture.Length > 0)
                        {
                            m.ProductImageOriginal = picture;
                            m.ProductImageSmall = MigrationAllMyBooks.SmallImage(picture);
                        }

                        if (record.Borrower.Length > 0)
                        {
                            foreach (Person person in dataManager.Persons)
                            {
                                if (person.Name == record.Borrower || person.FirstName == record.Borrower)
                                {
                                    person.Entrys.Add(m);
                                    m.Borrower = person;
                                    break;
                                }
                            }
                        }

                        if (dataManager.hitUnregisteredMax()) break;
                        // The file has no index: the part read so far is the progress.
                        MigrationAllMyBooks.Progress(bar, (int)reader.BaseStream.Position, (int)reader.BaseStream.Length);
                        dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Movies, m);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>The fields of one record that a movie takes.</summary>
        internal class Record
        {
            public int DateAdded, Rating, Year, Length, Disks;
            public bool Checked;
            public string MediaLabel, MediaType, Borrower, OriginalTitle, TranslatedTitle, Director, Country, Category,
                Actors, URL, Description, Comments, AudioFormat, Languages, Subtitles, PictureName;
            public byte[] Picture;
        }

        /// <summary>Checks the header and reads past the catalogue's properties to the first record.</summary>
        internal static void ReadCatalogue(BinaryReader reader, Encoding encoding)
        {
            if (Encoding.ASCII.GetString(reader.ReadBytes(Header.Length)) != Header)
            {
                throw new InvalidDataException("No Ant Movie Catalog 3.5 database.");
            }
            // Owner name, e-mail, web site and description.
            for (int i = 0; i < 4; i++)
            {
                Text(reader, encoding);
            }
        }

        /// <summary>Reads one record; the fields a movie has no place for are read past.</summary>
        internal static Record ReadRecord(BinaryReader reader, Encoding encoding)
        {
            Record record = new Record();
            reader.ReadInt32(); // number
            record.DateAdded = reader.ReadInt32();
            record.Rating = reader.ReadInt32();
            record.Year = reader.ReadInt32();
            record.Length = reader.ReadInt32();
            reader.ReadInt32(); // video bitrate
            reader.ReadInt32(); // audio bitrate
            record.Disks = reader.ReadInt32();
            record.Checked = reader.ReadBoolean();
            record.MediaLabel = Text(reader, encoding);
            record.MediaType = Text(reader, encoding);
            Text(reader, encoding); // source
            record.Borrower = Text(reader, encoding);
            record.OriginalTitle = Text(reader, encoding);
            record.TranslatedTitle = Text(reader, encoding);
            record.Director = Text(reader, encoding);
            Text(reader, encoding); // producer
            record.Country = Text(reader, encoding);
            record.Category = Text(reader, encoding);
            record.Actors = Text(reader, encoding);
            record.URL = Text(reader, encoding);
            record.Description = Text(reader, encoding);
            record.Comments = Text(reader, encoding);
            Text(reader, encoding); // video format
            record.AudioFormat = Text(reader, encoding);
            Text(reader, encoding); // resolution
            Text(reader, encoding); // frame rate
            record.Languages = Text(reader, encoding);
            record.Subtitles = Text(reader, encoding);
            Text(reader, encoding); // size
            // Only the extension (".jpg") where the picture is stored in the file.
            record.PictureName = Text(reader, encoding);
            record.Picture = reader.ReadBytes(reader.ReadInt32());
            return record;
        }

        /// <summary>A string: its length, then as many bytes of text.</summary>
        private static string Text(BinaryReader reader, Encoding encoding)
        {
            return encoding.GetString(reader.ReadBytes(reader.ReadInt32()));
        }
    }
}
