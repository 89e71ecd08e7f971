/*
 * Completes many entries of one kind at a time. Picking a kind lists its entries and the sources
 * for that kind. Start looks up the picked entries on a BackgroundWorker, storing each completed
 * entry in a shared dictionary keyed by the original. Runs can repeat, and their results add up.
 * ShowDialog then uses that dictionary, once OK closes the window, to put each completed entry in
 * place of its original in every collection, moving borrower links over and re-sorting by title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.Websearch;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Manager.Websearch.Google;
using MediaBase.Manager.Websearch.OFDB;
using MediaBase.Manager.Websearch.OGDB;
using MediaBase.Manager.Websearch.Ozon;
using MediaBase.Manager.Websearch.Softonic;

namespace MediaBase.Views.Websearch
{
    /// <summary>
    /// Completes many entries at once: the user picks entries of one kind of the open
    /// collection and a source; each is looked up by its title (and its first version where the
    /// source has versions) and completed with what the source knows. OK puts the completed
    /// entries in place of the picked ones; Cancel leaves the collection as it was.
    /// </summary>
    public partial class BatchWebsearch : Window
    {
        /// <summary>
        /// The order matters: the index chosen in kindComboBox selects both the dictionary in
        /// Sources and the collection in Entries.
        /// </summary>
        private static readonly string[] Kinds = { "Books", "Movies", "Music", "Games", "Software" };

        /// <summary>The sources of each kind, as the masks offer them.</summary>
        private static readonly Dictionary<string, Func<IRequest>>[] Sources =
        {
            new Dictionary<string, Func<IRequest>>
            {
                { "Amazon (DE - Bücher)", () => new AmazonRequest("de", "Books") }, { "Amazon (DE - EnglishBooks)", () => new AmazonRequest("de", "ForeignBooks") },
                { "Amazon (UK)", () => new AmazonRequest("co.uk", "Books") }, { "Amazon (US)", () => new AmazonRequest("com", "Books") },
                { "Amazon (CA)", () => new AmazonRequest("ca", "Books") }, { "Amazon (FR)", () => new AmazonRequest("fr", "Books") },
                { "Ozon (RU)", () => new OzonRequest("div_book") }, { "Google Books", () => new GoogleBooksRequest() }
            },
            new Dictionary<string, Func<IRequest>>
            {
                { "OFDB (DE)", () => new OFDBRequest() }, { "Amazon (DE)", () => new AmazonRequest("de", "DVD") },
                { "Amazon (UK)", () => new AmazonRequest("co.uk", "DVD") }, { "Amazon (US)", () => new AmazonRequest("com", "DVD") },
                { "Amazon (CA)", () => new AmazonRequest("ca", "DVD") }, { "Amazon (FR)", () => new AmazonRequest("fr", "DVD") },
                { "Ozon (RU)", () => new OzonRequest("movie") }
            },
            new Dictionary<string, Func<IRequest>>
            {
                { "Amazon (DE)", () => new AmazonRequest("de", "Music") }, { "Amazon (UK)", () => new AmazonRequest("co.uk", "Music") },
                { "Amazon (US)", () => new AmazonRequest("com", "Music") }, { "Amazon (CA)", () => new AmazonRequest("ca", "Music") },
                { "Amazon (FR)", () => new AmazonRequest("fr", "Music") }, { "Ozon (RU)", () => new OzonRequest("div_music") }
            },
            new Dictionary<string, Func<IRequest>>
            {
                { "OGDB (DE)", () => new OGDBRequest() }, { "Amazon (DE)", () => new AmazonRequest("de", "VideoGames") },
                { "Amazon (UK)", () => new AmazonRequest("co.uk", "VideoGames") }, { "Amazon (US)", () => new AmazonRequest("com", "VideoGames") },
                { "Amazon (CA)", () => new AmazonRequest("ca", "VideoGames") }, { "Amazon (FR)", () => new AmazonRequest("fr", "VideoGames") },
                { "Ozon (RU)", () => new OzonRequest("div_soft") }
            },
            new Dictionary<string, Func<IRequest>>
            {
                { "Amazon (DE)", () => new AmazonRequest("de", "Software") }, { "Amazon (UK)", () => new AmazonRequest("co.uk", "Software") },
                { "Amazon (US)", () => new AmazonRequest("com", "Software") }, { "Amazon (CA)", () => new AmazonRequest("ca", "Software") },
                { "Amazon (FR)", () => new AmazonRequest("fr", "Software") }, { "Ozon (RU)", () => new OzonRequest("div_soft") },
                { "Softonic (EN)", () => new SoftonicRequest("en") }
            }
        };

        /// <summary>
        /// Set by ShowDialog before any selection handler reads it.
        /// </summary>
        private DataManager data;
        /// <summary>
        /// Maps each picked original to its completed entry; a later run for the same entry
        /// overwrites the earlier result.
        /// </summary>
        private readonly Dictionary<EntryBase, EntryBase> completed = new Dictionary<EntryBase, EntryBase>();

        public BatchWebsearch(MainView owner)
        {
            Owner = owner;
            InitializeComponent();
            infoText.Text = Extensions.LocalizeName("WebsearchBatchInfo");
            groupBox.Header = Extensions.LocalizeName("WebsearchBatch");
            // The names are localized for display only; the handlers work with the selected index.
            kindComboBox.ItemsSource = Kinds.Select(Extensions.LocalizeName).ToList();
        }

        /// <summary>The DataManager with the completed entries, or as it was when the user cancels.</summary>
        public DataManager ShowDialog(DataManager data)
        {
            // Must be set before SelectedIndex, because selecting fires
            // kindComboBox_SelectionChanged, which reads the collections.
            this.data = data;
            kindComboBox.SelectedIndex = 0;
            // Entries of every kind are replaced, since earlier runs may have covered kinds other
            // than the one selected last.
            if (ShowDialog() == true)
            {
                Replace(data.Books);
                Replace(data.Movies);
                Replace(data.Musics);
                Replace(data.Games);
                Replace(data.Softwares);
            }
            // The same DataManager instance comes back whether the user confirmed or cancelled.
            return data;
        }

        private void Replace<T>(SortableObservableCollection<T> collection) where T : EntryBase
        {
            // Iterates a snapshot, since assigning through the indexer changes the collection
            // during the loop.
            foreach (T entry in collection.ToList())
            {
                EntryBase done;
                if (!completed.TryGetValue(entry, out done))
                    continue;
                // The completed entry takes the original's position; the cast holds because LookUp
                // gets back the kind it passed in.
                collection[collection.IndexOf(entry)] = (T)done;
                if (done.Borrower != null)
                {
                    // The borrower's list is moved from the original entry to the completed one.
                    done.Borrower.Entrys.Remove(entry);
                    done.Borrower.Entrys.Add(done);
                }
            }
            // The collection is re-sorted because a completed entry may carry a different title.
            collection.Sort(e => e.Title, ListSortDirection.Ascending);
        }

        private IEnumerable<EntryBase> Entries(int kind)
        {
            switch (kind)
            {
                // Returns the live collections; kindComboBox_SelectionChanged takes its own list
                // from them.
                case 0: return data.Books;
                case 1: return data.Movies;
                case 2: return data.Musics;
                case 3: return data.Games;
                // Index 4 and any unexpected index both give the software.
                default: return data.Softwares;
            }
        }

        private void kindComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A snapshot list, so the entry list does not follow later changes to the collection.
            entryList.ItemsSource = Entries(kindComboBox.SelectedIndex).ToList();
            // The dictionary becomes a list of KeyValuePair items, which startButton_Click casts
            // back to invoke the factory.
            sourceComboBox.ItemsSource = Sources[kindComboBox.SelectedIndex].ToList();
            // The first source is preselected, so Start can run without a separate choice.
            sourceComboBox.SelectedIndex = 0;
        }

        /// <summary>Looks the picked entries up one after another, off the window's thread.</summary>
        private void startButton_Click(object sender, RoutedEventArgs e)
        {
            // The selection is copied on the window's thread, because the worker must not touch
            // the controls.
            List<EntryBase> picked = entryList.SelectedItems.Cast<EntryBase>().ToList();
            if (picked.Count == 0 || sourceComboBox.SelectedItem == null)
                return;
            // A single request object serves every entry of this run.
            IRequest request = ((KeyValuePair<string, Func<IRequest>>)sourceComboBox.SelectedItem).Value();
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            // Each run counts its own finds; what earlier runs completed is still taken on OK.
            int found = 0;
            // The finds counter is written only on the worker and read after completion on the
            // window's thread.
            worker.DoWork += (s, args) =>
            {
                for (int i = 0; i < picked.Count; i++)
                {
                    try
                    {
                        EntryBase done = LookUp(request, picked[i]);
                        if (done != null)
                        {
                            // The lock guards the shared dictionary against concurrent access from
                            // other threads.
                            lock (completed)
                                completed[picked[i]] = done;
                            found++;
                        }
                    }
                    catch (Exception)
                    {
                        // An entry the source does not know stays as it is.
                    }
                    // Progress is in whole percent: with three picked entries the bar moves to 33,
                    // 66 and 100.
                    worker.ReportProgress((i + 1) * 100 / picked.Count);
                }
            };
            // BackgroundWorker raises this on the thread that started it, so the bar can be set
            // directly.
            worker.ProgressChanged += (s, args) => progressBar.Value = args.ProgressPercentage;
            worker.RunWorkerCompleted += (s, args) =>
            {
                // For example, "2 / 3" means two of the three picked entries were completed in
                // this run.
                statusLabel.Content = found + " / " + picked.Count;
                startButton.IsEnabled = true;
                // OK counts results from every run so far, not just this one.
                okButton.IsEnabled = completed.Count > 0;
            };
            // Start stays disabled until the run completes, so runs never overlap.
            startButton.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>The entry completed from the first result for its title, or null without one.</summary>
        private static EntryBase LookUp(IRequest request, EntryBase entry)
        {
            // Cleared before every search, since the same request serves several entries in a row.
            request.ClearSearchBuffer();
            // The lookup searches by title only; the first hit is taken without asking.
            List<NameIdContainer> found = request.ItemSearch(entry.Title);
            if (found.Count == 0)
                return null;
            string id = found[0].Id;
            // For sources with versions, the hit's first version is the one looked up.
            if (request.HAS_VERSIONS)
            {
                List<NameIdContainer> versions = request.VersionSearch(id);
                // A hit with no versions counts as not found.
                if (versions.Count == 0)
                    return null;
                id = versions[0].Id;
            }
            // The source fills the entry's Clone() with the found id, and the picked entry is left
            // as it is until OK.
            if (entry is Book) return request.ItemLookUp(((Book)entry).Clone(), id);
            if (entry is Movie) return request.ItemLookUp(((Movie)entry).Clone(), id);
            if (entry is Music) return request.ItemLookUp(((Music)entry).Clone(), id);
            if (entry is Game) return request.ItemLookUp(((Game)entry).Clone(), id);
            // Every entry that is not one of the four kinds above is taken as software.
            return request.ItemLookUp(((Software)entry).Clone(), id);
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // ShowDialog(DataManager) performs the replacement once this result is true.
            DialogResult = true;
        }
    }
}
