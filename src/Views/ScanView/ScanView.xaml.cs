/*
 * A folder-picker window that scans the chosen folder for media files on a background worker and
 * then shows the results. Drive and folder nodes load lazily when first expanded. The OK handler
 * copies the checkbox and preference values into fields, and the worker reads those fields,
 * because it cannot read controls from its own thread. When the worker finishes, the result dialog
 * opens, and the window closes if that dialog returns true.
 */
using System.Windows;
using System.Windows.Controls;
using System;
using System.IO;
using System.ComponentModel;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaFileInfo;

namespace MediaBase.Views.ScanView {
  /// <summary>
  /// Логика взаимодействия для ScanView.xaml
  /// </summary>
  public partial class ScanView : Window {
    /// <summary>
    /// Placeholder child that marks a tree node whose subfolders have not been loaded yet.
    /// </summary>
    readonly object _dummyNode;
    readonly DataManager datamanager;
    BackgroundWorker mediaWorker;
    MediaBrowser browser;

    string dir;
    /// <summary>
    /// The fields below are set on the UI thread before the worker starts and are read by
    /// mediaWorker_DoWork.
    /// </summary>
    MediaFileFormats fileFormats;
    bool isUpdateDB, isSubfolders, isSimiliarCombine;

    public ScanView(Window owner, DataManager datamanager) {
      this.Owner = owner;
      this.datamanager = datamanager;
      InitializeComponent();

      Loaded += Window1_Loaded;
      Closing += ScanView_Closing;

      // The file-type checkboxes start from the saved Preferences, not from the XAML defaults.
      isAvi.IsChecked = Preferences.isAVI;
      isDoc.IsChecked = Preferences.isDOC;
      isMp3.IsChecked = Preferences.isMP3;
      isMp4.IsChecked = Preferences.isMP4;
      isOgg.IsChecked = Preferences.isOGG;
      isPdf.IsChecked = Preferences.isPDF;
      isWma.IsChecked = Preferences.isWMA;
      isWmv.IsChecked = Preferences.isWMV;
      isMkv.IsChecked = Preferences.isMKV;
    }

    private void ScanView_Closing(object sender, CancelEventArgs e) {
      // Closing is refused while a scan is running, so the worker never outlives the window it
      // reports to.
      if (mediaWorker != null)
      if (mediaWorker.IsBusy) {
        e.Cancel = true;
      }
    }

    private void Window1_Loaded(object sender, RoutedEventArgs e) {
      foreach (String s in Directory.GetLogicalDrives()) {
        TreeViewItem item_child = new TreeViewItem();

        item_child.Header = s;
        item_child.Tag = s;
        // Without a child, a node would show no expander arrow, so folder_Expanded could never be
        // triggered for it.
        item_child.Items.Add(_dummyNode);
        item_child.Expanded += folder_Expanded;

        TreeViewItemProps.SetIsRootLevel(item_child, true);

        foldersTree.Items.Add(item_child);
      }

      // Select first drive if we have
      if (foldersTree.Items.Count > 0) {
        ((TreeViewItem)foldersTree.Items[0]).IsSelected = true;
      }
    }

    void folder_Expanded(object sender, RoutedEventArgs e) {
      TreeViewItem item = (TreeViewItem)sender;

      // Only a node whose sole child is the placeholder gets loaded, so expanding it again does
      // not rebuild its children.
      if (item.Items.Count == 1 && item.Items[0] == _dummyNode) {
        item.Items.Clear();
        try {
          foreach (string s in Directory.GetDirectories(item.Tag as String)) {
            DirectoryInfo info = new DirectoryInfo(s);

            // A folder is skipped if it is hidden and Preferences excludes hidden files, or if it
            // is system and Preferences excludes system files.
            if ((((info.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden) && Preferences.isNotHiddenFiles) ||
                (((info.Attributes & FileAttributes.System) == FileAttributes.System) && Preferences.isNotSystemFiles)) continue;

            TreeViewItem item_child = new TreeViewItem();
            item_child.Header = info.Name;
            item_child.Tag = s;
            item_child.Items.Add(_dummyNode);
            item_child.Expanded += folder_Expanded;
            item.Items.Add(item_child);
          }
        } catch (Exception) {
        }
      }
    }

    private void okButton_Click(object sender, RoutedEventArgs e) {
      if (foldersTree.SelectedItem != null) {
        mediaWorker = new BackgroundWorker();
        mediaWorker.DoWork += mediaWorker_DoWork;
        mediaWorker.ProgressChanged += mediaWorker_ProgressChanged;
        mediaWorker.RunWorkerCompleted += mediaWorker_RunWorkerCompleted;
        mediaWorker.WorkerReportsProgress = true;
        mediaWorker.WorkerSupportsCancellation = true;
  
        // Make UI Elements disable
        progressBar.IsIndeterminate = false;
        ScanOptions.IsEnabled = false;
        okButton.IsEnabled = false;
        cancelButton.IsEnabled = true;

        // Options for browser
        dir = (foldersTree.SelectedItem as TreeViewItem).Tag as String;
        fileFormats = new MediaFileFormats() {
          IsMKV = isMkv.IsChecked.Value,
          IsMP3 = isMp3.IsChecked.Value,
          IsWMA = isWma.IsChecked.Value,
          IsAVI = isAvi.IsChecked.Value,
          IsMP4 = isMp4.IsChecked.Value,
          IsOGG = isOgg.IsChecked.Value,
          IsWMV = isWmv.IsChecked.Value,
          IsDOC = isDoc.IsChecked.Value,
          IsPDF = isPdf.IsChecked.Value
        };
        // These static Helpers flags are shared state that the scan reads, so they are set before
        // RunWorkerAsync.
        Helpers.isFilename = Preferences.isfilename;
        Helpers.isFullPath = Preferences.isfullpath;
        Helpers.isSkipFile = Preferences.isskipfile;

        // Options for results window
        isUpdateDB = UpdateDB.IsChecked.Value;
        isSimiliarCombine = Similiar.IsChecked.Value;
        isSubfolders = Subfolders.IsChecked.Value;

        // Run!
        mediaWorker.RunWorkerAsync();
      }
    }

    void mediaWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
      // UserState is expected to be the ProgressInfo passed along with each progress report.
      ProgressInfo progress = (ProgressInfo)e.UserState;
      this.Dispatcher.BeginInvoke(new Action(() => {
        countFiles.Text = progress.FileTotal.ToString();
        numberFile.Text = progress.FileNumber.ToString();
        progressBar.Value = progress.Percentage;
      }), null);
    }

    void mediaWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      EnableUIElements();

      // A scan that failed shows its error instead of a result.
      if (e.Error != null) {
        MessageBox.Show(e.Error.Message);
      } else if (!e.Cancelled) {
        // browser was assigned in DoWork, so its structure is complete by the time this runs.
        ScanResult scanResult = new ScanResult(this, browser.structure, datamanager, isUpdateDB, isSimiliarCombine);
        bool? result = scanResult.ShowDialog();
        // Only an explicit true result closes the scan window. False or null returns the user to
        // the picker for another scan.
        if (result != null && result == true)
          Close();
      }
    }

    void EnableUIElements() {
      progressBar.IsIndeterminate = false;
      ScanOptions.IsEnabled = true;
      okButton.IsEnabled = true;
      cancelButton.IsEnabled = true;
    }

    void mediaWorker_DoWork(object sender, DoWorkEventArgs e) {
      // The MediaBrowser constructor receives the worker along with the options captured in
      // okButton_Click.
      browser = new MediaBrowser(dir, fileFormats, mediaWorker, isSubfolders, isSimiliarCombine, isUpdateDB, Preferences.isNotHiddenFiles, Preferences.isNotSystemFiles, Preferences.isScanMusicViaAlbum);
      // Copying browser.isCancel into e.Cancel makes the completed handler see Cancelled and skip
      // the result dialog.
      e.Cancel = browser.isCancel;
    }

    private void cancelButton_Click(object sender, RoutedEventArgs e) {
      // CancelAsync only requests a stop, and the scan ends when the worker finishes. When no scan
      // is running, the same button closes the window.
      if (mediaWorker != null && mediaWorker.IsBusy) {
        mediaWorker.CancelAsync();
      } else {
        this.Close();
      }
    }
  }
}
