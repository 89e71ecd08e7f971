using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using MediaBase.Controller.Websearch;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.Websearch;

namespace MediaBase.Views.Websearch
{
    /// <summary>
    /// Searches one web source for an entry: the user searches by title, picks a result (and on
    /// sources with versions one of its versions), sees what the source knows in the preview,
    /// and OK hands back the entry completed with it. Cancel hands back the entry as it was.
    /// </summary>
    public partial class WebsearchView : Window
    {
        private WebsearchController controller;
        private Thread worker;

        public WebsearchView(Window owner)
        {
            Owner = owner;
            InitializeComponent();
        }

        /// <summary>The results and versions the list shows, by the index the user picks.</summary>
        public List<NameIdContainer> Displaylist { get; private set; }

        public Book ShowDialog(IRequest request, Book entry)
        {
            controller = new WebsearchController(request, this, entry);
            return Ask(request, entry) ? controller.BookEntry : entry;
        }

        public Movie ShowDialog(IRequest request, Movie entry)
        {
            controller = new WebsearchController(request, this, entry);
            return Ask(request, entry) ? controller.MovieEntry : entry;
        }

        public Music ShowDialog(IRequest request, Music entry)
        {
            controller = new WebsearchController(request, this, entry);
            return Ask(request, entry) ? controller.MusicEntry : entry;
        }

        public Game ShowDialog(IRequest request, Game entry)
        {
            controller = new WebsearchController(request, this, entry);
            return Ask(request, entry) ? controller.GameEntry : entry;
        }

        public Software ShowDialog(IRequest request, Software entry)
        {
            controller = new WebsearchController(request, this, entry);
            return Ask(request, entry) ? controller.SoftwareEntry : entry;
        }

        /// <summary>Starts with a search for the entry's title; true when the user took a look-up.</summary>
        private bool Ask(IRequest request, EntryBase entry)
        {
            sourceLabel.Content = request.SEARCH_NAME;
            searchTextBox.Text = entry.Title;
            if (!string.IsNullOrEmpty(entry.Title))
                Run(controller.ItemSearch, entry.Title);
            return ShowDialog() == true;
        }

        /// <summary>Runs one request of the controller at a time, off the window's thread.</summary>
        private void Run(ParameterizedThreadStart job, object argument)
        {
            if (worker != null && worker.IsAlive)
            {
                errorLabel.Content = Extensions.LocalizeName("WebsearchErrorSearchRunning");
                return;
            }
            errorLabel.Content = Extensions.LocalizeName("WebsearchSearchRunning");
            worker = new Thread(job) { IsBackground = true };
            worker.Start(argument);
        }

        public void UpdateGUIList(List<NameIdContainer> containerList)
        {
            errorLabel.Content = string.Empty;
            Displaylist = containerList;
            resultList.ItemsSource = null;
            resultList.ItemsSource = containerList;
        }

        /// <summary>Shows what the source gave for the chosen result; OK takes it.</summary>
        public void UpdatePreview(EntryBase entry)
        {
            errorLabel.Content = string.Empty;
            preview.DataContext = entry;
            okButton.IsEnabled = true;
        }

        private void searchButton_Click(object sender, RoutedEventArgs e)
        {
            if (searchTextBox.Text.Trim().Length > 0)
                Run(controller.ItemSearch, searchTextBox.Text);
        }

        private void lookUpButton_Click(object sender, RoutedEventArgs e)
        {
            if (resultList.SelectedIndex >= 0)
                Run(controller.VersionOrLookUp, resultList.SelectedIndex);
        }

        private void resultList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            lookUpButton_Click(sender, e);
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
