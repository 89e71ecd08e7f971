namespace MediaBase.Manager.MigrationManager
{
    using System.Windows.Controls;

    /// <summary>Takes the entries of another program's collection file into the DataManager.</summary>
    public interface IMigrate
    {
        bool StartMigrate(string filename, DataManager dataManager, ProgressBar bar);
    }
}
