/*
 * Holds static, process-wide details of the open database (version, description, creator, creation
 * date, file name); clear sets every one of them to an empty string, not null.
 */
namespace MediaBase.Data
{
    public class DatabaseProperties
    {
        public static string Version { get; set; }
        public static string Description { get; set; }
        public static string Creator { get; set; }
        public static string CreatedOn { get; set; }
        public static string Filename { get; set; }

        #region Methods
        public static void clear()
        {
            Version = string.Empty;   
            Description = string.Empty;
            Creator = string.Empty;
            CreatedOn = string.Empty;
            Filename = string.Empty;
        } 
        #endregion
    }
}
