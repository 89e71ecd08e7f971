/*
 * Edits one software entry in a mask window whose DataContext is a MaskViewModel. The import tab
 * looks the entry up at the source picked in importComboBox through WebsearchView, and the result
 * replaces the view model's software. When the tab loads, the favourite source from the
 * preferences is preselected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Data;
using MediaBase.Manager.Websearch;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Manager.Websearch.Ozon;
using MediaBase.Manager.Websearch.Softonic;
using MediaBase.ViewModels;
using MediaBase.Views.Mask;
using MediaBase.Views.Websearch;

namespace MediaBase.Views
{
    /// <summary>
    /// Interaktionslogik für MaskSoftware.xaml
    /// </summary>
    public partial class MaskSoftware : AbstractMaskWindow, IMaskView
    {
        /// <summary>
        /// Returned and replaced through the Identifier property of IMaskView.
        /// </summary>
        private string identifier = "Software";

        public MaskSoftware(Window owner)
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

        protected override EntryBase GetElement()
        {
            // The entry the base mask window works on is the view model's software; the cast
            // assumes a MaskViewModel DataContext.
            return ((MaskViewModel)DataContext).Software;
        }

        /// <summary>The sources in the order of importComboBox's items.</summary>
        private static IRequest Source(int index)
        {
            // Unlike MaskMusic, there is no local source, so index 0 is already a web source.
            switch (index)
            {
                case 0: return new AmazonRequest("de", "Software");
                case 1: return new AmazonRequest("co.uk", "Software");
                case 2: return new AmazonRequest("com", "Software");
                case 3: return new AmazonRequest("ca", "Software");
                case 4: return new AmazonRequest("fr", "Software");
                case 5: return new OzonRequest("div_soft");
                case 6: return new SoftonicRequest("en");
                // Covers -1, when nothing is selected, and any index past the known sources.
                default: return null;
            }
        }

        private void ImportButton_Click(object sender, RoutedEventArgs e)
        {
            IRequest request = Source(importComboBox.SelectedIndex);
            // With no request the button does nothing; otherwise the dialog starts from the
            // current entry and its return value becomes the new one.
            if (request != null)
                ((MaskViewModel)DataContext).Software = new WebsearchView(this).ShowDialog(request, ((MaskViewModel)DataContext).Software);
        }

        private void importTabLoaded(object sender, RoutedEventArgs e)
        {
            // A favourite that matches no item leaves the index at -1, so the first source is
            // selected instead.
            importComboBox.SelectedValue = ((MaskViewModel)DataContext).Preferences.FavSourceSoftware;
            if (importComboBox.SelectedIndex < 0)
                importComboBox.SelectedIndex = 0;
        }
    }
}
