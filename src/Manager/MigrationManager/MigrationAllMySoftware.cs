/*
 * Imports software entries from an OLE DB database file into the data manager's software
 * collection. StartMigrate reads every row of the products table and looks up each row's developer
 * in the developers table over the same open connection. It maps the row's columns onto a Software
 * entry through ExtractData and adds the entry through the collection marshaler. Progress goes to
 * the bar stored in progressBar, which StartMigrate sets before UpdateProgressbar runs. A missing
 * file or any exception gives false; otherwise the result is true, even when the unregistered
 * limit stops the loop early.
 */
namespace MediaBase.Manager.MigrationManager
{
    using System;
    using System.Windows.Controls;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows;
    using MediaBase.Data;
    using System.Windows.Threading;
    using WPFLocalizeExtension.Extensions;
    using MediaBase.Manager.Websearch;
    using MediaBase.Manager.MigrationManager;
    using System.IO;

    public class MigrationAllMySoftware : IMigrate
    {
        private ProgressBar progressBar { get; set; }
        
        public bool StartMigrate(string filename, DataManager dataManager, ProgressBar bar)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            // An unregistered copy only gets a warning here. The import still goes ahead and is
            // cut off later by hitUnregisteredMax.
            if (!Preferences.isRegistered)
            {
                LocTextExtension titleText1 = new LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMax");
                string titleString1 = String.Empty;
                titleText1.ResolveLocalizedValue(out titleString1);

                LocTextExtension titleText2 = new LocTextExtension("MediaBase:Language:MessageBoxUnregisteredMaxCaption");
                string titleString2 = String.Empty;
                titleText2.ResolveLocalizedValue(out titleString2);

                System.Windows.MessageBox.Show(titleString1, titleString2, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename + ";User Id=admin;Password=;";
            this.progressBar = bar;

            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();

                    OleDbDataAdapter data = new OleDbDataAdapter("SELECT * FROM products", conn);

                    DataTable productsTable = new DataTable();
                    data.Fill(productsTable);

                    // i is one-based, so with three rows the bar reads 1 of 3, 2 of 3 and then 3
                    // of 3. It is updated before each add.
                    int i = 1;

                    foreach (DataRow row in productsTable.Rows)
                    {
                        Software entry = new Software();

                        // Get correct developer
                        int developerId = int.Parse(row["IDdevelop"].ToString());
                        // An empty or non-numeric IDdevelop makes int.Parse throw, which ends the
                        // whole import through the catch below. The developer name is taken from
                        // the first matching row only.
                        var developerCommand = new OleDbCommand("SELECT * FROM developers WHERE IDdevelop = ?", conn);
                        developerCommand.Parameters.AddWithValue("@IDdevelop", developerId);
                        var developerData = new OleDbDataAdapter(developerCommand);
                        var developerTable = new DataTable();
                        developerData.Fill(developerTable);
                        if (developerTable.Rows.Count > 0)
                        {
                            entry.Developer = this.ExtractData(developerTable.Rows[0], "developer");
                        }

                        // DataRow cells hold DBNull rather than null, so a database null is caught
                        // by the empty-string test. If TryParse fails, result is DateTime.MinValue
                        // and is still stored.
                        if (row["adddate"] != null && row["adddate"].ToString() != string.Empty)
                        {
                            DateTime result;
                            DateTime.TryParse(row["adddate"].ToString(), out result);
                            entry.BuyDate = result;
                        }

                        entry.ProductKey = this.ExtractData(row, "regkey");
                        entry.Notes = this.ExtractData(row, "notes");
                        entry.Price = this.ExtractData(row, "price");
                        entry.OriginalTitle = this.ExtractData(row, "softname");
                        if (entry.Title == null || entry.Title == string.Empty)
                        {
                            entry.Title = entry.OriginalTitle;
                        }

                        entry.Website = this.ExtractData(row, "softpage");

                        // When this reports true, the entry just built is not added, the loop ends
                        // and the method still returns true.
                        if (dataManager.hitUnregisteredMax())
                        {
                            break;
                        }

                        this.UpdateProgressbar(i, productsTable.Rows.Count);
                        dataManager.ObservableCollectionMarshaler.AddItem(dataManager.Softwares, entry);

                        i++;
                    }
                }
            }
            catch (Exception e)
            {
                // Rows added before a failure stay; false keeps the window open.
                System.Windows.MessageBox.Show(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A missing column gives null. A present column gives its string form, which is an empty
        /// string for a database null.
        /// </summary>
        public string ExtractData(DataRow row, string column)
        {
            if (row.Table.Columns.Contains(column) && row[column] != null)
            {
                return row[column].ToString();
            }
            else
            {
                return null;
            }
        }
    
        /// <summary>
        /// BeginInvoke queues the update on the bar's UI thread without waiting. It can therefore
        /// be called from a worker thread, and it may take effect after the caller has moved on.
        /// </summary>
        public void UpdateProgressbar(int value, int max)
        {
            this.progressBar.Dispatcher.BeginInvoke(new Action(delegate()
                {
                    this.progressBar.Maximum = max;
                    this.progressBar.Value = value;
                }), DispatcherPriority.Normal, new object[0]);
        }
    }
}
