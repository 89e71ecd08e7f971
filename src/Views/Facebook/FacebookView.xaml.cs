/*
 * Uploads chosen parts of the collection to Facebook and manages the stored ID, with the window
 * bound to Preferences. Upload hands FacebookManager.UploadData this window on a background
 * thread; UpdateProgressbar and Finish queue their control changes on the Dispatcher so that
 * thread can call them. ActionGrid stays disabled from the upload's start until Finish runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using MediaBase.Manager.Facebook;

namespace MediaBase.Views.Facebook
{
    /// <summary>
    /// Interaktionslogik für FacebookView.xaml
    /// </summary>
    public partial class FacebookView : Window
    {
        public DataManager DataManager;

        public FacebookView(DataManager datamanager, Data.Preferences preferences, Window owner)
        {
            this.DataContext = preferences;
            this.DataManager = datamanager;
            Owner = owner;
            InitializeComponent();
        }

        private void idButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                FacebookPopup popup;
                popup = new FacebookPopup();

                String value = popup.ShowDialog();
                String id = value;
                // A popup closed without a key keeps the stored ID.
                if (!string.IsNullOrEmpty(id))
                {
                    ((Data.Preferences)DataContext).FacebookID = id;
                    idValueLabel.Content = id;
                }
            }
            catch (Exception)
            {
            }
        }

        private void UploadButton_Click(object sender, RoutedEventArgs e)
        {          
            // Index order is movie, book, music, games, software, as UploadData receives it.
            bool[] selection = new bool[5];
            selection[0] = movieCheckBox.IsChecked.Value;
            selection[1] = bookCheckBox.IsChecked.Value;
            selection[2] = musicCheckBox.IsChecked.Value;
            selection[3] = gamesCheckBox.IsChecked.Value;
            selection[4] = softwareCheckBox.IsChecked.Value;        
            // Checkbox values are read here on the UI thread, since the upload thread cannot touch
            // the controls.
            bool friendCheckbox = friendsCheckBox.IsChecked.Value;

            System.Threading.ThreadStart start = new System.Threading.ThreadStart(delegate()
            {
                FacebookManager manager = new FacebookManager();
                manager.UploadData(friendCheckbox, DataManager, selection, this);
                // Finish is called from the upload thread, after UploadData returns.
                Finish();
            });
            System.Threading.Thread t = new System.Threading.Thread(start);
            t.Start();
            // Keeps the action buttons off while the thread runs; Finish turns them back on.
            ActionGrid.IsEnabled = false;
        }

        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            FacebookManager manager = new FacebookManager();
            // Runs on the UI thread, so the window waits until it returns.
            manager.DeleteData((Data.Preferences)DataContext);
        }        

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void UpdateProgressbar(int value, int max)
        {
            // BeginInvoke only queues the update, so the calling thread does not wait for it.
            Dispatcher.BeginInvoke(new Action(delegate()            
            {
                this.progressBar.Maximum = max;
                this.progressBar.Value = value;
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }

        public void Finish()
        {
            Dispatcher.BeginInvoke(new Action(delegate()
            {
                ActionGrid.IsEnabled = true;
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }
    }
}
