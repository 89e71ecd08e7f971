/*
 * Static lookup tables for the entry kinds: one default instance of each entry class, plus fixed
 * lists of field labels and media format names for each category.
 */
namespace MediaBase.Data
{
    public static class Types
    {
        /// <summary>
        /// Built when the class is first used. Each element runs the EntryBase constructor, so each
        /// carries a fresh ID and the current time as both dates.
        /// </summary>
        public static EntryBase[] EntryType = { new Book(), new Game(), new Movie(), new Music(), new Software() };

        /// <summary>
        /// These labels are German text used as given, not the localized keys used elsewhere.
        /// </summary>
        public static string[] FieldTypes_Music = { "Titel", "Interpret", "Label", "Länge", "Format", "Preis", "Standort" };
        public static string[] MediaType_Music = { "CD", "DVD", "Vinyl", "MD", "iTunes", "WMA", "MP3", "MC" };
        public static string[] MediaType_Movie = { "Video CD", "Super Video CD", "DVD", "HD DVD", "Blu-ray", "LaserDisc", "VHS", "BetaMax", "DivX", "Windows Media Video", "Xvid", "Mkv" };
        public static string[] MediaType_Book = { "Papier", "Broschiert", "e-Book" };
        public static string[] MediaType_Game = { "PC DVD-ROM", "PC CD-ROM", "PC Download", "Microsoft Xbox 360", "Nintendo Wii", "Sony Playstation 3", "Sony Playstation 2",
            "Sony Playstation", "Sega Dreamcast", "Sega Saturn", "Sega Mega Drive", "Sega Master System", "Nintendo Gamecube", "Super Nintendo", "Nintendo Entertainment System", "Nintendo Game Boy",
            "Nintendo Gamecube", "SNK Neo Geo", "3DO", "Atari Jaguar", "Atari Lynx", "Sega Game Gear" };
        public static string[] MediaType_Software = { "PC DVD-ROM", "PC CD-ROM", "PC Download" };
    }
}
