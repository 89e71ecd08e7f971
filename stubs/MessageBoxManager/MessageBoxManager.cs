// Stand-in for the MessageBoxManager library: holds only the button labels the program sets
// (MainView.ChangeCulture) so that message boxes can show them in the chosen language.
namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "&OK";
        public static string Cancel = "&Cancel";
        public static string Yes = "&Yes";
        public static string No = "&No";
        public static string SearchIn = "Search in";
    }
}
