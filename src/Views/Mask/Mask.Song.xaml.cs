/*
 * Dialog for entering or editing a song's name, length and file name. It can be prefilled from an
 * existing Song. On OK it builds a new Song from the three text fields, stores it in SongEdit and
 * closes with DialogResult true; Cancel closes with false.
 */
using System;
using System.Windows;
using System.Windows.Controls;


using MediaBase.Data;

namespace MediaBase.Views.Mask
{
    /// <summary>
    ///	Interaction logic for Mask.Song.xaml
    /// </summary>
    public partial class MaskSong
    {
        #region Properties

        /// <summary>
        /// Stays null until OK is clicked, so callers read it only after the dialog returned true;
        /// it is never set to the song passed to the constructor.
        /// </summary>
        public Song SongEdit
        {
            get;
            set;
        }

        #endregion

        public MaskSong(System.Windows.Window owner)
        {
            this.Owner = owner;
            InitializeComponent();
        }

        public MaskSong(System.Windows.Window owner, Song songEdit)
        {
            this.Owner = owner;
            InitializeComponent();
            // A null song leaves the fields as the XAML defines them, the same as the one-argument
            // constructor.
            if (songEdit != null)
            {
                songnameTextbox.Text = songEdit.Name;             
                songlengthTextbox.Text = songEdit.Length;
                filename.Text = songEdit.Filename;
            }
        }

        private void songname_TextChanged(object sender, TextChangedEventArgs e)
        {
            // An empty name disables OK, so a Song is never built without a name, while length and
            // file name may stay empty.
            if (songnameTextbox.Text != String.Empty)
            {
                okButton.IsEnabled = true;
            } else {
                okButton.IsEnabled = false;
            }
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {             
            SongEdit = new Song(songnameTextbox.Text);
            SongEdit.Length = songlengthTextbox.Text;
            SongEdit.Filename = filename.Text;
            DialogResult = true;
            Close();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // SongEdit is left untouched here, so callers must check DialogResult rather than
            // SongEdit alone.
            DialogResult = false;
            Close();
        }
    }
}
