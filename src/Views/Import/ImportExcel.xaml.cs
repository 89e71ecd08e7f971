/*
 * Lets the user map spreadsheet columns onto the fields of one entry type and builds entries from
 * the rows. The browse handler lists the workbook's sheets and columns through OLE DB. For each
 * key in Typ.ExchangeContainer it adds a Label to Source and a ComboBox to Destination, in the
 * same order. ButtonOk_Click pairs the two panels by index and reads each mapped column again from
 * the file named in fileTextBox. It writes row j into entry j, then drops any entry whose values
 * are all empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using System.Data;
using System.Data.OleDb;
using MediaBase.Data;
using System.IO;
using MediaBase.Util;
using MediaBase.Data.Structure;


namespace MediaBase.Views.Import
{
    public partial class ImportExcel : UserControl, IImport
    {
        /// <summary>
        /// Typ serves as a template: its ExchangeContainer keys define the mappable fields, and its
        /// exact runtime type picks the class of each imported entry.
        /// </summary>
        public EntryBase Typ;

        public ImportExcel(EntryBase typ)
        {
            InitializeComponent();
            this.Typ = typ;
            
        }

        /// <summary>
        /// This only checks that the typed path exists and shows an error if it does not; it loads
        /// nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (!File.Exists(fileTextBox.Text))
            {
                MessageBox.Show(LangUtil.LocalizeName("MessageBoxOpenFileError"), "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Filter = "Excel 97/2000/2003 (*.xls)|*.xls|Excel 2007 (*.xlsx)|*.xlsx";

            bool? result = ofd.ShowDialog();

            // ShowDialog returns true only when the user confirms a file; cancelling gives false,
            // so nothing below runs.
            if (result.HasValue)
            {
                if (result.Value && result.HasValue)
                {
                    fileTextBox.Text = ofd.FileName;
                    // The mapping of an earlier file goes, so only this file's sheets are offered.
                    Source.Children.Clear();
                    Destination.Children.Clear();

                    try
                    {
                        // If the schema cannot be read, GetExcelSchema returns null. The foreach
                        // then throws, and the catch below shows the structure error.
                        string[] excelSchema = GetExcelSchema(ofd.FileName);
                        List<ExcelMappingItem> ds = new List<ExcelMappingItem>();


                        foreach (var item in excelSchema)
                        {
                            // Entries whose names begin with "MSys" are skipped and never offered.
                            if (!item.StartsWith("MSys"))
                            {
                                ExcelMappingItem sheetItem = new ExcelMappingItem();

                                sheetItem.SheetName = item;
                                // The sheet entry is disabled, so in each ComboBox it acts as an
                                // unselectable heading above that sheet's columns.
                                sheetItem.IsEnabled = false;

                                ds.Add(sheetItem);
                                try
                                {
                                    // The whole sheet is read only for its columns. With HDR=Yes
                                    // the first row supplies the column names. A sheet that fails
                                    // to load is silently left with just its heading.
                                    DataTable dataTable = GetExcelColumnNames(item, ofd.FileName);

                                    foreach (DataColumn dataColumn in dataTable.Columns)
                                    {
                                        ExcelMappingItem columnItem = new ExcelMappingItem();
                                        columnItem.IsEnabled = true;
                                        columnItem.SheetName = item;
                                        columnItem.Column = dataColumn.ColumnName;

                                        ds.Add(columnItem);
                                    }

                                    dataTable.Dispose();
                                }
                                catch (Exception)
                                {

                                }
                            }
                        }

                        // Source and Destination grow in lockstep, so child i of Source labels the
                        // ComboBox at child i of Destination. ButtonOk_Click relies on this index
                        // pairing.
                        foreach (var item in Typ.ExchangeContainer)
                        {
                            MediaBase.Data.Structure.VisibleKeyValueTuple<string, object> ex = new Data.Structure.VisibleKeyValueTuple<string, object>();
                            ex.Key = item.Key;
                            ex.Value = item.Value;



                            Label l = new Label();
                            // ButtonOk_Click uses this Content's ToString() as the
                            // ExchangeContainer key, so the tuple's ToString decides which field a
                            // column fills.
                            l.Content = ex;
                            l.Margin = new Thickness(0, 7, 0, 7);
                            Source.Children.Add(l);

                            ComboBox cb = new ComboBox();

                            // Every ComboBox gets the same list of items, wrapped in its own new
                            // ComboBoxItems.
                            foreach (ExcelMappingItem combo in ds)
                            {

                                ComboBoxItem cbi = new ComboBoxItem();
                                cbi.IsEnabled = combo.IsEnabled;
                                cbi.Content = combo;
                                cb.Items.Add(cbi);
                                
                            }

                            cb.Margin = new Thickness(0, 0, 0, 4);
                            Destination.Children.Add(cb);
                        }



                    }
                    catch (Exception)
                    {
                        // Mostly will fail because exel is stil open or no mdb selected

                        string caption = LangUtil.LocalizeName("MessageBoxCaptionImport");
                        string messagebox = LangUtil.LocalizeName("MessageBoxErrorImportStructure");

                        MessageBox.Show(messagebox, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
        }

        /// <summary>
        /// The parameter order here (table, file) is the reverse of GetTable's (file, table).
        /// </summary>
        private DataTable GetExcelColumnNames(string tableName, string fileName)
        {

            return GetTable(fileName, tableName);
        }

        /// <summary>
        /// Gets the column.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <returns></returns>
        public DataTable GetColumn(string fileName, string tableName, string columnName)
        {
            string conn;

            // A name ending in "xlsx" uses the ACE 12.0 provider and everything else uses Jet 4.0.
            // IMEX=1 makes mixed-type columns read as text.
            if (fileName.EndsWith("xlsx"))
            {
                conn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\";";
            }
            else
            {
                conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\";";
            }

            OleDbConnection dbConn = new OleDbConnection(conn);


            // The generated SELECT * is narrowed to one column. For a sheet "Books$" and column
            // "Title" the query becomes SELECT [Title] FROM [Books$].
            OleDbCommand cmdSelect = new OleDbCommand(GenerateOleDbCommand(tableName).Replace("*", "[" + EscapeIdentifier(columnName) + "]"), dbConn);

            OleDbDataAdapter adapter = new OleDbDataAdapter(cmdSelect);
            DataTable data = new DataTable();
            // Fill opens the closed connection for the query and closes it again afterwards.
            adapter.Fill(data);
            return data;
        }

        /// <summary>
        /// Gets the whole table.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns></returns>
        public DataTable GetTable(string fileName, string tableName)
        {
            string conn;

            if (fileName.EndsWith("xlsx"))
            {
                conn = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + fileName + ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\";";
            }
            else
            {
                conn = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileName + ";Extended Properties=\"Excel 8.0;HDR=Yes;IMEX=1\";";
            }

            OleDbConnection dbConn = new OleDbConnection(conn);


            OleDbCommand cmdSelect = new OleDbCommand(GenerateOleDbCommand(tableName), dbConn);

            OleDbDataAdapter adapter = new OleDbDataAdapter(cmdSelect);
            DataTable data = new DataTable();
            adapter.Fill(data);
            return data;
        }

        /// <summary>
        /// Generates the access OLEDB command with a SELECT statement.
        /// </summary>
        /// <param name="sheetName">Name of the sheet.</param>
        /// <returns></returns>
        internal string GenerateOleDbCommand(string sheetName)
        {
            // Brackets let sheet names that contain spaces or other special characters be used as
            // identifiers.
            return "SELECT * FROM [" + EscapeIdentifier(sheetName) + "]";
        }

        /// <summary>
        /// Removes closing brackets so a name cannot leave its bracketed identifier.
        /// </summary>
        /// <param name="name">The sheet or column name.</param>
        /// <returns></returns>
        private static string EscapeIdentifier(string name)
        {
            // Null becomes an empty name, and "a]b" becomes "ab".
            return (name ?? string.Empty).Replace("]", string.Empty);
        }


        /// <summary>
        /// Gets all table names in a excel file.
        /// </summary>
        /// <param name="excelFile">The excel file.</param>
        /// <returns></returns>
        private string[] GetExcelSchema(string excelFile)
        {
            OleDbConnection conn = null;
            DataTable dbSchema = null;

            try
            {
                string conn2 = null;

                // Here the check is for "xls" instead of "xlsx", but both tests send .xls files to
                // Jet and .xlsx files to ACE.
                if (excelFile.EndsWith("xls"))
                {
                    conn2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + excelFile + ";Extended Properties=Excel 8.0;";
                }
                else
                {
                    conn2 = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + excelFile + ";Extended Properties=\"Excel 12.0;HDR=Yes;IMEX=1\";";
                }


                conn = new OleDbConnection(conn2);


                conn.Open();
                // Each row of the Tables schema is one sheet or table, and its TABLE_NAME is read
                // below.
                dbSchema = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                if (dbSchema == null)
                {
                    return null;
                }
                String[] excelSheets = new String[dbSchema.Rows.Count];
                int i = 0;

                foreach (DataRow row in dbSchema.Rows)
                {
                    excelSheets[i] = row["TABLE_NAME"].ToString();
                    i += 1;
                }

                return excelSheets;
            }
            catch (Exception)
            {
                // Any failure returns null, just like a missing schema. The finally block still
                // closes the connection.
                return null;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                    conn.Dispose();
                }
                if (dbSchema != null)
                {
                    dbSchema.Dispose();
                }
            }
        }


        /// <summary>
        /// Handles the Click event of the ButtonOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        public SortableObservableCollection<EntryBase> ButtonOk_Click(object sender, RoutedEventArgs e)
        {

            // The method returns null, not an empty collection, while the Mapping panel is hidden.
            if (!Mapping.IsVisible)
                return null;

            SortableObservableCollection<EntryBase> entrys = new SortableObservableCollection<EntryBase>();

            //get selecteditem

            try
            {
                // The index i addresses the ComboBox in Destination and, further down, its Label
                // in Source.
                for (int i = 0; i < Destination.Children.Count; i++)
                {


                    // SelectedIndex -1 means the field was left unmapped, so nothing is read for
                    // it.
                    if (((ComboBox)Destination.Children[i]).SelectedIndex != -1)
                    {
                        //get database source
                        DataTable source = GetColumn(fileTextBox.Text, ((ExcelMappingItem)((ComboBoxItem)((ComboBox)Destination.Children[i]).SelectedItem).Content).SheetName, ((ExcelMappingItem)((ComboBoxItem)((ComboBox)Destination.Children[i]).SelectedItem).Content).Column);




                        // Entries are created lazily by row, so their count matches the longest
                        // mapped column. If column A has 3 rows and column B has 5, there are 5
                        // entries, and entries 3 and 4 get only B's value.
                        for (int j = 0; j < source.Rows.Count; j++)
                        {
                            if (entrys.Count <= j)
                            {
                                EntryBase newentry1 = new EntryBase();
                                // Only exact type matches count. Any other type of Typ leaves a
                                // plain EntryBase.
                                if (Typ.GetType() == typeof(Book))
                                {
                                    newentry1 = new Book();
                                }
                                if (Typ.GetType() == typeof(Music))
                                {
                                    newentry1 = new Music();
                                }
                                if (Typ.GetType() == typeof(Movie))
                                {
                                    newentry1 = new Movie();
                                }
                                if (Typ.GetType() == typeof(Game))
                                {
                                    newentry1 = new Game();
                                }
                                if (Typ.GetType() == typeof(Software))
                                {
                                    newentry1 = new Software();
                                }

                                entrys.Add(newentry1);
                            }


                            // Null, DBNull and empty cells are skipped, so that field keeps
                            // whatever value it had.
                            if (source.Rows[j][0] != null && source.Rows[j][0] != DBNull.Value && source.Rows[j][0].ToString() != string.Empty)
                            {
                                //add entry
                                entrys[j].ExchangeContainer[((Label)Source.Children[i]).Content.ToString()] = source.Rows[j][0].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Mostly will fail because exel is stil open or no mdb selected

                string caption = LangUtil.LocalizeName("MessageBoxCaptionImport");
                string messagebox = LangUtil.LocalizeName("MessageBoxErrorImport");

                // The message is formatted with the number of entries built before the failure.
                // Yes keeps those entries and No discards them all.
                MessageBoxResult res = MessageBox.Show(string.Format(messagebox, entrys.Count), caption, MessageBoxButton.YesNo, MessageBoxImage.Error);

                if (res == MessageBoxResult.No)
                    entrys.Clear();
            }


            // Entries to drop are collected first, because removing from entrys while iterating
            // over it with foreach would throw.
            List<EntryBase> illegals = new List<EntryBase>();
            foreach (EntryBase book in entrys)
            {
                
                // If all values of an entry are invalid, remove it from further parsing
                if (book.ExchangeContainer.Values.All(x => x == null || x.ToString().Trim() == String.Empty))
                {
                    // Only the entries that are kept get their ExchangeContainer submitted, in the
                    // else branch.
                    illegals.Add(book);
                }
                else
                    book.SubmitExchangeContainer();

            }
            foreach (EntryBase book in illegals)
            {
                entrys.Remove(book);
            }

            // The result can be empty if nothing was mapped, every row was blank, or the user
            // chose No after an error.
            return entrys;
        }
    }
}
