using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using MediaBase.Data;
using MediaBase.Data.Structure;
using MediaBase.Manager.Export;
using Microsoft.Win32;

namespace MediaBase.Views.Export
{
    /// <summary>
    /// The HTML tab of the export: the user picks one of the templates in Templates beside the
    /// program and a file, and the entries are written through that template.
    /// </summary>
    public partial class ExportHTML : System.Windows.Controls.UserControl
    {
        EntryBase Typ;
        SortableObservableCollection<EntryBase> Data;
        ExportView Parent;

        public ExportHTML(EntryBase typ, SortableObservableCollection<EntryBase> data, ExportView parent)
        {
            Typ = typ;
            Data = data;
            Parent = parent;

            InitializeComponent();

            string templates = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates");
            if (Directory.Exists(templates))
                templateListBox.ItemsSource = Directory.GetDirectories(templates).Select(Path.GetFileName).OrderBy(n => n).ToList();
            templateListBox.SelectedIndex = 0;
        }

        private void filenameButton_Click(object sender, RoutedEventArgs e)
        {
            if (templateListBox.SelectedItem == null)
                return;
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "HTML (*.html)|*.html";
            if (dlg.ShowDialog() != true)
                return;

            // The export runs on its own thread; the parent window stays blocked until it ends.
            string filename = dlg.FileName;
            string template = (string)templateListBox.SelectedItem;
            ExportView parentView = Parent;
            new System.Threading.Thread(delegate()
            {
                parentView.Dispatcher.BeginInvoke(new Action(() => { parentView.startExport_block(); }), DispatcherPriority.Normal);
                try
                {
                    new DataExportHTML().export(filename, template, this.Data);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                parentView.Dispatcher.BeginInvoke(new Action(() => { parentView.endExport(); }), DispatcherPriority.Normal);
            }).Start();
        }
    }
}
