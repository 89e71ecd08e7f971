using System;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Manager.PrintManager;
using MediaBase.Data;

namespace MediaBase.Views.Printing
{
    /// <summary>
    /// Print view window
    /// </summary>
    public partial class PrintView
    {
        public PrintView(Window owner)
        {
            this.Owner = owner;
            InitializeComponent();
        }
        /// <summary>
        /// Looks the name up under "MediaBase:Language:". If that throws, the raw name is used as
        /// the title.
        /// </summary>
        private string LocalizeName(string name)
        {
            try
            {
                var temp = new WPFLocalizeExtension.Extensions.LocTextExtension("MediaBase:Language:" + name);
                temp.ResolveLocalizedValue(out name);
            }
            catch
            {
                //do nothing
            }
            return name;
        }
        #region ProduceView
        /// <summary>
        /// produces a FixedPage-Document for ListView
        /// </summary>
        /// <param name="items"></param>
        public void ShowListView(ItemCollection items, DataTemplate template, string name, int count)
        {
            // Padding grows with the item count. A coverheight of 150 and a count of 10 give
            // max(150, 200) + 25 = 225.
            int padding = Math.Max(Preferences.coverheight, count * 20) + 25;

            //produce document
            System.Windows.Documents.FixedDocument document = PrintManager.CreateMyWPFControlReport(items, template, LocalizeName(name), padding);
            this.documentViewer1.Document = document;
            // base.ShowDialog is needed because the ShowDialog declared in this class does
            // nothing. That hiding applies only to calls made through a PrintView reference.
            this.documentViewer1.FitToWidth();
            //show view
            base.ShowDialog();
        }

        /// <summary>
        /// produces a FixedPage-Document for TableView
        /// </summary>
        /// <param name="items"></param>
        public void ShowTableView(ItemCollection items,DataTemplate template, string name, int count)
        {
            // (count + 2) / 3 rounds count / 3 up, so 7 items give 3 × 20 = 60.
            int padding = ((count + 2) / 3) * 20;

            //produce document
            System.Windows.Documents.FixedDocument document = PrintManager.CreateMyWPFControlReport(items, template, LocalizeName(name), padding);
            this.documentViewer1.Document = document;
            this.documentViewer1.FitToWidth();
            //show view
            base.ShowDialog();
        }

        /// <summary>
        /// produces a FixedPage-Document for CoverView
        /// </summary>
        /// <param name="items"></param>
        public void ShowCoverView(ItemCollection items, DataTemplate template, string name, int count)
        {
            // Cover height plus 20, with 40 more when cover titles are shown. The width leaves 10
            // beyond the cover width.
            int padding = Preferences.coverheight + 20;
            // if cover title show adds additional padding
            if (Preferences.CoverTitle)
            {
                padding += 40;
            }
            int width = Preferences.coverwidth + 10;

            //produce document
            System.Windows.Documents.FixedDocument document = PrintManager.CreateMyWPFControlReport(items, template, LocalizeName(name), padding, width);
            this.documentViewer1.Document = document;
            this.documentViewer1.FitToWidth();
            //show view
            base.ShowDialog();
        }

        #endregion

        #region OldClass
        /// <summary>
        /// needed for compatibility reasons
        /// </summary>
        public new void ShowDialog()
        { }
        #endregion
    }
}
