/*
 * Code-behind for the music cover list. Selection changes set the main view's IsWebsite,
 * IsFileToOpen and IsItem flags from the first newly selected Music. Return or a click opens the
 * editor dialog, and a confirmed edit swaps the old entry for the new one in the DataManager bound
 * as DataContext. The remaining handlers act on ListViewControl.SelectedItem: show the cover, open
 * the website, change the rating, ask for recommendations or play the songs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;
using System.Diagnostics;
using MediaBase.Util;
using System.ComponentModel;
using System.Windows.Input;
using MediaBase.Views.PopupViews;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaction logic for CoverView.Musics.xaml
    /// </summary>
    public partial class CoverViewMusics : UserControl, IViewList
    {
        /// <summary>
        /// Main view whose flags this control sets; those flags are shared with every other list
        /// view that receives the same instance.
        /// </summary>
        private MainView mainview;

		/// <summary>
		/// Clears the website, trailer and item flags because nothing is selected yet. IsFileToOpen
		/// is left unchanged until the first selection change.
		/// </summary>
		public CoverViewMusics(MainView mainview)
        {
            this.mainview = mainview;
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;
            InitializeComponent();
            this.ListViewControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListViewControl_SelectionChanged);	
        }

		/// <summary>
		/// Resets the flags first, so clearing the selection (no added items) leaves all three
		/// false. IsYouTube is not touched here because music entries have no trailer.
		/// </summary>
		private void ListViewControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			mainview.IsFileToOpen = false;
			mainview.IsItem = false;
			mainview.IsWebsite = false;
			if (e.AddedItems != null && e.AddedItems.Count>0)
			{
				// Only the first added item is inspected. For example, a Website of "" counts as
				// no website.
				if (((Music)e.AddedItems[0]).Website != null && ((Music)e.AddedItems[0]).Website != String.Empty)
				{
					mainview.IsWebsite = true;
				}
				if (((Music)e.AddedItems[0]).Songlist != null)
				{
					// One song with a non-empty Filename is enough; songs without files are
					// ignored, so a list of two songs with a file on one gives true.
					if (((Music)e.AddedItems[0]).Songlist.Any(x => string.IsNullOrEmpty(x.Filename) == false))
					{
						mainview.IsFileToOpen = true;
					}
				}
				
				mainview.IsItem = true;
			}
		}
        /// <summary>
        /// Detaches the list from its collection so the list no longer holds the items.
        /// </summary>
        public void freeRessources()
        {
            this.ListViewControl.ItemsSource = null;
        }

        #region "ItemClicked"
        private void ItemKeyPressed(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                this.CallMask();
            } 
        }        
        private void ItemClicked(object sender, RoutedEventArgs e)
        {
            this.CallMask();
        }
        #endregion
        /// <summary>
        /// Edits DataManager.MusicSelected in a modal MaskMusic dialog. UndoMusic is the entry as
        /// it was before editing and Music is the edited result. On OK the old entry leaves its
        /// borrower's Entrys and the Musics collection, the new one joins both, and Musics is
        /// re-sorted by title. Cancel or closing the window (false or null) changes nothing.
        /// </summary>
        public void CallMask()
        {
            MediaBase.ViewModels.MaskViewModel vm = new MediaBase.ViewModels.MaskViewModel(new MaskMusic(this.mainview));
            vm.InjectDataContext(((DataManager)this.DataContext).MusicSelected);
            vm.InjectPersonList(((DataManager)this.DataContext).Persons);
            var result = vm.Mask.ShowDialog();
            if (result == true)
            {
                // Removing before adding keeps a borrower whose loan is unchanged from holding
                // both versions.
                if (vm.UndoMusic.Borrower != null)
                {
                    vm.UndoMusic.Borrower.Entrys.Remove(vm.UndoMusic);
                }
                if (vm.Music.Borrower != null)
                {
                    vm.Music.Borrower.Entrys.Add(vm.Music);
                }
                ((DataManager)this.DataContext).Musics.Remove(vm.UndoMusic);
                ((DataManager)this.DataContext).Musics.Add(vm.Music);
                ((DataManager)this.DataContext).Musics.Sort(entry => entry.Title, ListSortDirection.Ascending);    
                
            }
        }
        #region "RecommendationView"
        /// <summary>
        /// Passes the "Music" category along with the selected entry; without a selection nothing
        /// happens.
        /// </summary>
        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (this.ListViewControl.SelectedItem != null)
            {
                EntryBase selected =  (EntryBase)this.ListViewControl.SelectedItem;
                recommender.showRecommendation(selected, "Music");
            }
        }
        #endregion
        #region "Menu Cover"
        /// <summary>
        /// Sizes a fixed-size window to the cover bitmap's Width and Height. Any exception,
        /// including a null selection or a missing image, ends the method without showing a window.
        /// </summary>
        public void showCover(object sender, RoutedEventArgs e)
        {
            try
            {
                Window win = new Window();
                EntryBase selected = (EntryBase)this.ListViewControl.SelectedItem;
                System.Windows.Media.Imaging.BitmapFrame bf = selected.GetConverted_BigImgJPG();
                win.Width = bf.Width;         
                win.Height = bf.Height;
                System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                win.Content = img;
                img.Source = bf;
                win.ResizeMode = ResizeMode.NoResize;
                win.ShowDialog();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Hands the URL to the shell, which opens it with the default handler.
        /// </summary>
        public void visitWebsite(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null && !string.IsNullOrEmpty(((EntryBase)ListViewControl.SelectedItem).Website))
            {
                System.Diagnostics.Process.Start(((EntryBase)this.ListViewControl.SelectedItem).Website);
            }
        }
        /// <summary>
        /// Raises the selected entry's Rating by 10, for example 70 to 80; does nothing without a
        /// selection.
        /// </summary>
        public void ratingPlus10(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)this.ListViewControl.SelectedItem).Rating = ((EntryBase)this.ListViewControl.SelectedItem).Rating + 10;
            }
        }

        /// <summary>
        /// Lowers the selected entry's Rating by 10, for example 70 to 60.
        /// </summary>
        public void ratingMinus10(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                ((EntryBase)this.ListViewControl.SelectedItem).Rating = ((EntryBase)this.ListViewControl.SelectedItem).Rating - 10;
            }
        }
        #endregion
        #region "Trailer"
        /// <summary>
        /// Has no body, so the trailer command does nothing for music.
        /// </summary>
        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {
          
        }
        #endregion
		#region "File"
		/// <summary>
		/// Builds a playlist from the song list and opens it with the shell's default handler. A
		/// null file name from PlaylistUtil, or a null song list, means nothing is started.
		/// </summary>
		public void openFile(object sender, RoutedEventArgs e)
		{
			if (ListViewControl.SelectedItem != null)
			{
				Music m = (Music)this.ListViewControl.SelectedItem;
				if (m.Songlist != null)
				{
					string filename = PlaylistUtil.CreatePlayList(m.Songlist);
					if (filename != null)
						Process.Start(filename);   
				}
			}
		}
		#endregion
    }
}
