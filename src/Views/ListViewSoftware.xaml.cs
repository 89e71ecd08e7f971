/*
 * Code-behind for a list of Software entries bound to a DataManager through DataContext. Selection
 * changes drive the MainView flags IsItem and IsWebsite. Enter or a click opens the edit mask
 * through CallMask; on confirmation it swaps the edited copy in for the original, keeps borrower
 * entries in step and re-sorts by title. Menu actions show the cover image, ask for
 * recommendations, open the website and change the rating by 10.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MediaBase.Data;
using MediaBase.ViewModels;

namespace MediaBase.Views
{
    public partial class ListViewSoftware : IViewList
    {
        /// <summary>
        /// The owning view; its flags are reset in the constructor and updated on every selection
        /// change.
        /// </summary>
        private MainView mainview;

        #region Constructors & Destructors
        /// <summary>
        /// Clears the flags so MainView starts with nothing selected. IsYouTube is only reset here;
        /// no code in this class sets it.
        /// </summary>
        public ListViewSoftware(MainView mainview) {
            this.mainview = mainview;
            mainview.IsWebsite = false;
            mainview.IsYouTube = false;
            mainview.IsItem = false;
            InitializeComponent();
            ListViewControl.SelectionChanged += ListViewControl_SelectionChanged;
        }
        #endregion

        #region Public Methods
        void ListViewControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            mainview.IsWebsite = false;
            mainview.IsItem = false;
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                // Assumes every list item is a Software. Both flags were lowered above and are
                // raised again for the new selection.
                if (((Software)e.AddedItems[0]).Website != null && ((Software)e.AddedItems[0]).Website != string.Empty)
                {
                    mainview.IsWebsite = true;
                }
                mainview.IsItem = true;
            }
        }

        /// <summary>
        /// Frees ressources that are allocated by this listView and tries to bring back memory!
        /// </summary>
        public void freeRessources()
        {
            // Only the binding is released; the Softwares collection itself is untouched, and
            // CallMask sets ItemsSource again.
            this.ListViewControl.ItemsSource = null;
        }
        private void ItemKeyPressed(object sender, KeyEventArgs e) {
            // Only the Return key opens the mask; other keys pass through.
            if (e.Key == Key.Return) CallMask();
        }

        private void ItemClicked(object sender, RoutedEventArgs e) {
            CallMask();
        }

        /// <summary>
        /// opens the mask to edit a software item
        /// </summary>
        public void CallMask() {
            // A new view model and mask are built on each call. The item edited is
            // DataManager.SoftwareSelected, not the list's SelectedItem.
            var vm = new MaskViewModel(new MaskSoftware(mainview));

            // inject the selected Software object to mask
            vm.InjectDataContext(((DataManager)DataContext).SoftwareSelected);

            // let the mask know what persons already exist
            vm.InjectPersonList(((DataManager)DataContext).Persons);

            // ShowDialog returns a nullable bool; only an explicit true applies the edit, while
            // false or null discards it.
            var userResponse = vm.Mask.ShowDialog();
            if (userResponse != null && (bool)userResponse)
            {
                if (vm.UndoSoftware.Borrower != null)
                {
                    vm.UndoSoftware.Borrower.Entrys.Remove(vm.UndoSoftware);
                }
                if (vm.Software.Borrower != null)
                {
                    // The edited copy joins its borrower's entries, which the original
                    // (UndoSoftware) has left above; it replaces the original in Softwares, and
                    // the list is then re-sorted by title.
                    vm.Software.Borrower.Entrys.Add(vm.Software);
                }
                ((DataManager)DataContext).Softwares.Remove(vm.UndoSoftware);
                ((DataManager)DataContext).Softwares.Add(vm.Software);
                ((DataManager)DataContext).Softwares.Sort(entry => entry.Title,
                                                               System.ComponentModel.ListSortDirection.Ascending);
            }

            // ItemsSource is cleared and set again so the list rebuilds from Softwares every time
            // the mask closes, whether confirmed or not.
            ListViewControl.ItemsSource = null;
            ListViewControl.ItemsSource = ((DataManager)DataContext).Softwares;

        }

        public void showCover(object sender, RoutedEventArgs e) {
            // Any failure is swallowed and no window appears. For example, with no selection,
            // entry is null and the call on it throws. The window takes the image's Width and
            // Height, which a BitmapSource gives in device-independent units.
            try {
                var ownWindow = new Window();
                var entry = (EntryBase)ListViewControl.SelectedItem;
                var bi = entry.GetConverted_BigImgJPG();
                ownWindow.Width = bi.Width;
                ownWindow.Height = bi.Height;
                var img = new Image();
                ownWindow.Content = img;
                img.Source = bi;
                ownWindow.ResizeMode = ResizeMode.NoResize;
                ownWindow.ShowDialog();
            }
            catch {
                // do nothing!
            }
        }

        public void MenuRecommendation_Click(object sender, RoutedEventArgs e)
        {
            if (ListViewControl.SelectedItem != null)
            {
                EntryBase entry = (EntryBase)ListViewControl.SelectedItem;
                // Passes the category name "Software" along with the selected entry.
                recommender.showRecommendation(entry, "Software");
            }
        }

        public void visitWebsite(object sender, RoutedEventArgs e) {
            if (ListViewControl.SelectedItem != null && !string.IsNullOrEmpty(((EntryBase) ListViewControl.SelectedItem).Website)) {
                // Opens the website with the shell's default handler.
                Process.Start(((EntryBase) ListViewControl.SelectedItem).Website);
            }
        }

        public void openFile(object sender, RoutedEventArgs e)
        {

        }

        public void ratingPlus10(object sender, RoutedEventArgs e) {
            // The rating moves by exactly 10 per click, with no range check in this method.
            if (ListViewControl.SelectedItem != null) {
                ((EntryBase)ListViewControl.SelectedItem).Rating += 10;
            }
        }

        public void ratingMinus10(object sender, RoutedEventArgs e) {
            if (ListViewControl.SelectedItem != null) {
                ((EntryBase)ListViewControl.SelectedItem).Rating -= 10;
            }
        }

        public void MenuTrailer_Click(object sender, RoutedEventArgs e)
        {
            
        } 
        #endregion
    }
}
