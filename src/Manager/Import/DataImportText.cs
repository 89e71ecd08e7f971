/*
 * Reads a separator-delimited text file into a DataTable and turns each row into a new media
 * entry. Import drives everything: CreateHeader builds the table from the first line and sets
 * headerEndedSep, then ReadLine adds each later line, so CreateHeader must run before ReadLine.
 * Lines holding quotes go through ParseCSVLine, which rejoins fields that were split at a
 * separator inside quotes. Rows are then copied into entries through pairs of labels and combo
 * boxes that name the target field and the source column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

using MediaBase.Data;
using MediaBase.Data.Structure;
using System.IO;
using System.Text;


namespace MediaBase.Manager.Import
{
    class DataImportText
    {
        private string Seperator;
        private string Filename;
        private Encoding EncodingObj;
        private EntryBase Typ;
        private DataTable Datatable;
        /// <summary>
        /// Set by CreateHeader when the header line ends with the separator; ReadLine then cuts one
        /// trailing separator from data lines too, so their field count still matches the column
        /// count.
        /// </summary>
        private bool headerEndedSep;

        public DataImportText(string seperator, string filename, Encoding encodingObj, EntryBase typ)
        {
            Seperator = seperator;
            Filename = filename;
            EncodingObj = encodingObj;
            Typ = typ;
        }

        /// <summary>
        /// In CSV Dateien kann ein Feld mit Semikolon enthalten sein, muss jedoch in " " stehen.
        /// </summary>
        internal String[] ParseCSVLine(String line, String[] columns)
        {
            // Pairs quote characters in order, so the first and second quotes form one span, the
            // third and fourth the next, and so on. A last quote without a partner ends the loop
            // and is not treated as a span.
            List<KeyValuePair<int, int>> flaggedEntries = new List<KeyValuePair<int, int>>();
            Int32 commaBegin = -1;
            Int32 commaEnd = -1;

            while (true)
            {
                commaBegin = line.IndexOf("\"", commaEnd + 1);
                commaEnd = line.IndexOf("\"", commaBegin + 1);
                if (commaEnd > commaBegin && commaBegin != -1 && commaEnd != -1)
                {
                    flaggedEntries.Add(new KeyValuePair<int, int>(commaBegin, commaEnd));
                }
                else
                {
                    break;
                }
            }

            // Separators are numbered from 1 in the order they appear, and separator n lies
            // between split columns n-1 and n. The number of each separator strictly inside a
            // quoted span is recorded. Spans never overlap, so a number is recorded at most once.
            List<int> removalIndicies = new List<int>();
            int offset = -1;
            int i = 0;
            while (offset + 1 < line.Length)
            {
                offset = line.IndexOf(Seperator, offset + 1);
                if (offset < 0)
                {
                    break;
                }

                i++;

                foreach (KeyValuePair<int, int> keyPair in flaggedEntries)
                {
                    if (offset > keyPair.Key && offset < keyPair.Value)
                    {
                        removalIndicies.Add(i);
                    }
                }

                // The next search starts right after this separator, so adjacent separators count.
                offset += Seperator.Length - 1;
            }

            List<string> columnList = columns.ToList<string>();
            // removalIndicies is ascending because separators were scanned left to right, and the
            // shift by j relies on that order.
            for (int j = 0; j < removalIndicies.Count; j++)
            {
                i = removalIndicies[j];

                // Each earlier merge removed one column, so later indexes shift down by j. For
                // example, `a;"b;c";d` splits into a, "b, c", d. Separator 2 lies inside the
                // quotes, and columns 1 and 2 join as "b;c", separator included.
                i = i - j;
                columnList[i - 1] = columnList[i - 1] + Seperator + columnList[i];
                columnList.RemoveAt(i);
            }

            // A field in quotes comes out as its text: "b;c" gives b;c.
            for (int k = 0; k < columnList.Count; k++)
            {
                string column = columnList[k];
                // Requiring a length above 1 keeps a field made of a single quote character from
                // being stripped as both its opening and closing quote.
                if (column.Length > 1 && column.StartsWith("\"") && column.EndsWith("\""))
                {
                    columnList[k] = column.Substring(1, column.Length - 2);
                }
            }
            return columnList.ToArray();
        }

        #region PRIVATE - XClSV

        /// <summary>
        /// Starts a fresh DataTable with one column per header field. A trailing separator is cut
        /// first, so the empty field after it does not become a column. A duplicate header name
        /// makes Columns.Add throw, and Import does not catch that.
        /// </summary>
        private void CreateHeader(string line)
        {
            headerEndedSep = false;
            Datatable = new DataTable();
            if (line.EndsWith(Seperator))
            {
                line = line.Substring(0, line.Length - Seperator.Length);
                headerEndedSep = true;
            }

            string[] columns = line.Split(new string[] { Seperator }, StringSplitOptions.None);
            // The quote pass is skipped when the separator is the quote character itself.
            if (line.Contains("\"") && Seperator != "\"")
            {
                columns = ParseCSVLine(line, columns);
            }
            foreach (string column in columns)
            {
                Datatable.Columns.Add(column);
            }
            
        }

        /// <summary>
        /// Blank or whitespace-only lines add nothing. A row is added only when its field count
        /// equals the header's column count, so shorter or longer lines are dropped without any
        /// message.
        /// </summary>
        private void ReadLine(string line)
        {
            if (line.Trim().Length > 0)
            {
                string[] columns = line.Split(new string[] { Seperator }, StringSplitOptions.None);
                // The trailing separator is cut only if the header had one too, which keeps the
                // counts aligned.
                if (line.EndsWith(Seperator) && headerEndedSep)
                {
                    line = line.Substring(0, line.Length - Seperator.Length);
                    columns = line.Split(new string[] { Seperator }, StringSplitOptions.None);
                }

                // A line with quotes is parsed, so its quoted fields come out as their text.
                if (line.Contains("\"") && Seperator != "\"")
                {
                    columns = this.ParseCSVLine(line, columns);
                }

                for (int i = 0; i < columns.Length; i++)
                {
                    // Empty fields are passed to the row as null instead of as empty strings.
                    if (columns[i].Equals(""))
                    {
                        columns[i] = null;
                    }
                }

                if (columns.Length == Datatable.Columns.Count)
                {
                    Datatable.Rows.Add(columns);
                }
            }
        }
        #endregion

        #region PUBLIC
        /// <summary>
        /// The whole file is read first. The first line builds the header, and every other line
        /// goes through ReadLine; a line whose parsing throws is skipped. Each DataRow then becomes
        /// a new entry, and Source label i is paired by index with Destination combo box i.
        /// </summary>
        public SortableObservableCollection<EntryBase> Import(StackPanel Source, StackPanel Destination)
        {
            //Datei einlesen
            StreamReader sr = new StreamReader(this.Filename, EncodingObj);
            string line = sr.ReadLine();

            this.CreateHeader(line);

            while ((line = sr.ReadLine()) != null)
            {
                try
                {
                    this.ReadLine(line);
                }
                catch (Exception) { }
            }

            sr.Close();

            SortableObservableCollection<EntryBase> data = new SortableObservableCollection<EntryBase>();

            foreach (DataRow dataRow in this.Datatable.Rows)
            {
                EntryBase dataItem = new EntryBase();
                // Exact GetType comparisons are used, so a Typ of any other type, a subclass
                // included, gives a plain EntryBase.
                if (this.Typ.GetType() == typeof(Book))
                {
                    dataItem = new Book();
                }
                if (this.Typ.GetType() == typeof(Music))
                {
                    dataItem = new Music();
                }
                if (this.Typ.GetType() == typeof(Movie))
                {
                    dataItem = new Movie();
                }
                if (this.Typ.GetType() == typeof(Game))
                {
                    dataItem = new Game();
                }
                if (this.Typ.GetType() == typeof(Software))
                {
                    dataItem = new Software();
                }

                for (int i = 0; i < Source.Children.Count; i++)
                {
                    // The label's content carries the key of the entry field to fill.
                    VisibleKeyValueTuple<string, Object> destination_pair = (VisibleKeyValueTuple<string, Object>)((Label)Source.Children[i]).Content;
                    // A combo box with no selection leaves that field unset. Otherwise the
                    // selection's ToString names the DataTable column to read, and a DBNull cell
                    // becomes an empty string.
                    if (((ComboBox)Destination.Children[i]).SelectedItem != null)
                    {
                        string nameString = ((ComboBox)Destination.Children[i]).SelectedItem.ToString();
                        dataItem.ExchangeContainer[destination_pair.Key] = dataRow[nameString].ToString();
                    }
                }
                // Called once per entry, after every mapped field has been written to
                // ExchangeContainer.
                dataItem.SubmitExchangeContainer();

                data.Add(dataItem);
            }
            return data;
        }
        #endregion
    }
}
