using System;
using System.Collections.Generic;
using System.Text;
using MediaBase.Manager.Import;
using System.Windows;
using Microsoft.Win32;
using System.IO;
using MediaBase.Data;
using MediaBase.Data.Structure;
using System.Windows.Controls;

namespace MediaBase.Views.Import
{
    /// <summary>
    /// Interaktionslogik für Import.Text.xaml
    /// </summary>
    public partial class ImportText : System.Windows.Controls.UserControl, IImport
    {
        /// <summary>
        /// SetEncoding compares against these exact strings, so a renamed entry leaves encodingObj
        /// unset and the import returns an empty collection.
        /// </summary>
        private static string[] encodingList = { 
                                                   "ASCII",
                                                   "UTF-8",
                                                   "Unicode",
                                                   "UTF-32",
                                                   "ISO-8859 (csv)"
                                               };

        /// <summary>
        /// Die vom Nutzer ausgewählten Parameter.
        /// </summary>
        public string[] EncodingList { get { return ImportText.encodingList; } }
        public string Seperator;
        public string NewItem;
        public string Encoding { get { return encoding; } set { encoding = value; } }
        public Encoding encodingObj { get; set; }
        /// <summary>
        /// The default matches the last list entry, so the encoding ComboBox starts with a
        /// selection that SetEncoding maps.
        /// </summary>
        private string encoding = "ISO-8859 (csv)";

        /// <summary>
        /// Typ des importieren Elementes
        /// </summary>
        public EntryBase Typ;

        /// <summary>
        /// Mapping stays hidden until Button_Click has built the field rows. ButtonOk_Click returns
        /// null while it is hidden. DataContext = this feeds the EncodingList and Encoding
        /// bindings.
        /// </summary>
        public ImportText(EntryBase typ)
        {
            InitializeComponent();            
            Typ = typ;
            DataContext = this;
            this.Mapping.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Setzt das Encoding-Objekt passend zur ausgewählten Kodierung.
        /// </summary>
        public void SetEncoding()
        {
            // A value that matches no branch keeps the previous encodingObj, which is null before
            // the first match.
            if (Encoding == "Unicode")
                encodingObj = System.Text.Encoding.Unicode;
            if (Encoding == "UTF-8")
                encodingObj = System.Text.Encoding.UTF8;
            if (Encoding == "UTF-32")
                encodingObj = System.Text.Encoding.UTF32;
            if (Encoding == "ASCII")
                encodingObj = System.Text.Encoding.ASCII;
            if (Encoding == "ISO-8859 (csv)")
                encodingObj = System.Text.Encoding.GetEncoding("ISO-8859-15");
        }

        /// <summary>
        /// Setzt die Variablen basierend auf den vom Nutzer eingegebenen Werten.
        /// </summary>
        internal void GetRadioButtonValues()
        {
            // Each group is exclusive, so at most one branch per group fires. An "Anderes:" choice
            // takes the TextBox text as it is, even when empty.
            if (separatorSemicolon.IsChecked == true)
                Seperator = ";";
            if (separatorComma.IsChecked == true)
                Seperator = ",";
            if (separatorTab.IsChecked == true)
                Seperator = "\t";
            if (separatorOther.IsChecked == true)
                Seperator = separatorOtherTextBox.Text;

            if (newItemSemicolon.IsChecked == true)
                NewItem = ";";
            if (newItemComma.IsChecked == true)
                NewItem = ",";
            if (newItemNewLine.IsChecked == true)
                NewItem = "\n";
            if (newItemOther.IsChecked == true)
                NewItem = newItemOtherTextBox.Text;
        }

        /// <summary>
        /// Startet den Import
        /// </summary>
        /// <param name="sender">Senderobjekt</param>
        /// <param name="e">RoutedEventArgs</param>
        /// <returns></returns>
        public SortableObservableCollection<EntryBase> ButtonOk_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //Vor dem Import Setup ausführen
            if (!this.Mapping.IsVisible)
                return null;
            else if (string.IsNullOrEmpty(Seperator) || encodingObj == null || Typ == null)
                return new SortableObservableCollection<EntryBase>();
            // The path is read again here, so it can differ from the file whose first line built
            // the mapping.
            string filename = fileTextBox.Text;
            DataImportText importer;
            if (File.Exists(filename))
            {
                try
                {
                    // Any exception from construction or import gives an empty collection, the
                    // same result as an empty file.
                    importer = new DataImportText(Seperator, filename, encodingObj, Typ);
                    // Source holds the field labels and Destination the column ComboBoxes; entry i
                    // of one belongs to entry i of the other.
                    SortableObservableCollection<EntryBase> collection = importer.Import(this.Source, this.Destination);
                    return collection;
                }
                catch (Exception)
                {
                    return new SortableObservableCollection<EntryBase>();
                }
            }
            else
                return new SortableObservableCollection<EntryBase>();
        }

        /// <summary>
        /// Prüft die Datei und baut die generische View zusammen.
        /// </summary>
        /// <param name="sender">Senderobjekt</param>
        /// <param name="e">RoutedEventArgs</param>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            //Prüft, ob die unten genannte Datei existiert
            if (File.Exists(fileTextBox.Text))
            {
                //Setzt die variablen
                GetRadioButtonValues();
                // This must run before the StreamReader is created, because the reader is built
                // with encodingObj.
                SetEncoding();

                //Datei zuweisen
                StreamReader file = new System.IO.StreamReader(fileTextBox.Text, encodingObj);

                // Only the first line is read; its parts become the column choices. An empty file
                // gives null here and has no columns to offer.
                string record = file.ReadLine();
                file.Close();
                if (record == null)
                {
                    MessageBox.Show(MediaBase.Util.LangUtil.LocalizeName("MessageBoxErrorImportStructure"), MediaBase.Util.LangUtil.LocalizeName("MessageBoxCaptionImport"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                string[] recordArr;


                if (Seperator != null)
                {
                    // A trailing separator is dropped so there is no empty last column:
                    // "Titel;Jahr;" with ";" gives ["Titel","Jahr"], not three parts.
                    if (record.EndsWith(Seperator))
                        record = record.Substring(0, record.Length - Seperator.Length);
                    recordArr = record.Split(new string[] { Seperator }, System.StringSplitOptions.None);
                    // Quoted names are split as the import splits the header, so the names
                    // offered here are the columns it reads.
                    if (record.Contains("\"") && Seperator != "\"")
                        recordArr = new DataImportText(Seperator, fileTextBox.Text, encodingObj, Typ).ParseCSVLine(record, recordArr);
                }
                else
                    throw new Exception();

                // One label and one ComboBox are added per exchange field, in the container's
                // order. This runs once, because the "Weiter" button sits in FileSpec, which is
                // hidden below.
                foreach (KeyValuePair<string, string> pair in Typ.ExchangeContainer)
                {
                    VisibleKeyValueTuple<string, object> tuple = new VisibleKeyValueTuple<string, object>();
                    tuple.Key = pair.Key;
                    tuple.Value = pair.Value;

                    System.Windows.Controls.Label label = new System.Windows.Controls.Label();
                    label.Height = 25;
                    label.Margin = new System.Windows.Thickness(0, 4, 0, 4);
                    label.Content = tuple;
                    Source.Children.Add(label);

                    System.Windows.Controls.ComboBox comboBox = new System.Windows.Controls.ComboBox();
                    // Every field's box offers all header columns, and none is preselected.
                    comboBox.ItemsSource = recordArr;
                    comboBox.Height = 25;
                    comboBox.Margin = new System.Windows.Thickness(0, 4, 0, 4);

                    Destination.Children.Add(comboBox);
                }

                //Umstellen der Views
                this.FileSpec.Visibility = System.Windows.Visibility.Hidden;
                this.Mapping.Visibility = System.Windows.Visibility.Visible;
            }
            else
                //Meldung bei nicht existierender Datei
                System.Windows.MessageBox.Show("Die ausgewählte Datei existiert nicht!", "Datei existiert nicht", MessageBoxButton.OK, MessageBoxImage.Hand);
        }

        /// <summary>
        /// Zeigt ein OpenFileDialog an und trägt den Dateipfad in die dafür vorgesehenen
        /// TextBox fileTextBox ein.
        /// </summary>
        /// <param name="sender">Senderobject</param>
        /// <param name="e">RoutedEventArgs</param>
        private void browseButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Configure open file dialog box
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Textdatei (*.txt)|*.txt|CSV-Datei (*.csv)|*.csv";

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // The path changes only when the dialog was confirmed.
            if (result != null)
                // Process open file dialog box results
                if (result == true)
                    // Open document
                    fileTextBox.Text = dlg.FileName;
        }
    }
}
