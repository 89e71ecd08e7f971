/*
 * Handles the software table view. Selection changes set MainView's IsItem and IsWebsite flags.
 * Return or a click on an item opens a MaskSoftware dialog through MaskViewModel. If the dialog is
 * accepted, the edited copy replaces the original in DataManager.Softwares and in its borrower's
 * entries, and the list is re-sorted by title and rebound. Context actions show the cover, open
 * the website, show a recommendation and change the rating by 10. The casts require DataContext to
 * be a DataManager.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MediaBase.Data;
using MediaBase.ViewModels;
using MediaBase.Views.PopupViews;
using System.ComponentModel;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Data.OleDb;

using System.Windows.Media.Imaging;

using System.Collections.Generic;
using System.Web;

namespace MediaBase.Views.TableView
{
    /// <summary>
    /// Interaction logic for TableViewSoftware.xaml
    /// </summary>
    public partial class TableViewSoftware : UserControl, IViewList
    {
        private MainView mainview;

        public TableViewSoftware(MainView mainview)
        {
            this.mainview = mainview;
            // The view starts with nothing selected, so website, YouTube and item actions begin
            // switched off.
            this.mainview.IsWebsite = false;
            this.mainview.IsYouTube = false;
            this.mainview.IsItem = false;

            InitializeComponent();

            ListViewControl.SelectionChanged += ListViewControl_SelectionChanged;
        }

        void ListViewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // IsWebsite is set to true only for an item with a non-empty Website.
            mainview.IsWebsite = false;
            mainview.IsItem = false;
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                // Website?
                if ((((Software)e.AddedItems[0]).Website != null) && ((Software)e.AddedItems[0]).Website != string.Empty)
                {
                    mainview.IsWebsite = true;
                }

                mainview.IsItem = true;
            }
        }

        public void freeRessources()
        {
            // Drops the binding, so the list shows nothing until ItemsSource is set again.
            this.ListViewControl.ItemsSource = null;
        }

        private void ItemKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                CallMask();
            }
        }

        private void ItemClicked(object sender, RoutedEventArgs e)
        {
            CallMask();
        }

        public void CallMask()
        {
            MaskViewModel manager = new MaskViewModel(new MaskSoftware(mainview));
            // On acceptance, UndoSoftware is treated as the entry now held in the lists and
            // Software as its replacement.
            manager.InjectDataContext(((DataManager)this.DataContext).SoftwareSelected);
            manager.InjectPersonList(((DataManager)this.DataContext).Persons);

            bool? result = manager.Mask.ShowDialog();

            if (result.HasValue && result.Value == true)
            {
                // Replace software
                if (manager.UndoSoftware.Borrower != null)
                {
                    // Removing from the old borrower and adding to the new one keeps the Entrys
                    // lists correct even when the borrower was changed or removed in the dialog.
                    manager.UndoSoftware.Borrower.Entrys.Remove(manager.UndoSoftware);
                }
                if (manager.Software.Borrower != null)
                {
                    manager.Software.Borrower.Entrys.Add(manager.Software);
                }
                ((DataManager)this.DataContext).Softwares.Remove(manager.UndoSoftware);
                ((DataManager)this.DataContext).Softwares.Add(manager.Software);
                ((DataManager)this.DataContext).Softwares.Sort<String>(entry => entry.Title, ListSortDirection.Ascending);
            }

            /* Refresh picture in ListView */
            this.ListViewControl.ItemsSource = null;
            // Clearing and rebinding also runs after a cancelled dialog, so the rows are always
            // rebuilt from Softwares.
            this.ListViewControl.ItemsSource = ((DataManager)this.DataContext).Softwares;
        }

        private void GridViewColumnHeader_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            System.Windows.Controls.GridViewColumnHeader header = sender as GridViewColumnHeader;
            if (header != null)
            {
                if (header.Visibility == Visibility.Collapsed)
                {
                    // Zero width hides the column of a collapsed header. When the header becomes
                    // visible again, ClearValue removes this local width so the column's default
                    // or styled width applies.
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
            // The casts require the View to be a GridView. Headers that are not
            // GridViewColumnHeader objects are skipped.
            foreach (GridViewColumn column in ((GridView)ListViewControl.View).Columns)
            {
                GridViewColumnHeader header = column.Header as GridViewColumnHeader;
                if (header != null && header.Visibility == Visibility.Collapsed)
                {
                    column.Width = 0;
                }
            }
        }

        public void showCover(object sender, RoutedEventArgs e)
        {
            // Any exception, for example when nothing is selected or the entry has no image, is
            // swallowed and no window is shown.
            try
            {
                Window view = new Window();
                EntryBase entry = (EntryBase)this.ListViewControl.SelectedItem;

                System.Windows.Media.Imaging.BitmapFrame source = entry.GetConverted_BigImgJPG();
                // The window is sized from the frame's width and height and cannot be resized.
                view.Width = source.Width;
                view.Height = source.Height;
                Image cover = new Image();
                view.Content = cover;
                cover.Source = source;

                view.ResizeMode = System.Windows.ResizeMode.NoResize;
                view.ShowDialog();
            }
            catch { }
        }

        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (this.ListViewControl.SelectedItem != null)
            {

                EntryBase entry = ((EntryBase)this.ListViewControl.SelectedItem);

                recommender.showRecommendation(entry, "Software");
            }
        }

        public void visitWebsite(object sender, RoutedEventArgs e)
        {
            if (this.ListViewControl.SelectedItem != null && !string.IsNullOrEmpty(((EntryBase)this.ListViewControl.SelectedItem).Website))
            {
                // Process.Start passes the website text to the shell, which opens it with the
                // associated program.
                System.Diagnostics.Process.Start(((EntryBase)this.ListViewControl.SelectedItem).Website);
            }
        }

        public void ratingPlus10(object sender, RoutedEventArgs e)
        {
            // Each click changes the rating by exactly 10. This method and ratingMinus10 apply no
            // bound, so any range limit has to come from EntryBase.Rating.
            if (this.ListViewControl.SelectedItem != null)
            {
                ((EntryBase)this.ListViewControl.SelectedItem).Rating += 10;
            }
        }

        public void ratingMinus10(object sender, RoutedEventArgs e)
        {
            if (this.ListViewControl.SelectedItem != null)
            {
                ((EntryBase)this.ListViewControl.SelectedItem).Rating -= 10;
            }
        }

        public void openFile(object sender, RoutedEventArgs e)
        {
            
        }

        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {
          
        }

    }
}
