using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using MediaBase.Data;

namespace MediaBase.Manager.MigrationManager
{
    /// <summary>
    /// Takes the movies of an Ant Movie Catalog saved as XML (AntMovieCatalog/Catalog/Contents/
    /// Movie, one attribute a field) into the collection, behind the same unregistered-entries
    /// limit as the other migrations. Borrowers are matched to persons by name.
    /// </summary>
    public class MigrationAntMovieCatalog : IMigrate
    {
        public bool StartMigrate(string filename, DataManager dataManager, ProgressBar bar)
        {
            if (!File.Exists(filename)) { return false; }

            MigrationAllMyBooks.WarnUnregistered();

            try
            {
                XElement[] movies = XDocument.Load(filename).Descendants("Movie").ToArray();
                string folder = Path.GetDirectoryName(filename);
                for (int i = 0; i < movies.Length; i++)
                {
                    XElement movie = movies[i];
                    Func<string, string> field = name => (string)movie.Attribute(name);
                    var m = new Movie();
                    m.OriginalTitle = field("OriginalTitle");
                    m.Title = string.IsNullOrEmpty(field("TranslatedTitle")) ? m.OriginalTitle : field("TranslatedTitle");
                    m.Director = field("Director");
                    m.Country = field("Country");
                    m.Genre = field("Category");
                    m.Year = field("Year");
                    m.Length = field("Length");
                    m.Actors = field("Actors");
                    m.Website = field("URL");
                    m.Summary = field("Description");
                    m.Notes = field("Comments");
                    m.Format = field("MediaType");
                    m.MediaCount = field("Disks");
                    m.Position = field("MediaLabel");
                    m.Language = field("Languages");
                    m.Seen = field("Checked") == "True";
                    double rating;
                    // The catalogue rates from 0 to 10.
                    if (double.TryParse(field("Rating"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out rating))
                        m.Rating = rating * 10;
                    DateTime date;
                    if (DateTime.TryParse(field("Date"), out date))
                        m.BuyDate = date;
                    foreach (string audio in (field("AudioFormat") ?? string.Empty).Split(new[] { ',', '/' }, StringSplitOptions.RemoveEmptyEntries))
                        m.AudioFormat.Add(audio.Trim());
                    foreach (string subtitle in (field("Subtitles") ?? string.Empty).Split(new[] { ',', '/' }, StringSplitOptions.RemoveEmptyEntries))
                        m.SubTitles.Add(subtitle.Trim());
                    string picture = field("Picture");
                    if (!string.IsNullOrEmpty(picture) && File.Exists(Path.Combine(folder, picture)))
                        m.ProductImageOriginal = File.ReadAllBytes(Path.Combine(folder, picture));

                    string borrower = field("Borrower");
                    if (!string.IsNullOrEmpty(borrower))
                    {
                        Person person = dataManager.Persons.FirstOrDefault(p => p.Name == borrower || p.FirstName == borrower);
                        if (person != null)
                        {
                            person.Entrys.Add(m);
                            m.Borrower = person;
                        }
                    }

                    if (dataManager.hitUnregisteredMax()) break;
                    MigrationAllMyBooks.Progress(bar, i + 1, movies.Length);
                    dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Movies, m);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
    }
}
