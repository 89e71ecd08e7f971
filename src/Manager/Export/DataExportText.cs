/*
 * Writes a collection of entries to a delimited text file: a header row of ExchangeContainer keys
 * taken from the first entry, then one row per entry of its values. A column is kept only where
 * checkedList holds true at the same index. Columns are matched purely by position, so every
 * entry's ExchangeContainer must list its keys and values in the same order as checkedList and the
 * first entry. RTF values are reduced to plain text before writing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using MediaBase.Data;
using MediaBase.Data.Structure;
using System.Text;

namespace MediaBase.Manager.Export
{
    /// <summary>
    /// Class for exporting media data to .txt or csv file
    /// </summary>
    class DataExportText
    {
        /// <summary>
        /// Every kept key is followed by the separator, so the row ends with one; for example keys
        /// [Title, Year, Genre], checkedList [true, false, true] and ";" give "Title;Genre;".
        /// </summary>
        private string createHeader(EntryBase data, List<bool?> checkedList, string seperator)
        {
            string row = string.Empty;
            var keys = data.ExchangeContainer.Keys.ToList();
            for (int i = 0; i < keys.Count(); i++)
            {
                bool? isChecked;
                // An index past the end of checkedList throws here and is treated as unchecked, so
                // a short list silently drops the trailing columns.
                try
                {
                    isChecked = checkedList[i];
                }
                catch
                {
                    isChecked = null;
                }
                if (isChecked == true)
                {
                    row = row + keys[i] + seperator;
                }
            }
            return row;
        }

        private string CreateEntryRow(EntryBase data, List<bool?> checkedList, string seperator)
        {
            var exchange = data.ExchangeContainer.Values.ToList();
            string row = string.Empty;
            for (int i = 0; i < exchange.Count; i++)
            {
                bool? isChecked;
                try
                {
                    isChecked = checkedList[i];
                }
                catch
                {
                    isChecked = null;
                }
                if (isChecked == true)
                {
                    if (exchange[i] != null)
                    {
                        // ToList made a separate list, so this reassignment cleans the value for
                        // output without changing the entry's ExchangeContainer.
                        exchange[i] = RemoveTags(exchange[i].ToString());
                        // The separator inside a value becomes a space so it cannot split the
                        // column, and Environment.NewLine is removed so each entry stays on one
                        // line.
                        row += exchange[i].ToString().Replace(seperator, " ").Replace(System.Environment.NewLine, string.Empty);
                        row += seperator;
                    }
                    else
                    {
                        // A null value still writes a space and a separator, keeping the column
                        // count equal to the header's.
                        row += " " + seperator;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// The plain text of an RTF value, as the masks store Summary and Notes (WPF writes its
        /// words inside groups such as {\ltrch text}); any other value comes back as it is.
        /// </summary>
        public string RemoveTags(string rtfText)
        {
            if (string.IsNullOrEmpty(rtfText))
                return string.Empty;
            // Only text beginning with "{\rtf" is parsed; anything else is returned unchanged.
            if (!rtfText.StartsWith(@"{\rtf"))
                return rtfText;

            FlowDocument document = new FlowDocument();
            TextRange range = new TextRange(document.ContentStart, document.ContentEnd);
            // The RTF string is turned into bytes with the system ANSI code page and loaded into a
            // throwaway FlowDocument; TrimEnd removes the paragraph break that TextRange.Text adds
            // at the end.
            using (MemoryStream stream = new MemoryStream(Encoding.Default.GetBytes(rtfText)))
            {
                range.Load(stream, DataFormats.Rtf);
            }
            return range.Text.TrimEnd();
        }

        public void Export(string filename, string seperator, SortableObservableCollection<EntryBase> data, List<bool?> checkedList)
        {
            //Get the type to export
			var encoding = Encoding.Default;
			// The suffix check is case-sensitive, so ".CSV" keeps Encoding.Default.
			if(filename.EndsWith(".csv"))
			{
				encoding  = Encoding.GetEncoding("ISO-8859-15");
			}
			// The false argument overwrites any existing file instead of appending to it.
			StreamWriter file = new StreamWriter(filename, false, encoding);

            // The header takes its keys from the first entry; an empty collection gives an empty
            // file.
            if (data.Count != 0)
            {
                string headerLine = createHeader(data.First(), checkedList, seperator);
                file.WriteLine(headerLine);
            }
            foreach (var entry in data)
            {
                string row = CreateEntryRow(entry, checkedList, seperator);
                file.WriteLine(row);
            }
            file.Close();
        }
    }
}
