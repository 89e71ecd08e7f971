/*
 * Code-behind for the game table. Selection changes set the main view's website, trailer and item
 * flags from the first newly selected Game. The trailer command hands the trailer URL to the
 * embedded viewer and locks the list until the viewer's ClosedEvent fires. The editor dialog
 * replaces an edited game in the DataManager's Games and rebinds the list. Column headers that are
 * collapsed get zero width, both on load and whenever their visibility changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MediaBase.Data;
using MediaBase.ViewModels;
using System.ComponentModel;
using MediaBase.Views.PopupViews;
using System.Windows.Media.Imaging;

namespace MediaBase.Views.TableView
{
    /// <summary>
    /// Interaction logic for TableView.Games.xaml
    /// </summary>
    public partial class TableViewGames : UserControl, IViewList
    {
        /// <summary>
        /// Main view whose IsWebsite, IsYouTube and IsItem flags drive the commands offered for the
        /// selection.
        /// </summary>
        MainView mainview;
		public TableViewGames(MainView mainview)
        {
            this.mainview = mainview;
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;
            InitializeComponent();     
			// Subscribing here pairs with MenuTrailer_Click, which disables the list until this
			// event restores it.
			viewer.ClosedEvent += new System.EventHandler(viewer_ClosedEvent);
			this.ListViewControl.SelectionChanged += new System.Windows.Controls.SelectionChangedEventHandler(this.ListViewControl_SelectionChanged);
        }
		/// <summary>
		/// Only the first added item counts; an empty Website or Trailer leaves its flag false, and
		/// an empty selection leaves all three false. IsFileToOpen is never set by this view.
		/// </summary>
		private void ListViewControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
		{
			mainview.IsWebsite = false;
			mainview.IsYouTube = false;
			mainview.IsItem = false;
			if (e.AddedItems != null && e.AddedItems.Count > 0)
			{
				if (((Game)e.AddedItems[0]).Website != null && ((Game)e.AddedItems[0]).Website != string.Empty)
				{
					mainview.IsWebsite = true;
				}
				if (((Game)e.AddedItems[0]).Trailer != null && ((Game)e.AddedItems[0]).Trailer != string.Empty)
				{
					mainview.IsYouTube = true;
				}
				mainview.IsItem = true;
			}
		}
		public void freeRessources()
        {
            this.ListViewControl.ItemsSource = null;
        }

        #region "Trailer"
        /// <summary>
        /// Dims the list to 60% opacity and disables it while the viewer plays selected.Trailer.
        /// The list stays disabled until viewer_ClosedEvent runs.
        /// </summary>
        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {
			if (ListViewControl.SelectedItem != null)
			{
				Game selected = (Game)this.ListViewControl.SelectedItem;
				ListViewControl.Opacity = 0.6;
				ListViewControl.IsEnabled = false;
				viewer.VideoUrl = selected.Trailer;
			}
        }

		/// <summary>
		/// Undoes the dimming and locking done in MenuTrailer_Click.
		/// </summary>
		private void viewer_ClosedEvent(object sender, System.EventArgs e)
		{
			ListViewControl.Opacity = 1.0;
			ListViewControl.IsEnabled = true;
		}
        #endregion

        #region "ItemClicked"
        private void ItemKeyPressed(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Return )
            {
                CallMask();
            } 
        }        
         private void ItemClicked(object sender, RoutedEventArgs e)
        {
            CallMask();
        }
        #endregion       
        /// <summary>
        /// Same edit flow as for music: on OK, UndoGame is swapped for Game in its borrower's
        /// Entrys and in Games, which is then sorted by title.
        /// </summary>
        public void CallMask()
        {
            MediaBase.ViewModels.MaskViewModel vm = new MediaBase.ViewModels.MaskViewModel(new MaskGame(this.mainview));
            vm.InjectDataContext(((DataManager)this.DataContext).GameSelected);
            vm.InjectPersonList(((DataManager)this.DataContext).Persons);
            var result = vm.Mask.ShowDialog();
            if (result == true)
            {
                if (vm.UndoGame.Borrower != null)
                {
                    vm.UndoGame.Borrower.Entrys.Remove(vm.UndoGame);
                }
                if (vm.Game.Borrower != null)
                {
                    vm.Game.Borrower.Entrys.Add(vm.Game);
                }
                ((DataManager)this.DataContext).Games.Remove(vm.UndoGame);
                ((DataManager)this.DataContext).Games.Add(vm.Game);
                ((DataManager)this.DataContext).Games.Sort(entry => entry.Title, ListSortDirection.Ascending);
            }
            
            // Resetting ItemsSource to null and back makes the list rebuild from Games. This runs
            // after a cancel as well as after OK.
            this.ListViewControl.ItemsSource = null;
            this.ListViewControl.ItemsSource = ((DataManager)this.DataContext).Games;
        }

        #region HeaderView

        /// <summary>
        /// Width 0 hides a column whose header is collapsed. ClearValue removes that local width,
        /// so the column falls back to any width set by a style or to auto sizing.
        /// </summary>
        private void GridViewColumnHeader_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var header = sender as GridViewColumnHeader; 
            if (header != null)
            { 
                if (header.Visibility == Visibility.Collapsed)
                { 
                    header.Column.Width = 0; 
                } 
                else
                { 
                    header.Column.ClearValue(GridViewColumn.WidthProperty); 
                } 
            } 
        }

        /// <summary>
        /// A header that the preferences collapse from the start never changes IsVisible, so its
        /// column gets no width here.
        /// </summary>
        private void ListViewControl_Loaded(object sender, RoutedEventArgs e)
        {
            foreach (GridViewColumn column in ((GridView)ListViewControl.View).Columns)
            {
                // Headers that are plain content rather than GridViewColumnHeader objects are
                // skipped.
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                if (header != null && header.Visibility == Visibility.Collapsed)
                {
                    column.Width = 0;
                }
            }
        }

        #endregion
        #region "menu.Stack"
        /// <summary>
        /// Shows the cover in a fixed-size window matching the bitmap's Width and Height. Any
        /// exception, such as from a null selection, ends the method silently.
        /// </summary>
        public void showCover(object sender, RoutedEventArgs e)
        {
            try
            {
                Window win = new Window();
                EntryBase selected = (EntryBase)this.ListViewControl.SelectedItem;
                BitmapFrame bf = selected.GetConverted_BigImgJPG();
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
        #endregion
        #region "RecommendationView"
        /// <summary>
        /// Passes the "VideoGames" category along with the selected entry.
        /// </summary>
        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (this.ListViewControl.SelectedItem != null)
            {
                EntryBase selected = (EntryBase)this.ListViewControl.SelectedItem;
                recommender.showRecommendation(selected, "VideoGames");
            }
        }
        #endregion

		/// <summary>
		/// Opens the website through the shell; nothing happens with no selection or an empty URL.
		/// </summary>
		public void visitWebsite(object sender, RoutedEventArgs e)
		{
			if (ListViewControl.SelectedItem != null && !string.IsNullOrEmpty(((EntryBase)ListViewControl.SelectedItem).Website))
			{
				System.Diagnostics.Process.Start(((EntryBase)this.ListViewControl.SelectedItem).Website);
			}
		}
		#region "File"
		/// <summary>
		/// Has no body: the open-file command does nothing for games.
		/// </summary>
		public void openFile(object sender, RoutedEventArgs e)
		{

		}
		#endregion
		#region "Rating"
		/// <summary>
		/// Raises the selected entry's Rating by 10, for example 50 to 60.
		/// </summary>
		public void ratingPlus10(object sender, RoutedEventArgs e)
		{
			if (ListViewControl.SelectedItem != null)
			{
				((EntryBase)this.ListViewControl.SelectedItem).Rating = ((EntryBase)this.ListViewControl.SelectedItem).Rating + 10;
			}
		}

		/// <summary>
		/// Lowers the selected entry's Rating by 10, for example 50 to 40.
		/// </summary>
		public void ratingMinus10(object sender, RoutedEventArgs e)
		{
			if (ListViewControl.SelectedItem != null)
			{
				((EntryBase)this.ListViewControl.SelectedItem).Rating = ((EntryBase)this.ListViewControl.SelectedItem).Rating - 10;
			}
		}
		#endregion
    }
}
