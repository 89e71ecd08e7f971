/*
 * A dialog that imports another program's database into the DataManager passed in by its owner.
 * The constructor builds a fixed list of four MigrationItem sources and makes the window its own
 * DataContext. Choosing a source sets IsSourceSelected and shows that source's version. The browse
 * button opens a file dialog with that source's filter and stores the chosen path in Filename, and
 * a non-empty Filename sets CanExecute. OK runs the source's StartMigrate on a new thread, and
 * when that returns true, endUpdate closes the window through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;
using System.Windows.Threading;
using MediaBase.Manager;
using MediaBase.Manager.MigrationManager;
using System.Windows.Media.Effects;

namespace MediaBase.Views.Migration
{
    public partial class MigrationView : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Target of the import; it is handed unchanged to the selected source's StartMigrate.
        /// </summary>
        public DataManager DataManager { get; set; }

        private string filename;

        public string Filename
        {
            get { return filename; }
            set
            {
                filename = value;
                NotifyPropertyChanged("Filename"); 
            }
        }

        private MigrationItem selectedMigration;

        /// <summary>
        /// A non-null value marks a source as chosen and writes its Version into the text block. A
        /// null value leaves both the flag and the shown version as they were.
        /// </summary>
        public MigrationItem SelectedMigration
        {
            get { return selectedMigration; }
            set { 
                selectedMigration = value;

                if (value != null)
                {
                    IsSourceSelected = true;
                    this.VersionTextBlock.Text = value.Version;
                }

                NotifyPropertyChanged("SelectedMigration"); 
            }
        }

        private bool isSourceSelected;

        /// <summary>
        /// Only ever set to true in this class; no code here clears it.
        /// </summary>
        public bool IsSourceSelected
        {
            get { return isSourceSelected; }
            set { 
                isSourceSelected = value;
                NotifyPropertyChanged("IsSourceSelected"); 
            }
        }

        private bool canExecute;

        /// <summary>
        /// Set true when a file name exists and set false when a migration starts.
        /// </summary>
        public bool CanExecute
        {
            get { return canExecute; }
            set { 
                canExecute = value;
                NotifyPropertyChanged("CanExecute"); 
            }
        }

        private List<MigrationItem> migrationList;

        public List<MigrationItem> MigrationList
        {
            get { return migrationList; }
            set
            {
                migrationList = value; 
                NotifyPropertyChanged("MigrationList");
            }
        }

        /// <summary>
        /// Owner keeps the dialog above the window that opened it. The list is assembled and
        /// DataContext is set before InitializeComponent, so XAML bindings find MigrationList and
        /// the other properties when they are created.
        /// </summary>
        public MigrationView(Window owner, DataManager dataManager)
        {
            this.Owner = owner;
            this.DataManager = dataManager;


            List<MigrationItem> values = new List<MigrationItem>();

            MigrationItem item = new MigrationItem();
            item.Title = "All My Movies";
            item.FileFilter = "All My Movies database (*.amm)|*.amm|All Files (*.*)|*.*";
            item.Version = "Version 6.3 build 1308";
            item.MigrationObj = new MigrationAllMyMovies();
            values.Add(item);

            item = new MigrationItem();
            item.Title = "All My Books";
            item.FileFilter = "All My Books database (*.amb)|*.amb|All Files (*.*)|*.*";
            item.Version = "Version 2.3 build 1127";
            item.MigrationObj = new MigrationAllMyBooks();
            values.Add(item);

            item = new MigrationItem();
            item.Title = "All My Software";
            item.FileFilter = "All My Software database (*.ams)|*.ams|All Files (*.*)|*.*";
            item.Version = "Version 1.6 build 1106";
            item.MigrationObj = new MigrationAllMySoftware();
            values.Add(item);

            item = new MigrationItem();
            item.Title = "Ant Movie Catalog";
            item.FileFilter = "Ant Movie Catalog database (*.amc)|*.amc|All Files (*.*)|*.*";
            item.Version = "Version 3.5.x";
            item.MigrationObj = new MigrationAntMovieCatalog();
            values.Add(item);
                       
            this.MigrationList = values;

            this.DataContext = this;

            InitializeComponent();
        }

        #region INotifyPropertyChanged Members

        /// <summary>
        /// The attribute applies to the compiler-made backing field of the event, which keeps its
        /// subscribers out of serialization.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for the named property so bound controls refresh; with no
        /// subscribers the event is null and nothing is raised.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        /// <summary>
        /// Needs SelectedMigration to be set, because its FileFilter becomes the dialog filter.
        /// ShowDialog returns a nullable bool, so only a confirmed choice (true) replaces Filename;
        /// cancelling keeps the old value.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();
            dialog.Filter = SelectedMigration.FileFilter;

            if (dialog.ShowDialog() == true)
            {
                this.Filename = dialog.FileName;
            }
        }

        /// <summary>
        /// Tests the Filename property rather than the text box's own text. It can only enable
        /// CanExecute; an emptied name does not disable it again.
        /// </summary>
        private void FilenameTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (this.Filename != null &&
                this.Filename != string.Empty)
            {
                this.CanExecute = true;
            }
        }

        /// <summary>
        /// CanExecute is cleared first so OK cannot start a second run while the worker thread is
        /// busy.
        /// </summary>
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            this.CanExecute = false;

            // SelectedMigration, Filename and DataManager are read when the thread runs, not when
            // OK is clicked. The progress bar is passed so the import can report progress.
            ThreadStart start = delegate()
            {
                
                bool ret = SelectedMigration.MigrationObj.StartMigrate(Filename, DataManager, this.progressBar);
                if (ret)
                {
                    endUpdate();
                }
            };
            // A new Thread is a foreground thread by default, so the process stays alive until the
            // import returns.
            Thread t = new Thread(start);
            t.Start();            
        }

        /// <summary>
        /// Called from the worker thread. BeginInvoke queues Close on the window's own dispatcher
        /// thread, because a WPF window may only be changed by the thread that created it.
        /// </summary>
        public void endUpdate()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Close();
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        
    }

    /// <summary>
    /// One import source: a display title, an open-file filter string, a version label and the
    /// object that does the import. ToString returns Title so lists show the title.
    /// </summary>
    public class MigrationItem
    {
        public string Title { get; set; }
        public IMigrate MigrationObj { get; set; }
        public string FileFilter { get; set; }
        public string Version { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }
}
