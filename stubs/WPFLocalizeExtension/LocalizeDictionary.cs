// Stand-in for WPFLocalizeExtension (1.x API): only the members the program calls.
// LocalizeDictionary holds the culture in which every LocTextExtension resolves its key.
using System.Globalization;

namespace WPFLocalizeExtension.Engine
{
    public sealed class LocalizeDictionary
    {
        private static readonly LocalizeDictionary instance = new LocalizeDictionary();

        private LocalizeDictionary()
        {
            Culture = CultureInfo.CurrentUICulture;
        }

        public static LocalizeDictionary Instance
        {
            get { return instance; }
        }

        public CultureInfo Culture { get; set; }
    }
}
