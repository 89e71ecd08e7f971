/*
 * Builds a text export panel with one label and one checkbox per key of the type's
 * ExchangeContainer, in key order, and every checkbox starts checked. When the user confirms a
 * file name in the save dialog, the chosen separator and the checkbox states are read on the UI
 * thread. A background thread then runs DataExportText.Export, posting startExport_block before it
 * and endExport after it to the parent view's dispatcher. The flag list is positional: the i-th
 * flag belongs to the i-th key, so both stack panels must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using MediaBase.Data;
using MediaBase.Data.Structure;
using Microsoft.Win32;
using MediaBase.Manager.Export;
using System.Windows.Threading;
using System.Threading;

namespace MediaBase.Views.Export
{
    /// <summary>
    /// Interaktionslogik für Export.Text.xaml
    /// </summary>
    public partial class ExportText : System.Windows.Controls.UserControl
    {
        EntryBase Typ;
        SortableObservableCollection<EntryBase> Data;
        ExportView Parent;
        public ExportText(EntryBase typ, SortableObservableCollection<EntryBase> data, ExportView parent)
        {
            Typ = typ;
            this.Data = data;
            Parent = parent;

            InitializeComponent();

            createEntries();
        }

        /// <summary>
        /// Each key adds exactly one label and one checkbox. checkStackPanel must hold only these
        /// checkboxes, because writeFile casts every child to CheckBox.
        /// </summary>
        private void createEntries()
        {
            List<String> keys = Typ.ExchangeContainer.Keys.ToList<string>();
            for(int i=0;i<keys.Count;i++)
            {
                System.Windows.Controls.Label lab = new System.Windows.Controls.Label();
                lab.Content = keys[i];
                lab.Height = 30;
                labelStackPanel.Children.Add(lab);
                CheckBox box = new CheckBox();
                box.IsChecked = true;
                box.Name = "entry" + i + "CheckBox";
                box.Height = 16;
                // A 16-high box plus 7-pixel top and bottom margins makes 30, the label height, so
                // each checkbox lines up with its label.
                box.Margin = new Thickness(0, 7, 0, 7);
                checkStackPanel.Children.Add(box);
            }
        }

        private void filenameButton_Click(object sender, RoutedEventArgs e)
        {
            // Configure save file dialog box
            SaveFileDialog dlg = new SaveFileDialog();

            // The export starts from FileOk, so it runs only once a file name is accepted;
            // cancelling the dialog writes nothing.
            dlg.FileOk += new System.ComponentModel.CancelEventHandler(writeFile);
            dlg.Filter = "Textfile (*.txt)|*.txt|CSV-File (*.csv)|*.csv"; // Filter files by extension            

            // Show save file dialog box
            dlg.ShowDialog();



        }

        private void writeFile(object sender, EventArgs e)
        {
                    string filename = ((SaveFileDialog)sender).FileName;
                    // Controls are read here on the UI thread; the worker thread below uses only
                    // these copied values and the captured Data.
                    string seperator = seperatorcomboBox.Text;
                    List<bool?> checkedList = new List<bool?>();
                    foreach (CheckBox box in checkStackPanel.Children)
                    {
                        checkedList.Add(box.IsChecked);
                    }
                    ExportView parentView = Parent;
                    // The thread is started from a SystemIdle dispatcher callback, so it runs
                    // after the dispatcher's higher-priority pending work.
                    Dispatcher.BeginInvoke(new Action(delegate()
                    {
                        System.Threading.ThreadStart ts = new System.Threading.ThreadStart(delegate()
                        {
                            parentView.Dispatcher.BeginInvoke(new Action(() => { parentView.startExport_block(); }), DispatcherPriority.Normal);
                            //Export
                            try
                            {
                                DataExportText export = new DataExportText();
                                export.Export(filename, seperator, this.Data, checkedList);
                            }
                            catch (Exception ex)
                            {
                                // This message box is shown from the worker thread, not from the
                                // UI thread.
                                System.Windows.MessageBox.Show(ex.Message);
                            }

                            // This is posted after Export returns or fails.
                            parentView.Dispatcher.BeginInvoke(new Action(() => { parentView.endExport(); }), DispatcherPriority.Normal);
                        });
                        System.Threading.Thread t = new System.Threading.Thread(ts);
                        t.Start();
                    }), System.Windows.Threading.DispatcherPriority.SystemIdle);
        }
    }
}
