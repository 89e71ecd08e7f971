/*
 * Edits one album in a mask window whose DataContext is a MaskViewModel. On the songs tab,
 * MaskSong dialogs add, edit and remove entries in the album's song list. On the import tab, the
 * album is filled either from the disc in the CD drive or from a web source. The CD path reads the
 * disc's table of contents, queries freedb with it and, when several discs match, lets the user
 * pick one. It then writes artist, title, year, genre, running time and songs into the album. A
 * web search runs through WebsearchView, and its result replaces the view model's album.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Freedb;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.Websearch;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Manager.Websearch.Ozon;
using MediaBase.ViewModels;
using MediaBase.Views.Mask;
using MediaBase.Views.Websearch;
using Ripper;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaktionslogik für MaskMusic.xaml
    /// </summary>
    public partial class MaskMusic : AbstractMaskWindow, IMaskView
    {
        /// <summary>
        /// Returned and replaced through the Identifier property of IMaskView.
        /// </summary>
        private string identifier = "Music";

        public MaskMusic(Window owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        public void SetGlobalDataContext(object datacontext)
        {
            DataContext = datacontext;
        }

        public override EntryBase Entry { get; set; }

        public override ProgressBar RatingBar
        {
            get { return ratingBar; }
            set { ratingBar = value; }
        }

        public override ComboBox BorrowerComboBox
        {
            get { return borrowerComboBox; }
            set { borrowerComboBox = value; }
        }

        public override Image CoverImage
        {
            get { return coverImage; }
            set { coverImage = value; }
        }

        /// <summary>
        /// Every handler below assumes the DataContext is a MaskViewModel; any other DataContext
        /// makes this cast throw.
        /// </summary>
        private MaskViewModel ViewModel
        {
            get { return (MaskViewModel)DataContext; }
        }

        /// <summary>
        /// The entry the base mask window works on is the view model's current album.
        /// </summary>
        protected override EntryBase GetElement()
        {
            return ViewModel.Music;
        }

        #region songs

        private void songAdd_Click(object sender, RoutedEventArgs e)
        {
            MaskSong mask = new MaskSong(this);
            // Only a dialog closed with true adds its song; cancelling leaves the list unchanged.
            if (mask.ShowDialog() == true)
                ViewModel.Music.Songlist.Add(mask.SongEdit);
        }

        private void songEdit_Click(object sender, RoutedEventArgs e)
        {
            int index = songs.SelectedIndex;
            // With no selected song, SelectedIndex is -1 and nothing opens.
            if (index < 0)
                return;
            // The dialog starts from the selected song, and on true its result is written back at
            // the same index.
            MaskSong mask = new MaskSong(this, ViewModel.Music.Songlist[index]);
            if (mask.ShowDialog() == true)
                ViewModel.Music.Songlist[index] = mask.SongEdit;
        }

        private void songRemove_Click(object sender, RoutedEventArgs e)
        {
            // The index is read twice, so both reads must see the same selection; nothing between
            // them changes it.
            if (songs.SelectedIndex >= 0)
                ViewModel.Music.Songlist.RemoveAt(songs.SelectedIndex);
        }

        #endregion

        #region import

        /// <summary>The web sources in the order of importComboBox's items after FreeDB.</summary>
        private static IRequest Source(int index)
        {
            // Index 0 is freedb, which ImportButton_Click handles before calling here; it falls to
            // default like any unknown index.
            switch (index)
            {
                case 1: return new AmazonRequest("de", "Music");
                case 2: return new AmazonRequest("co.uk", "Music");
                case 3: return new AmazonRequest("com", "Music");
                case 4: return new AmazonRequest("ca", "Music");
                case 5: return new AmazonRequest("fr", "Music");
                case 6: return new OzonRequest("div_music");
                default: return null;
            }
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            // The CD import uses no IRequest and so takes its own path.
            if (importComboBox.SelectedIndex == 0)
            {
                ImportFromCD();
                return;
            }
            IRequest request = Source(importComboBox.SelectedIndex);
            // An index with no source returns null, and the button then does nothing.
            if (request != null)
                ViewModel.Music = new WebsearchView(this).ShowDialog(request, ViewModel.Music);
        }

        /// <summary>
        /// Reads the table of contents of the disc in the drive the preferences name, asks freedb
        /// for it (letting the user pick when several discs match) and fills the album with the
        /// entry and its songs.
        /// </summary>
        private void ImportFromCD()
        {
            List<int> offsets;
            int leadOut;
            // The drive is released before the network query; after this block, offsets and
            // leadOut hold the table of contents.
            using (CDDrive drive = new CDDrive())
            {
                // Only the first character of the preferred drive is used as the drive letter; an
                // empty or null preference is rejected before it is indexed.
                if (string.IsNullOrEmpty(Preferences.driveletterSelected) || !drive.Open(Preferences.driveletterSelected[0]))
                {
                    MessageBox.Show(Extensions.LocalizeName("MessageBoxUnableCDDrive"), "FreeDB", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // A drive that is not ready and a failed read both end here with the same warning.
                if (!drive.IsCDReady() || !drive.ReadTableOfContents(out offsets, out leadOut))
                {
                    MessageBox.Show(Extensions.LocalizeName("MessageBoxCDNotReady"), "FreeDB", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }
            // Failures during the query, the read or the filling all surface as the message of an
            // error box.
            try
            {
                FreedbHelper freedb = new FreedbHelper();
                QueryResultCollection discs = freedb.Query(FreedbHelper.DiscQuery(offsets, leadOut));
                if (discs.Count == 0)
                {
                    // No disc of freedb has this table of contents.
                    MessageBox.Show(Extensions.LocalizeName("MessageBoxCannotReadCD"), "FreeDB", MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // A single match is taken without asking; several matches open a selector owned by
                // this window.
                QueryResult disc = discs.Count == 1 ? discs[0] : new FreeDBSelectorView(discs) { Owner = this }.ShowQueryDialog();
                // The album is filled in place; the running times come from the local table of
                // contents, not from freedb.
                Fill(ViewModel.Music, freedb.Read(disc), offsets, leadOut);
                // Runs the property's setter again with the same album, whose fields have just
                // changed.
                ViewModel.Music = ViewModel.Music;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "FreeDB", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private static void Fill(Music music, CDEntry disc, List<int> offsets, int leadOut)
        {
            music.Artist = disc.Artist;
            music.Title = disc.Title;
            music.Year = disc.Year;
            music.Genre = disc.Genre;
            // The album runs from the start of the first track to the lead-out. With offsets {150,
            // 16150, 30000} and lead-out 45000, that is 44850 frames, or 598 s, which gives 9:58.
            music.Length = Length(leadOut - offsets[0]);
            music.Songlist.Clear();
            for (int i = 0; i < disc.Tracks.Count; i++)
            {
                // Each track ends where the next begins, and the last ends at the lead-out. In the
                // example above, track 0 has 16000 frames (3:33) and track 2 has 15000 frames
                // (3:20).
                int end = i + 1 < offsets.Count ? offsets[i + 1] : leadOut;
                // A freedb track with no matching offset gets a null length.
                music.Songlist.Add(new Song(disc.Tracks[i].Title, i < offsets.Count ? Length(end - offsets[i]) : null));
            }
        }

        /// <summary>Frames (75 a second) as m:ss.</summary>
        private static string Length(int frames)
        {
            // Integer division drops leftover frames: 16000 frames is 213 s, shown as 3:33.
            return string.Format("{0}:{1:00}", frames / 75 / 60, frames / 75 % 60);
        }

        private void importTabLoaded(object sender, RoutedEventArgs e)
        {
            // The favourite source is selected by value; when it matches no item, the first item,
            // freedb, is taken.
            importComboBox.SelectedValue = ViewModel.Preferences.FavSourceMusic;
            if (importComboBox.SelectedIndex < 0)
                importComboBox.SelectedIndex = 0;
        }

        #endregion
    }
}
