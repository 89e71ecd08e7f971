namespace MediaBase.Resources {
    using System;
    
    
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen Sie dann ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Language {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Language() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MediaBase.Resources.Language", typeof(Language).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcensuchvorgänge, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die mittig ausrichten ähnelt.
        /// </summary>
        public static string AlignCenter {
            get {
                return ResourceManager.GetString("AlignCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die links ausrichten ähnelt.
        /// </summary>
        public static string AlignLeft {
            get {
                return ResourceManager.GetString("AlignLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die rechts ausrichten ähnelt.
        /// </summary>
        public static string AlignRight {
            get {
                return ResourceManager.GetString("AlignRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die alle ähnelt.
        /// </summary>
        public static string all {
            get {
                return ResourceManager.GetString("all", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Art ähnelt.
        /// </summary>
        public static string Articletype {
            get {
                return ResourceManager.GetString("Articletype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Händler Authentifizierung ähnelt.
        /// </summary>
        public static string Authentification {
            get {
                return ResourceManager.GetString("Authentification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zurück ähnelt.
        /// </summary>
        public static string Back {
            get {
                return ResourceManager.GetString("Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bücher ähnelt.
        /// </summary>
        public static string Books {
            get {
                return ResourceManager.GetString("Books", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Verzeichnisbäume ähnelt.
        /// </summary>
        public static string Bullets {
            get {
                return ResourceManager.GetString("Bullets", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 10 Sekunden zurückspringen ähnelt.
        /// </summary>
        public static string ContextMenuMinus10 {
            get {
                return ResourceManager.GetString("ContextMenuMinus10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abspielen ähnelt.
        /// </summary>
        public static string ContextMenuPlay {
            get {
                return ResourceManager.GetString("ContextMenuPlay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 10 Sekunden vorspringen ähnelt.
        /// </summary>
        public static string ContextMenuPlus10 {
            get {
                return ResourceManager.GetString("ContextMenuPlus10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zufälligen anzeigen ähnelt.
        /// </summary>
        public static string ContextMenuRandomItem {
            get {
                return ResourceManager.GetString("ContextMenuRandomItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bild im Cover anzeigen ähnelt.
        /// </summary>
        public static string ContextMenuShowPicture {
            get {
                return ResourceManager.GetString("ContextMenuShowPicture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Empfehlungen von Amazon anzeigen ähnelt.
        /// </summary>
        public static string ContextMenuShowRecommendation {
            get {
                return ResourceManager.GetString("ContextMenuShowRecommendation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trailer anzeigen ähnelt.
        /// </summary>
        public static string ContextMenuShowTrailer {
            get {
                return ResourceManager.GetString("ContextMenuShowTrailer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webseite aufrufen ähnelt.
        /// </summary>
        public static string ContextMenuVisitWebsite {
            get {
                return ResourceManager.GetString("ContextMenuVisitWebsite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schauspieler ähnelt.
        /// </summary>
        public static string DataActors {
            get {
                return ResourceManager.GetString("DataActors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Hardware ähnelt.
        /// </summary>
        public static string DataAddHardware {
            get {
                return ResourceManager.GetString("DataAddHardware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Künstler ähnelt.
        /// </summary>
        public static string DataArtist {
            get {
                return ResourceManager.GetString("DataArtist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seitenverhältnis ähnelt.
        /// </summary>
        public static string DataAspectRatio {
            get {
                return ResourceManager.GetString("DataAspectRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Audioformate ähnelt.
        /// </summary>
        public static string DataAudioformats {
            get {
                return ResourceManager.GetString("DataAudioformats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autor ähnelt.
        /// </summary>
        public static string DataAuthor {
            get {
                return ResourceManager.GetString("DataAuthor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auszeichnungen ähnelt.
        /// </summary>
        public static string DataAwards {
            get {
                return ResourceManager.GetString("DataAwards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank ähnelt.
        /// </summary>
        public static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbankbeschreibung ähnelt.
        /// </summary>
        public static string DatabaseFormat {
            get {
                return ResourceManager.GetString("DatabaseFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string DatabaseNewEntry {
            get {
                return ResourceManager.GetString("DatabaseNewEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Blualbum ähnelt.
        /// </summary>
        public static string DatabaseNewEntryBook {
            get {
                return ResourceManager.GetString("DatabaseNewEntryBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spiel ähnelt.
        /// </summary>
        public static string DatabaseNewEntryGame {
            get {
                return ResourceManager.GetString("DatabaseNewEntryGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Film ähnelt.
        /// </summary>
        public static string DatabaseNewEntryMovie {
            get {
                return ResourceManager.GetString("DatabaseNewEntryMovie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Audio-CD ähnelt.
        /// </summary>
        public static string DatabaseNewEntryMusic {
            get {
                return ResourceManager.GetString("DatabaseNewEntryMusic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software ähnelt.
        /// </summary>
        public static string DatabaseNewEntrySoftware {
            get {
                return ResourceManager.GetString("DatabaseNewEntrySoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Persönliche Einstellung ähnelt.
        /// </summary>
        public static string DatabasePersonalManagement {
            get {
                return ResourceManager.GetString("DatabasePersonalManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string DatabasePreferences {
            get {
                return ResourceManager.GetString("DatabasePreferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Statistik ähnelt.
        /// </summary>
        public static string DatabaseStatistic {
            get {
                return ResourceManager.GetString("DatabaseStatistic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seite ähnelt.
        /// </summary>
        public static string DataBookmark {
            get {
                return ResourceManager.GetString("DataBookmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serie ähnelt.
        /// </summary>
        public static string DataBookSeries {
            get {
                return ResourceManager.GetString("DataBookSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihenfolge ähnelt.
        /// </summary>
        public static string DataBookSeriesNr {
            get {
                return ResourceManager.GetString("DataBookSeriesNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leiher ähnelt.
        /// </summary>
        public static string DataBorrower {
            get {
                return ResourceManager.GetString("DataBorrower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kaufdatum ähnelt.
        /// </summary>
        public static string DataBuyDate {
            get {
                return ResourceManager.GetString("DataBuyDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cheats ähnelt.
        /// </summary>
        public static string DataCheats {
            get {
                return ResourceManager.GetString("DataCheats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fertig ähnelt.
        /// </summary>
        public static string DataCompleted {
            get {
                return ResourceManager.GetString("DataCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponist ähnelt.
        /// </summary>
        public static string DataComposer {
            get {
                return ResourceManager.GetString("DataComposer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Land ähnelt.
        /// </summary>
        public static string DataCountry {
            get {
                return ResourceManager.GetString("DataCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entwickler ähnelt.
        /// </summary>
        public static string DataDeveloper {
            get {
                return ResourceManager.GetString("DataDeveloper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwierigkeit ähnelt.
        /// </summary>
        public static string DataDifficulty {
            get {
                return ResourceManager.GetString("DataDifficulty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regie ähnelt.
        /// </summary>
        public static string DataDirector {
            get {
                return ResourceManager.GetString("DataDirector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISBN/EAN ähnelt.
        /// </summary>
        public static string DataEAN {
            get {
                return ResourceManager.GetString("DataEAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Redakteur ähnelt.
        /// </summary>
        public static string DataEditor {
            get {
                return ResourceManager.GetString("DataEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format ähnelt.
        /// </summary>
        public static string DataFormat {
            get {
                return ResourceManager.GetString("DataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Genre ähnelt.
        /// </summary>
        public static string DataGenre {
            get {
                return ResourceManager.GetString("DataGenre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Altersfreigabe ähnelt.
        /// </summary>
        public static string DataGovRating {
            get {
                return ResourceManager.GetString("DataGovRating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Highscore ähnelt.
        /// </summary>
        public static string DataHighScore {
            get {
                return ResourceManager.GetString("DataHighScore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Illustrator ähnelt.
        /// </summary>
        public static string DataIllustrator {
            get {
                return ResourceManager.GetString("DataIllustrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Indiziert ähnelt.
        /// </summary>
        public static string DataIndexed {
            get {
                return ResourceManager.GetString("DataIndexed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISBN ähnelt.
        /// </summary>
        public static string DataISBN {
            get {
                return ResourceManager.GetString("DataISBN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Label ähnelt.
        /// </summary>
        public static string DataLabel {
            get {
                return ResourceManager.GetString("DataLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache ähnelt.
        /// </summary>
        public static string DataLanguage {
            get {
                return ResourceManager.GetString("DataLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Länge ähnelt.
        /// </summary>
        public static string DataLength {
            get {
                return ResourceManager.GetString("DataLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz ähnelt.
        /// </summary>
        public static string DataLicense {
            get {
                return ResourceManager.GetString("DataLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Medien ähnelt.
        /// </summary>
        public static string DataMediaCount {
            get {
                return ResourceManager.GetString("DataMediaCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abmischung ähnelt.
        /// </summary>
        public static string DataMixer {
            get {
                return ResourceManager.GetString("DataMixer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notizen ähnelt.
        /// </summary>
        public static string DataNotes {
            get {
                return ResourceManager.GetString("DataNotes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Originaltitel ähnelt.
        /// </summary>
        public static string DataOriginalTitle {
            get {
                return ResourceManager.GetString("DataOriginalTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seiten ähnelt.
        /// </summary>
        public static string DataPageCount {
            get {
                return ResourceManager.GetString("DataPageCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spieler ähnelt.
        /// </summary>
        public static string DataPlayer {
            get {
                return ResourceManager.GetString("DataPlayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Position ähnelt.
        /// </summary>
        public static string DataPosition {
            get {
                return ResourceManager.GetString("DataPosition", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preis ähnelt.
        /// </summary>
        public static string DataPrice {
            get {
                return ResourceManager.GetString("DataPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Produzent ähnelt.
        /// </summary>
        public static string DataProducer {
            get {
                return ResourceManager.GetString("DataProducer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markenschlüssel ähnelt.
        /// </summary>
        public static string DataProductKey {
            get {
                return ResourceManager.GetString("DataProductKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herausgeber ähnelt.
        /// </summary>
        public static string DataPublisher {
            get {
                return ResourceManager.GetString("DataPublisher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bewertung ähnelt.
        /// </summary>
        public static string DataRating {
            get {
                return ResourceManager.GetString("DataRating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode ähnelt.
        /// </summary>
        public static string DataRegionalCode {
            get {
                return ResourceManager.GetString("DataRegionalCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erscheinungsjahr ähnelt.
        /// </summary>
        public static string DataReleaseDate {
            get {
                return ResourceManager.GetString("DataReleaseDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesehen ähnelt.
        /// </summary>
        public static string DataSeen {
            get {
                return ResourceManager.GetString("DataSeen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Songliste ähnelt.
        /// </summary>
        public static string DataSonglist {
            get {
                return ResourceManager.GetString("DataSonglist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firma ähnelt.
        /// </summary>
        public static string DataStudio {
            get {
                return ResourceManager.GetString("DataStudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Untertitel ähnelt.
        /// </summary>
        public static string DataSubtitles {
            get {
                return ResourceManager.GetString("DataSubtitles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string DataSummary {
            get {
                return ResourceManager.GetString("DataSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die System ähnelt.
        /// </summary>
        public static string DataSystem {
            get {
                return ResourceManager.GetString("DataSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemvoraussetzungen ähnelt.
        /// </summary>
        public static string DataSystemReq {
            get {
                return ResourceManager.GetString("DataSystemReq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Titel ähnelt.
        /// </summary>
        public static string DataTitle {
            get {
                return ResourceManager.GetString("DataTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trailer ähnelt.
        /// </summary>
        public static string DataTrailer {
            get {
                return ResourceManager.GetString("DataTrailer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übersetzer ähnelt.
        /// </summary>
        public static string DataTranslator {
            get {
                return ResourceManager.GetString("DataTranslator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version ähnelt.
        /// </summary>
        public static string DataVersion {
            get {
                return ResourceManager.GetString("DataVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webseite ähnelt.
        /// </summary>
        public static string DataWebsite {
            get {
                return ResourceManager.GetString("DataWebsite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erschienen ähnelt.
        /// </summary>
        public static string DataYear {
            get {
                return ResourceManager.GetString("DataYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3D-Balken ähnelt.
        /// </summary>
        public static string DiagramType3DBar {
            get {
                return ResourceManager.GetString("DiagramType3DBar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3D-Torte ähnelt.
        /// </summary>
        public static string DiagramType3DPie {
            get {
                return ResourceManager.GetString("DiagramType3DPie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3D-Pyramide ähnelt.
        /// </summary>
        public static string DiagramType3DPyramid {
            get {
                return ResourceManager.GetString("DiagramType3DPyramid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 3D-Radar ähnelt.
        /// </summary>
        public static string DiagramType3DRadar {
            get {
                return ResourceManager.GetString("DiagramType3DRadar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Durchsuche ähnelt.
        /// </summary>
        public static string DialogSearchIn {
            get {
                return ResourceManager.GetString("DialogSearchIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Runter ähnelt.
        /// </summary>
        public static string Down {
            get {
                return ResourceManager.GetString("Down", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Download ähnelt.
        /// </summary>
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansicht ähnelt.
        /// </summary>
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kopieren ähnelt.
        /// </summary>
        public static string EditCopy {
            get {
                return ResourceManager.GetString("EditCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausschneiden ähnelt.
        /// </summary>
        public static string EditCut {
            get {
                return ResourceManager.GetString("EditCut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string EditDelete {
            get {
                return ResourceManager.GetString("EditDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einfügen ähnelt.
        /// </summary>
        public static string EditPaste {
            get {
                return ResourceManager.GetString("EditPaste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trotzdem importieren ähnelt.
        /// </summary>
        public static string ErrorAnywayImport {
            get {
                return ResourceManager.GetString("ErrorAnywayImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es tut uns Leid, aber scheinbar gab es Probleme am Exportieren. ähnelt.
        /// </summary>
        public static string ErrorExcel {
            get {
                return ResourceManager.GetString("ErrorExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Datenformat stimmt nicht überein. Die Datei kann nicht überschrieben werden ähnelt.
        /// </summary>
        public static string ErrorFormat {
            get {
                return ResourceManager.GetString("ErrorFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es tut uns Leid, aber scheinbar gab es Probleme am Importieren.
        ///Dies kann folgende Ursachen haben:
        ///- Die Trennung der Daten ist falsch. Bitte wählen Sie eine andere Option für den Separator
        ///- Die Datei liegt nicht im richtigen Dateiformat vor.
        ///Bitte beachten Sie, dass nur Text-Dateien importiert werden können, die im selben Format exportiert wurden ähnelt.
        /// </summary>
        public static string ErrorImport {
            get {
                return ResourceManager.GetString("ErrorImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ein Fehler in Softwarecomponente aufgetreten! (InstallShield Datei Error) ähnelt.
        /// </summary>
        public static string ErrorOccured {
            get {
                return ResourceManager.GetString("ErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler: Ungenügend Speicher vorhanden ähnelt.
        /// </summary>
        public static string ErrorOutOfMemory {
            get {
                return ResourceManager.GetString("ErrorOutOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leider haben wir nichts zu diesem Thema gefunden ähnelt.
        /// </summary>
        public static string ErrorRecommendation {
            get {
                return ResourceManager.GetString("ErrorRecommendation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leider ist der Server gerade nicht zu erreichen. Versuchen Sie es bitte etwas später erneut. Sollte der Fehler sich nicht beheben, überprüfen Sie bitte, ob Sie eine Verbindung zum Internet haben und nicht über einen Proxy verfügen. ähnelt.
        /// </summary>
        public static string ErrorTimeout {
            get {
                return ResourceManager.GetString("ErrorTimeout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivierung fehlgeschlagen ähnelt.
        /// </summary>
        public static string ErrorTrialRegistrationActivation {
            get {
                return ResourceManager.GetString("ErrorTrialRegistrationActivation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Falsche Registrierungsnummer ähnelt.
        /// </summary>
        public static string ErrorTrialRegistrationWrongKey {
            get {
                return ResourceManager.GetString("ErrorTrialRegistrationWrongKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testversion: Maximale Einträge von 100 erreicht ähnelt.
        /// </summary>
        public static string ErrorTrialRestriction {
            get {
                return ResourceManager.GetString("ErrorTrialRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testversion: Maximale Einträge von je 100 erreicht ähnelt.
        /// </summary>
        public static string ErrorTrialRestrictionItems {
            get {
                return ResourceManager.GetString("ErrorTrialRestrictionItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es tut uns Leid, aber scheinbar gab es Probleme am Hochladen ähnelt.
        /// </summary>
        public static string ErrorUpload {
            get {
                return ResourceManager.GetString("ErrorUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klicken Sie hier, um eine neue Vorlage hochzuladen. ähnelt.
        /// </summary>
        public static string ExportChooseTemplate {
            get {
                return ResourceManager.GetString("ExportChooseTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datentrennung ähnelt.
        /// </summary>
        public static string ExportSeperator {
            get {
                return ResourceManager.GetString("ExportSeperator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestimmen Sie das Überschreiben bei zusätzlichen Informationen auf der Einstellungsseite ähnelt.
        /// </summary>
        public static string ExportSepInfo {
            get {
                return ResourceManager.GetString("ExportSepInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Darf ähnelt.
        /// </summary>
        public static string FacebookAllowFriends {
            get {
                return ResourceManager.GetString("FacebookAllowFriends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmelden ähnelt.
        /// </summary>
        public static string FacebookConnect {
            get {
                return ResourceManager.GetString("FacebookConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gehen Sie auf Ihre Profilseite. Das letzte Element im Pfad ist ihre Facebook-User-ID. ähnelt.
        /// </summary>
        public static string FacebookGetID {
            get {
                return ResourceManager.GetString("FacebookGetID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die User-ID: ähnelt.
        /// </summary>
        public static string FacebookID {
            get {
                return ResourceManager.GetString("FacebookID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Funktion ist nicht freigeschaltet! ähnelt.
        /// </summary>
        public static string FacebookRestriction {
            get {
                return ResourceManager.GetString("FacebookRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Achtung: Verwendet Ihre echte User-ID, die auch auf anderen Seiten verwendet wird. ähnelt.
        /// </summary>
        public static string FacebookWarning {
            get {
                return ResourceManager.GetString("FacebookWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Funktionen ähnelt.
        /// </summary>
        public static string Features {
            get {
                return ResourceManager.GetString("Features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei ähnelt.
        /// </summary>
        public static string File {
            get {
                return ResourceManager.GetString("File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beenden ähnelt.
        /// </summary>
        public static string FileExit {
            get {
                return ResourceManager.GetString("FileExit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Exportieren ähnelt.
        /// </summary>
        public static string FileExport {
            get {
                return ResourceManager.GetString("FileExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MediaBase-Datenbank (*.medb)|*.medb ähnelt.
        /// </summary>
        public static string FileFilterMediaDb {
            get {
                return ResourceManager.GetString("FileFilterMediaDb", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bilder (*.jpg)|*.png ähnelt.
        /// </summary>
        public static string FileFilterPictures {
            get {
                return ResourceManager.GetString("FileFilterPictures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string FileImport {
            get {
                return ResourceManager.GetString("FileImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Datenbank ähnelt.
        /// </summary>
        public static string FileNew {
            get {
                return ResourceManager.GetString("FileNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank öffnen ähnelt.
        /// </summary>
        public static string FileOpen {
            get {
                return ResourceManager.GetString("FileOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Informationen ähnelt.
        /// </summary>
        public static string FileProperties {
            get {
                return ResourceManager.GetString("FileProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schließen ähnelt.
        /// </summary>
        public static string FileSave {
            get {
                return ResourceManager.GetString("FileSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichern unter... ähnelt.
        /// </summary>
        public static string FileSaveAs {
            get {
                return ResourceManager.GetString("FileSaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fett ähnelt.
        /// </summary>
        public static string FontBold {
            get {
                return ResourceManager.GetString("FontBold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftart ähnelt.
        /// </summary>
        public static string FontFamily {
            get {
                return ResourceManager.GetString("FontFamily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kursiv ähnelt.
        /// </summary>
        public static string FontItalic {
            get {
                return ResourceManager.GetString("FontItalic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftgröße ähnelt.
        /// </summary>
        public static string FontSize {
            get {
                return ResourceManager.GetString("FontSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unterstrichen ähnelt.
        /// </summary>
        public static string FontUnderline {
            get {
                return ResourceManager.GetString("FontUnderline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spiele ähnelt.
        /// </summary>
        public static string Games {
            get {
                return ResourceManager.GetString("Games", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hilfe ähnelt.
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Info über ... ähnelt.
        /// </summary>
        public static string HelpAbout {
            get {
                return ResourceManager.GetString("HelpAbout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Produkt kaufen ähnelt.
        /// </summary>
        public static string HelpBuy {
            get {
                return ResourceManager.GetString("HelpBuy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalte ähnelt.
        /// </summary>
        public static string HelpTOC {
            get {
                return ResourceManager.GetString("HelpTOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webseite besuchen ähnelt.
        /// </summary>
        public static string HelpWWW {
            get {
                return ResourceManager.GetString("HelpWWW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Weiter ähnelt.
        /// </summary>
        public static string ImportButtonNext {
            get {
                return ResourceManager.GetString("ImportButtonNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenschema ähnelt.
        /// </summary>
        public static string ImportEncoding {
            get {
                return ResourceManager.GetString("ImportEncoding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenname ähnelt.
        /// </summary>
        public static string ImportFilename {
            get {
                return ResourceManager.GetString("ImportFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zugriffskategorie ähnelt.
        /// </summary>
        public static string ImportMapping {
            get {
                return ResourceManager.GetString("ImportMapping", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Eigenschaft erbt dieser Möglichkeit vom Standardimport. Möchten Sie fortfahren?
        ///( Die Eigenschaft unterstützt nur Importe, die im Format von MediaBase exportiert wurden ) ähnelt.
        /// </summary>
        public static string ImportMappingExcel {
            get {
                return ResourceManager.GetString("ImportMappingExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenfelder ähnelt.
        /// </summary>
        public static string ImportSeperatorColumns {
            get {
                return ResourceManager.GetString("ImportSeperatorColumns", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komma ähnelt.
        /// </summary>
        public static string ImportSeperatorComma {
            get {
                return ResourceManager.GetString("ImportSeperatorComma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeilenumbruch ähnelt.
        /// </summary>
        public static string ImportSeperatorLinebreak {
            get {
                return ResourceManager.GetString("ImportSeperatorLinebreak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neuer Eintrag ähnelt.
        /// </summary>
        public static string ImportSeperatorNewEntry {
            get {
                return ResourceManager.GetString("ImportSeperatorNewEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Benutzerdefinierte ähnelt.
        /// </summary>
        public static string ImportSeperatorOwn {
            get {
                return ResourceManager.GetString("ImportSeperatorOwn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Semikolon ähnelt.
        /// </summary>
        public static string ImportSeperatorSemikolon {
            get {
                return ResourceManager.GetString("ImportSeperatorSemikolon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabulator ähnelt.
        /// </summary>
        public static string ImportSeperatorTabulator {
            get {
                return ResourceManager.GetString("ImportSeperatorTabulator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Textschema ähnelt.
        /// </summary>
        public static string ImportTextSpecs {
            get {
                return ResourceManager.GetString("ImportTextSpecs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schauspieler ähnelt.
        /// </summary>
        public static string MaskActors {
            get {
                return ResourceManager.GetString("MaskActors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hardware ähnelt.
        /// </summary>
        public static string MaskAddHardware {
            get {
                return ResourceManager.GetString("MaskAddHardware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusätzliche Informationen ähnelt.
        /// </summary>
        public static string MaskAdditional {
            get {
                return ResourceManager.GetString("MaskAdditional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neu ähnelt.
        /// </summary>
        public static string MaskAddSong {
            get {
                return ResourceManager.GetString("MaskAddSong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Amazon Empfehlungen ähnelt.
        /// </summary>
        public static string MaskAmazonRecommends {
            get {
                return ResourceManager.GetString("MaskAmazonRecommends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Künstler ähnelt.
        /// </summary>
        public static string MaskArtist {
            get {
                return ResourceManager.GetString("MaskArtist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seitenverhältnis ähnelt.
        /// </summary>
        public static string MaskAspectRatio {
            get {
                return ResourceManager.GetString("MaskAspectRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Audioformat ähnelt.
        /// </summary>
        public static string MaskAudioformat {
            get {
                return ResourceManager.GetString("MaskAudioformat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Autor ähnelt.
        /// </summary>
        public static string MaskAuthor {
            get {
                return ResourceManager.GetString("MaskAuthor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Auszeichnungen ähnelt.
        /// </summary>
        public static string MaskAwards {
            get {
                return ResourceManager.GetString("MaskAwards", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemeine Informationen ähnelt.
        /// </summary>
        public static string MaskBasicInfos {
            get {
                return ResourceManager.GetString("MaskBasicInfos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seite ähnelt.
        /// </summary>
        public static string MaskBookmark {
            get {
                return ResourceManager.GetString("MaskBookmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serie ähnelt.
        /// </summary>
        public static string MaskBookSeries {
            get {
                return ResourceManager.GetString("MaskBookSeries", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Serie Nr. ähnelt.
        /// </summary>
        public static string MaskBookSeriesNr {
            get {
                return ResourceManager.GetString("MaskBookSeriesNr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kaufdatum ähnelt.
        /// </summary>
        public static string MaskBuyDate {
            get {
                return ResourceManager.GetString("MaskBuyDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cheats ähnelt.
        /// </summary>
        public static string MaskCheats {
            get {
                return ResourceManager.GetString("MaskCheats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Klassifizierung ähnelt.
        /// </summary>
        public static string MaskClassification {
            get {
                return ResourceManager.GetString("MaskClassification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leeren ähnelt.
        /// </summary>
        public static string MaskClear {
            get {
                return ResourceManager.GetString("MaskClear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abgeschlossen ähnelt.
        /// </summary>
        public static string MaskCompleted {
            get {
                return ResourceManager.GetString("MaskCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Komponist ähnelt.
        /// </summary>
        public static string MaskComposer {
            get {
                return ResourceManager.GetString("MaskComposer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Land ähnelt.
        /// </summary>
        public static string MaskCountry {
            get {
                return ResourceManager.GetString("MaskCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernen ähnelt.
        /// </summary>
        public static string MaskDeleteSong {
            get {
                return ResourceManager.GetString("MaskDeleteSong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Informationen ähnelt.
        /// </summary>
        public static string MaskDetails {
            get {
                return ResourceManager.GetString("MaskDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entwickler ähnelt.
        /// </summary>
        public static string MaskDeveloper {
            get {
                return ResourceManager.GetString("MaskDeveloper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schwierigkeit ähnelt.
        /// </summary>
        public static string MaskDifficulty {
            get {
                return ResourceManager.GetString("MaskDifficulty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Regie ähnelt.
        /// </summary>
        public static string MaskDirector {
            get {
                return ResourceManager.GetString("MaskDirector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laufzeit ähnelt.
        /// </summary>
        public static string MaskDuration {
            get {
                return ResourceManager.GetString("MaskDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die EAN ähnelt.
        /// </summary>
        public static string MaskEAN {
            get {
                return ResourceManager.GetString("MaskEAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herausgeber ähnelt.
        /// </summary>
        public static string MaskEditor {
            get {
                return ResourceManager.GetString("MaskEditor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herausgeber ähnelt.
        /// </summary>
        public static string MaskEditorial {
            get {
                return ResourceManager.GetString("MaskEditorial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Format ähnelt.
        /// </summary>
        public static string MaskFormat {
            get {
                return ResourceManager.GetString("MaskFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Genre ähnelt.
        /// </summary>
        public static string MaskGenre {
            get {
                return ResourceManager.GetString("MaskGenre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Softwaregenre ähnelt.
        /// </summary>
        public static string MaskGenreSoftware {
            get {
                return ResourceManager.GetString("MaskGenreSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string MaskHeaderBook {
            get {
                return ResourceManager.GetString("MaskHeaderBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string MaskHeaderGame {
            get {
                return ResourceManager.GetString("MaskHeaderGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string MaskHeaderMovie {
            get {
                return ResourceManager.GetString("MaskHeaderMovie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string MaskHeaderMusic {
            get {
                return ResourceManager.GetString("MaskHeaderMusic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hinzufügen ähnelt.
        /// </summary>
        public static string MaskHeaderSoftware {
            get {
                return ResourceManager.GetString("MaskHeaderSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Highscore ähnelt.
        /// </summary>
        public static string MaskHighScore {
            get {
                return ResourceManager.GetString("MaskHighScore", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Illustrator ähnelt.
        /// </summary>
        public static string MaskIllustrator {
            get {
                return ResourceManager.GetString("MaskIllustrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Indiziert ähnelt.
        /// </summary>
        public static string MaskIndexed {
            get {
                return ResourceManager.GetString("MaskIndexed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ISBN ähnelt.
        /// </summary>
        public static string MaskISBN {
            get {
                return ResourceManager.GetString("MaskISBN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Label ähnelt.
        /// </summary>
        public static string MaskLabel {
            get {
                return ResourceManager.GetString("MaskLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache ähnelt.
        /// </summary>
        public static string MaskLanguage {
            get {
                return ResourceManager.GetString("MaskLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spielzeit ähnelt.
        /// </summary>
        public static string MaskLengthMusic {
            get {
                return ResourceManager.GetString("MaskLengthMusic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lizenz ähnelt.
        /// </summary>
        public static string MaskLicense {
            get {
                return ResourceManager.GetString("MaskLicense", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Laden ähnelt.
        /// </summary>
        public static string MaskLoad {
            get {
                return ResourceManager.GetString("MaskLoad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Geliehen von ähnelt.
        /// </summary>
        public static string MaskLoanedTo {
            get {
                return ResourceManager.GetString("MaskLoanedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Standort ähnelt.
        /// </summary>
        public static string MaskLocation {
            get {
                return ResourceManager.GetString("MaskLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Medien ähnelt.
        /// </summary>
        public static string MaskMediaCount {
            get {
                return ResourceManager.GetString("MaskMediaCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Medieninformationen ähnelt.
        /// </summary>
        public static string MaskMediaInformation {
            get {
                return ResourceManager.GetString("MaskMediaInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abmischung ähnelt.
        /// </summary>
        public static string MaskMixer {
            get {
                return ResourceManager.GetString("MaskMixer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notizen ähnelt.
        /// </summary>
        public static string MaskNote {
            get {
                return ResourceManager.GetString("MaskNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Originaltitel ähnelt.
        /// </summary>
        public static string MaskOriginalTitle {
            get {
                return ResourceManager.GetString("MaskOriginalTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seiten ähnelt.
        /// </summary>
        public static string MaskPages {
            get {
                return ResourceManager.GetString("MaskPages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ort ähnelt.
        /// </summary>
        public static string MaskPlace {
            get {
                return ResourceManager.GetString("MaskPlace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Spieler ähnelt.
        /// </summary>
        public static string MaskPlayer {
            get {
                return ResourceManager.GetString("MaskPlayer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Preis ähnelt.
        /// </summary>
        public static string MaskPrice {
            get {
                return ResourceManager.GetString("MaskPrice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Produzent ähnelt.
        /// </summary>
        public static string MaskProducer {
            get {
                return ResourceManager.GetString("MaskProducer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Produktionsland und -jahr ähnelt.
        /// </summary>
        public static string MaskProduction {
            get {
                return ResourceManager.GetString("MaskProduction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markenschlüssel ähnelt.
        /// </summary>
        public static string MaskProductkey {
            get {
                return ResourceManager.GetString("MaskProductkey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Herausgeber ähnelt.
        /// </summary>
        public static string MaskPublisher {
            get {
                return ResourceManager.GetString("MaskPublisher", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bewertung ähnelt.
        /// </summary>
        public static string MaskRating {
            get {
                return ResourceManager.GetString("MaskRating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ländercode ähnelt.
        /// </summary>
        public static string MaskRegion {
            get {
                return ResourceManager.GetString("MaskRegion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erscheinungsdatum ähnelt.
        /// </summary>
        public static string MaskRelease {
            get {
                return ResourceManager.GetString("MaskRelease", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erscheinungsdatum ähnelt.
        /// </summary>
        public static string MaskReleaseDate {
            get {
                return ResourceManager.GetString("MaskReleaseDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Screenshots hinzufügen ähnelt.
        /// </summary>
        public static string MaskScreenshotsAdd {
            get {
                return ResourceManager.GetString("MaskScreenshotsAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entfernen ähnelt.
        /// </summary>
        public static string MaskScreenshotsRemove {
            get {
                return ResourceManager.GetString("MaskScreenshotsRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gesehen ähnelt.
        /// </summary>
        public static string MaskSeen {
            get {
                return ResourceManager.GetString("MaskSeen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kapitel gelesen ähnelt.
        /// </summary>
        public static string MaskSeenBook {
            get {
                return ResourceManager.GetString("MaskSeenBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Level beendet ähnelt.
        /// </summary>
        public static string MaskSeenGame {
            get {
                return ResourceManager.GetString("MaskSeenGame", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Lieder gehört ähnelt.
        /// </summary>
        public static string MaskSeenMusic {
            get {
                return ResourceManager.GetString("MaskSeenMusic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Kapitel angeschaut ähnelt.
        /// </summary>
        public static string MaskSeenSoftware {
            get {
                return ResourceManager.GetString("MaskSeenSoftware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Track-Name ähnelt.
        /// </summary>
        public static string MaskSongName {
            get {
                return ResourceManager.GetString("MaskSongName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Songs ähnelt.
        /// </summary>
        public static string MaskSongs {
            get {
                return ResourceManager.GetString("MaskSongs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zeit ähnelt.
        /// </summary>
        public static string MaskSongTime {
            get {
                return ResourceManager.GetString("MaskSongTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Quelle ähnelt.
        /// </summary>
        public static string MaskSource {
            get {
                return ResourceManager.GetString("MaskSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Besetzung/Stab ähnelt.
        /// </summary>
        public static string MaskStaff {
            get {
                return ResourceManager.GetString("MaskStaff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Firma ähnelt.
        /// </summary>
        public static string MaskStudio {
            get {
                return ResourceManager.GetString("MaskStudio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Details ähnelt.
        /// </summary>
        public static string MaskSubHeaderDetails {
            get {
                return ResourceManager.GetString("MaskSubHeaderDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Untertitel ähnelt.
        /// </summary>
        public static string MaskSubtitles {
            get {
                return ResourceManager.GetString("MaskSubtitles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string MaskSummary {
            get {
                return ResourceManager.GetString("MaskSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die System ähnelt.
        /// </summary>
        public static string MaskSystem {
            get {
                return ResourceManager.GetString("MaskSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemvoraussetzungen ähnelt.
        /// </summary>
        public static string MaskSystemReq {
            get {
                return ResourceManager.GetString("MaskSystemReq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cheats ähnelt.
        /// </summary>
        public static string MaskTabHeaderCheats {
            get {
                return ResourceManager.GetString("MaskTabHeaderCheats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Inhalt ähnelt.
        /// </summary>
        public static string MaskTabHeaderContent {
            get {
                return ResourceManager.GetString("MaskTabHeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Allgemein ähnelt.
        /// </summary>
        public static string MaskTabHeaderGeneral {
            get {
                return ResourceManager.GetString("MaskTabHeaderGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import ähnelt.
        /// </summary>
        public static string MaskTabHeaderImport {
            get {
                return ResourceManager.GetString("MaskTabHeaderImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Notizen ähnelt.
        /// </summary>
        public static string MaskTabHeaderMarks {
            get {
                return ResourceManager.GetString("MaskTabHeaderMarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Medium ähnelt.
        /// </summary>
        public static string MaskTabHeaderMedium {
            get {
                return ResourceManager.GetString("MaskTabHeaderMedium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Marks ähnelt.
        /// </summary>
        public static string MaskTabHeaderMediumBook {
            get {
                return ResourceManager.GetString("MaskTabHeaderMediumBook", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eigentumsrecht ähnelt.
        /// </summary>
        public static string MaskTabHeaderOwnership {
            get {
                return ResourceManager.GetString("MaskTabHeaderOwnership", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Screenshots ähnelt.
        /// </summary>
        public static string MaskTabHeaderScreenshots {
            get {
                return ResourceManager.GetString("MaskTabHeaderScreenshots", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Songs ähnelt.
        /// </summary>
        public static string MaskTabHeaderSonglist {
            get {
                return ResourceManager.GetString("MaskTabHeaderSonglist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Titel ähnelt.
        /// </summary>
        public static string MaskTitle {
            get {
                return ResourceManager.GetString("MaskTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Trailer ähnelt.
        /// </summary>
        public static string MaskTrailer {
            get {
                return ResourceManager.GetString("MaskTrailer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Übersetzer ähnelt.
        /// </summary>
        public static string MaskTranslator {
            get {
                return ResourceManager.GetString("MaskTranslator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Version ähnelt.
        /// </summary>
        public static string MaskVersion {
            get {
                return ResourceManager.GetString("MaskVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Video-Link ähnelt.
        /// </summary>
        public static string MaskVideoLink {
            get {
                return ResourceManager.GetString("MaskVideoLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webseite ähnelt.
        /// </summary>
        public static string MaskWebsite {
            get {
                return ResourceManager.GetString("MaskWebsite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jahr ähnelt.
        /// </summary>
        public static string MaskYear {
            get {
                return ResourceManager.GetString("MaskYear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktualisierung ähnelt.
        /// </summary>
        public static string MenuUpdate {
            get {
                return ResourceManager.GetString("MenuUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Audio-CD kann über dieses Produkt nicht ausgelesen werden. Möchten Sie fortfahren? ähnelt.
        /// </summary>
        public static string MessageBoxCannotReadCD {
            get {
                return ResourceManager.GetString("MessageBoxCannotReadCD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Löschen ähnelt.
        /// </summary>
        public static string MessageBoxCaptionDelete {
            get {
                return ResourceManager.GetString("MessageBoxCaptionDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beenden ähnelt.
        /// </summary>
        public static string MessageBoxCaptionExitProgram {
            get {
                return ResourceManager.GetString("MessageBoxCaptionExitProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei erzeugen / überschreiben ähnelt.
        /// </summary>
        public static string MessageBoxCaptionFileWarning {
            get {
                return ResourceManager.GetString("MessageBoxCaptionFileWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Importieren ähnelt.
        /// </summary>
        public static string MessageBoxCaptionImport {
            get {
                return ResourceManager.GetString("MessageBoxCaptionImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ladefehler ähnelt.
        /// </summary>
        public static string MessageBoxCaptionLoadError {
            get {
                return ResourceManager.GetString("MessageBoxCaptionLoadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Datenbank ähnelt.
        /// </summary>
        public static string MessageBoxCaptionNewDatadase {
            get {
                return ResourceManager.GetString("MessageBoxCaptionNewDatadase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank öffnen ähnelt.
        /// </summary>
        public static string MessageBoxCaptionOpenFileError {
            get {
                return ResourceManager.GetString("MessageBoxCaptionOpenFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fehler: Ungenügend Speicher verfügbar! ähnelt.
        /// </summary>
        public static string MessageBoxCaptionOutOfMemory {
            get {
                return ResourceManager.GetString("MessageBoxCaptionOutOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank wird gesichert... ähnelt.
        /// </summary>
        public static string MessageBoxCaptionSaveError {
            get {
                return ResourceManager.GetString("MessageBoxCaptionSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die CD-ROM ist nicht eingelegt, nicht lesbar oder es trat ein unbekannter Fehler auf (s. Help Datei). ähnelt.
        /// </summary>
        public static string MessageBoxCDNotReady {
            get {
                return ResourceManager.GetString("MessageBoxCDNotReady", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Soll der ausgewählte Eintrag wirklich gelöscht werden? ähnelt.
        /// </summary>
        public static string MessageBoxDelete {
            get {
                return ResourceManager.GetString("MessageBoxDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Verzeichnis existiert nicht ähnelt.
        /// </summary>
        public static string MessageBoxErrorDirectory {
            get {
                return ResourceManager.GetString("MessageBoxErrorDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Hilfe-Handbuch konnte nicht gefunden werden. Bitte Software deinstallieren und neu installieren. ähnelt.
        /// </summary>
        public static string MessageBoxErrorHelpFile {
            get {
                return ResourceManager.GetString("MessageBoxErrorHelpFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Import-Datei ist nicht im richtigen Format oder die Trennung der Daten ist falsch. ähnelt.
        /// </summary>
        public static string MessageBoxErrorImport {
            get {
                return ResourceManager.GetString("MessageBoxErrorImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Datei hat nicht das richtige Format. ähnelt.
        /// </summary>
        public static string MessageBoxErrorImportStructure {
            get {
                return ResourceManager.GetString("MessageBoxErrorImportStructure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim Lesevorgang der Datei ist ein Fehler aufgetreten! ähnelt.
        /// </summary>
        public static string MessageBoxErrorOccured {
            get {
                return ResourceManager.GetString("MessageBoxErrorOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Leider pasten so viele Bilder nicht in den Speicher. Bitte schließen sie andere Anwendungen. ähnelt.
        /// </summary>
        public static string MessageBoxErrorOutOfMemory {
            get {
                return ResourceManager.GetString("MessageBoxErrorOutOfMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sind Sie sich sicher dass Sie aus dem Programm aussteigen wollen? ähnelt.
        /// </summary>
        public static string MessageBoxExitProgram {
            get {
                return ResourceManager.GetString("MessageBoxExitProgram", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie die offene Datenbankdatei schließen und eine neue Datenbank erstellen? Alle ungesicherten Daten gehen dabei verloren ähnelt.
        /// </summary>
        public static string MessageBoxNewDatabase {
            get {
                return ResourceManager.GetString("MessageBoxNewDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der Öffnung der Datei ist ein Fehler aufgetreten! Die Datei wird möglicherweise von einem anderen Programm verwendet. ähnelt.
        /// </summary>
        public static string MessageBoxOpenFileError {
            get {
                return ResourceManager.GetString("MessageBoxOpenFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten Sie wirklich eine andere Datenbank öffnen. Alle Daten im geöffneten Programm gehen dabei verloren und müssen gesichert werden. ähnelt.
        /// </summary>
        public static string MessageBoxOpenFileWarning {
            get {
                return ResourceManager.GetString("MessageBoxOpenFileWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückgabe eines Item ähnelt.
        /// </summary>
        public static string MessageBoxPersonBackItem {
            get {
                return ResourceManager.GetString("MessageBoxPersonBackItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Entleihung beenden ähnelt.
        /// </summary>
        public static string MessageBoxPersonBackItemCaption {
            get {
                return ResourceManager.GetString("MessageBoxPersonBackItemCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Möchten die ausgewählte Person wirklich aus dem Datensatz löschen? ähnelt.
        /// </summary>
        public static string MessageBoxPersonDelete {
            get {
                return ResourceManager.GetString("MessageBoxPersonDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Person löschen ähnelt.
        /// </summary>
        public static string MessageBoxPersonDeleteCaption {
            get {
                return ResourceManager.GetString("MessageBoxPersonDeleteCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bei der letzten Speicherung ist ein Fehler aufgetreten. Auf dem gewünschten Datenträger ist kein ausreichender Speicherplatz vorhanden. Möchten Sie trotzdem weiterarbeiten? ähnelt.
        /// </summary>
        public static string MessageBoxSaveOutOfDiskSpaceError {
            get {
                return ResourceManager.GetString("MessageBoxSaveOutOfDiskSpaceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bestehendes Laufwerk für spezielle Aufgaben wurde nicht gefunden (Wiedergabe Audio-CD). ähnelt.
        /// </summary>
        public static string MessageBoxUnableCDDrive {
            get {
                return ResourceManager.GetString("MessageBoxUnableCDDrive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die maximale Anzahl an Bildern für die nicht registrierte Version ist erreicht. ähnelt.
        /// </summary>
        public static string MessageBoxUnregisteredMax {
            get {
                return ResourceManager.GetString("MessageBoxUnregisteredMax", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die ungültige Aktion ähnelt.
        /// </summary>
        public static string MessageBoxUnregisteredMaxCaption {
            get {
                return ResourceManager.GetString("MessageBoxUnregisteredMaxCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Umwandlung ähnelt.
        /// </summary>
        public static string Migration {
            get {
                return ResourceManager.GetString("Migration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Titel ähnelt.
        /// </summary>
        public static string ModelTitle {
            get {
                return ResourceManager.GetString("ModelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Filme ähnelt.
        /// </summary>
        public static string Movies {
            get {
                return ResourceManager.GetString("Movies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Musik ähnelt.
        /// </summary>
        public static string Music {
            get {
                return ResourceManager.GetString("Music", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Navigationsbereich ähnelt.
        /// </summary>
        public static string NavigationPane {
            get {
                return ResourceManager.GetString("NavigationPane", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nein ähnelt.
        /// </summary>
        public static string no {
            get {
                return ResourceManager.GetString("no", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Reihenfolge ähnelt.
        /// </summary>
        public static string Numbering {
            get {
                return ResourceManager.GetString("Numbering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ok ähnelt.
        /// </summary>
        public static string Ok {
            get {
                return ResourceManager.GetString("Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die unbekannt ähnelt.
        /// </summary>
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anzahl ähnelt.
        /// </summary>
        public static string OutlookBarCount {
            get {
                return ResourceManager.GetString("OutlookBarCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suchen ähnelt.
        /// </summary>
        public static string OutlookBarSearch {
            get {
                return ResourceManager.GetString("OutlookBarSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Person ähnelt.
        /// </summary>
        public static string Person {
            get {
                return ResourceManager.GetString("Person", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Person löschen ähnelt.
        /// </summary>
        public static string PersonDelete {
            get {
                return ResourceManager.GetString("PersonDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Rückgabe eines Item ähnelt.
        /// </summary>
        public static string PersonDeleteItem {
            get {
                return ResourceManager.GetString("PersonDeleteItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Details ähnelt.
        /// </summary>
        public static string PersonDetails {
            get {
                return ResourceManager.GetString("PersonDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die verliehene Artikel ähnelt.
        /// </summary>
        public static string PersonLoanedArticles {
            get {
                return ResourceManager.GetString("PersonLoanedArticles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adresse ähnelt.
        /// </summary>
        public static string PersonMaskAdress {
            get {
                return ResourceManager.GetString("PersonMaskAdress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Name ähnelt.
        /// </summary>
        public static string PersonMaskFirst {
            get {
                return ResourceManager.GetString("PersonMaskFirst", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Mail ähnelt.
        /// </summary>
        public static string PersonMaskMail {
            get {
                return ResourceManager.GetString("PersonMaskMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Vorname ähnelt.
        /// </summary>
        public static string PersonMaskName {
            get {
                return ResourceManager.GetString("PersonMaskName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Telefon ähnelt.
        /// </summary>
        public static string PersonMaskPhone {
            get {
                return ResourceManager.GetString("PersonMaskPhone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Person ähnelt.
        /// </summary>
        public static string PersonNewPerson {
            get {
                return ResourceManager.GetString("PersonNewPerson", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Amazon ähnelt.
        /// </summary>
        public static string PreferencesAmazon {
            get {
                return ResourceManager.GetString("PreferencesAmazon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Nach Aktualisierungen auf der Mediabase-Webseite suchen ähnelt.
        /// </summary>
        public static string PreferencesCheckUpdate {
            get {
                return ResourceManager.GetString("PreferencesCheckUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Höhe ähnelt.
        /// </summary>
        public static string PreferencesCoverViewSizeHeight {
            get {
                return ResourceManager.GetString("PreferencesCoverViewSizeHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansichtsformat im Kachel-Modus ähnelt.
        /// </summary>
        public static string PreferencesCoverViewSizeTile {
            get {
                return ResourceManager.GetString("PreferencesCoverViewSizeTile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Breite ähnelt.
        /// </summary>
        public static string PreferencesCoverViewSizeWidth {
            get {
                return ResourceManager.GetString("PreferencesCoverViewSizeWidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiendungen ähnelt.
        /// </summary>
        public static string PreferencesMediaFileEnding {
            get {
                return ResourceManager.GetString("PreferencesMediaFileEnding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateinutzung ähnelt.
        /// </summary>
        public static string PreferencesMediaFileUsage {
            get {
                return ResourceManager.GetString("PreferencesMediaFileUsage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Titel anzeigen ähnelt.
        /// </summary>
        public static string PreferencesShowCoverTitle {
            get {
                return ResourceManager.GetString("PreferencesShowCoverTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank, Erweiterungen ähnelt.
        /// </summary>
        public static string PreferencesStandardOptions {
            get {
                return ResourceManager.GetString("PreferencesStandardOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüfung auf Existenz ähnelt.
        /// </summary>
        public static string PreferencesValidateFileExist {
            get {
                return ResourceManager.GetString("PreferencesValidateFileExist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansichts-Laufwerke ähnelt.
        /// </summary>
        public static string PreferencesViewDrive {
            get {
                return ResourceManager.GetString("PreferencesViewDrive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Schriftarten ähnelt.
        /// </summary>
        public static string PreferencesViewFont {
            get {
                return ResourceManager.GetString("PreferencesViewFont", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die versteckte Ordner ähnelt.
        /// </summary>
        public static string PreferencesViewHiddenFolder {
            get {
                return ResourceManager.GetString("PreferencesViewHiddenFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sprache ähnelt.
        /// </summary>
        public static string PreferencesViewLanguage {
            get {
                return ResourceManager.GetString("PreferencesViewLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überschreibung des aktuellen Software-Archivs ähnelt.
        /// </summary>
        public static string PreferencesViewOverwrite {
            get {
                return ResourceManager.GetString("PreferencesViewOverwrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string PreferencesViewPrefTitle {
            get {
                return ResourceManager.GetString("PreferencesViewPrefTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Markieren Sie die Daten die bei neuen Datensätzen mit identischen Daten gefüllt werden sollen. ähnelt.
        /// </summary>
        public static string PreferencesViewSelectMemberInfo {
            get {
                return ResourceManager.GetString("PreferencesViewSelectMemberInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenquellen ähnelt.
        /// </summary>
        public static string PreferencesViewSources {
            get {
                return ResourceManager.GetString("PreferencesViewSources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Systemordner ähnelt.
        /// </summary>
        public static string PreferencesViewSystemFolder {
            get {
                return ResourceManager.GetString("PreferencesViewSystemFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiüberprüfung ähnelt.
        /// </summary>
        public static string PreferencesViewTabFileScan {
            get {
                return ResourceManager.GetString("PreferencesViewTabFileScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen ähnelt.
        /// </summary>
        public static string PreferencesViewTabGeneral {
            get {
                return ResourceManager.GetString("PreferencesViewTabGeneral", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Import ähnelt.
        /// </summary>
        public static string PreferencesViewTabImport {
            get {
                return ResourceManager.GetString("PreferencesViewTabImport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Daten ähnelt.
        /// </summary>
        public static string PreferencesViewTagData {
            get {
                return ResourceManager.GetString("PreferencesViewTagData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateien ähnelt.
        /// </summary>
        public static string PreferencesViewTagDataFile {
            get {
                return ResourceManager.GetString("PreferencesViewTagDataFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Titel aus Dateinamen ähnelt.
        /// </summary>
        public static string PreferencesViewTagDataFilename {
            get {
                return ResourceManager.GetString("PreferencesViewTagDataFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die 'The' im Titel beachten ähnelt.
        /// </summary>
        public static string PreferencesViewTagDataSkip {
            get {
                return ResourceManager.GetString("PreferencesViewTagDataSkip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hintergrundbilder ähnelt.
        /// </summary>
        public static string PreferencesViewThemes {
            get {
                return ResourceManager.GetString("PreferencesViewThemes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansicht ähnelt.
        /// </summary>
        public static string PreferencesViewView {
            get {
                return ResourceManager.GetString("PreferencesViewView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Webseiten ähnelt.
        /// </summary>
        public static string PreferencesViewWebsources {
            get {
                return ResourceManager.GetString("PreferencesViewWebsources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Xbox Gamertag ähnelt.
        /// </summary>
        public static string PreferencesViewXboxGamertag {
            get {
                return ResourceManager.GetString("PreferencesViewXboxGamertag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Drucken ähnelt.
        /// </summary>
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Druckansicht ähnelt.
        /// </summary>
        public static string PrintPreview {
            get {
                return ResourceManager.GetString("PrintPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fortschritt ähnelt.
        /// </summary>
        public static string Progress {
            get {
                return ResourceManager.GetString("Progress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datei-Informationen ähnelt.
        /// </summary>
        public static string PropertiesView {
            get {
                return ResourceManager.GetString("PropertiesView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erzeugt am ähnelt.
        /// </summary>
        public static string PropertiesViewCreatedOn {
            get {
                return ResourceManager.GetString("PropertiesViewCreatedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Erzeuger ähnelt.
        /// </summary>
        public static string PropertiesViewCreator {
            get {
                return ResourceManager.GetString("PropertiesViewCreator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beschreibung ähnelt.
        /// </summary>
        public static string PropertiesViewDescription {
            get {
                return ResourceManager.GetString("PropertiesViewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dateiname ähnelt.
        /// </summary>
        public static string PropertiesViewFilename {
            get {
                return ResourceManager.GetString("PropertiesViewFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Speichergröße ähnelt.
        /// </summary>
        public static string PropertiesViewMemory {
            get {
                return ResourceManager.GetString("PropertiesViewMemory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Veränderer ähnelt.
        /// </summary>
        public static string PropertiesViewModifiedBy {
            get {
                return ResourceManager.GetString("PropertiesViewModifiedBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Modifiziert am ähnelt.
        /// </summary>
        public static string PropertiesViewModifiedOn {
            get {
                return ResourceManager.GetString("PropertiesViewModifiedOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrieren ähnelt.
        /// </summary>
        public static string Register {
            get {
                return ResourceManager.GetString("Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrierung ähnelt.
        /// </summary>
        public static string RegistrationFeatureCaption {
            get {
                return ResourceManager.GetString("RegistrationFeatureCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Testen Sie alle Möglichkeiten unserer Programme und Sie werden sehen, dass es sich lohnt dieses Programm zu registrieren. Mit einer Registierung wird unser Projekt unterstützt und Sie helfen auch uns dieses Produkt auszubauen, zu verbessern und möglichst noch weiter interessante Details einzupflegen. Auf diese Weise helfen Sie uns Ihnen die bestmögliche Software anzubieten. In Zeiten der Piraterie muss es jedem Software-Hersteller erlaubt sein, sich gegen dies zu wehren, auch wenn es schwer ist, gegen den weiltweiten Trend durchzukommen. ähnelt.
        /// </summary>
        public static string RegistrationFeatureDescribtion {
            get {
                return ResourceManager.GetString("RegistrationFeatureDescribtion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Internet-Verbindung erforderlich ähnelt.
        /// </summary>
        public static string RegistrationFeatureInternet {
            get {
                return ResourceManager.GetString("RegistrationFeatureInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stoppen Sie Piraterie. Bitte kaufen Sie diese Software und unterstützen das Hersteller-Team. Wir brauchen keine Hacker und Gauner. Drucken Sie oben auf Kaufen, um ein großartiges Team in seiner weiteren Entwickung zu unterstützen. ähnelt.
        /// </summary>
        public static string RegistrationFeaturePiracy {
            get {
                return ResourceManager.GetString("RegistrationFeaturePiracy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrieren ähnelt.
        /// </summary>
        public static string RegistrationFeatureStatus {
            get {
                return ResourceManager.GetString("RegistrationFeatureStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die wird aktiviert die Software... ähnelt.
        /// </summary>
        public static string RegistrationFeatureStatusActivating {
            get {
                return ResourceManager.GetString("RegistrationFeatureStatusActivating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktivierung der Registration ist mit dem Ergebnis gescheitert ähnelt.
        /// </summary>
        public static string RegistrationFeatureStatusFailed {
            get {
                return ResourceManager.GetString("RegistrationFeatureStatusFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben anscheind keine funktionierende Internetverbindung ein. ähnelt.
        /// </summary>
        public static string RegistrationFeatureStatusFailedReasonInternet {
            get {
                return ResourceManager.GetString("RegistrationFeatureStatusFailedReasonInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wegen einer ungewöhnlich hohen Aktivierung der Registrationsnummer auf mehrerer Rechner, wurde der Registrationsschlüssel für weitere Registierungen ausgesetzt. Bitte kontaktieren Sie unseren Support. Vielen Dank für Ihr Verständnis. ähnelt.
        /// </summary>
        public static string RegistrationFeatureStatusFailedReasonTooOften {
            get {
                return ResourceManager.GetString("RegistrationFeatureStatusFailedReasonTooOften", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Der Key wurde erfolgreich aktiviert. ähnelt.
        /// </summary>
        public static string RegistrationFeatureStatusSuccess {
            get {
                return ResourceManager.GetString("RegistrationFeatureStatusSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software ähnelt.
        /// </summary>
        public static string RegistrationInfo {
            get {
                return ResourceManager.GetString("RegistrationInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software macht nicht den Eindruck als wenn sie registriert wäre. ähnelt.
        /// </summary>
        public static string RegistrationInfoEmpty {
            get {
                return ResourceManager.GetString("RegistrationInfoEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Beim letzten Update auf diese Software ist ein Lizenzproblem der letzten Installation aufgetretet. Bitte aktualisieren Sie diese Software erneut. ähnelt.
        /// </summary>
        public static string RegistrationInfoLicenced {
            get {
                return ResourceManager.GetString("RegistrationInfoLicenced", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software ist registriert. ähnelt.
        /// </summary>
        public static string RegistrationInfoRegistered {
            get {
                return ResourceManager.GetString("RegistrationInfoRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software benutzt den Trial-Modus. ähnelt.
        /// </summary>
        public static string RegistrationInfoTrial {
            get {
                return ResourceManager.GetString("RegistrationInfoTrial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Dieses Programm hat leichte Probleme beim ermitteln des Registrierungsstatus. Bitte aktualisieren Sie diese Software erneut. ähnelt.
        /// </summary>
        public static string RegistrationInfoTrouble {
            get {
                return ResourceManager.GetString("RegistrationInfoTrouble", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datensätze von der Audio-CD gefunden ähnelt.
        /// </summary>
        public static string Scan_MusicCollection {
            get {
                return ResourceManager.GetString("Scan_MusicCollection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Prüfung am Computer ähnelt.
        /// </summary>
        public static string ScanComputer {
            get {
                return ResourceManager.GetString("ScanComputer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die AVI-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_AVI {
            get {
                return ResourceManager.GetString("ScanComputer_AVI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Microsoft Word-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_DOC {
            get {
                return ResourceManager.GetString("ScanComputer_DOC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Überprüfe folgende Datei-Formate ähnelt.
        /// </summary>
        public static string ScanComputer_FileFormats {
            get {
                return ResourceManager.GetString("ScanComputer_FileFormats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MKV-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_MKV {
            get {
                return ResourceManager.GetString("ScanComputer_MKV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MP3-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_MP3 {
            get {
                return ResourceManager.GetString("ScanComputer_MP3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die MP4-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_MP4 {
            get {
                return ResourceManager.GetString("ScanComputer_MP4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die OGG Vorbis-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_OGG {
            get {
                return ResourceManager.GetString("ScanComputer_OGG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Adobe PDF-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_PDF {
            get {
                return ResourceManager.GetString("ScanComputer_PDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suche nach ähnlichen Dateien im Archiv ähnelt.
        /// </summary>
        public static string ScanComputer_Similiar {
            get {
                return ResourceManager.GetString("ScanComputer_Similiar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Unterverzeichnisse einschliessen ähnelt.
        /// </summary>
        public static string ScanComputer_Subfolders {
            get {
                return ResourceManager.GetString("ScanComputer_Subfolders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Datenbank um Informationen ergänzen ähnelt.
        /// </summary>
        public static string ScanComputer_UpdateDB {
            get {
                return ResourceManager.GetString("ScanComputer_UpdateDB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Windows Media Audio (WMA)-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_WMA {
            get {
                return ResourceManager.GetString("ScanComputer_WMA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Windows Media Video (WMV)-Dateien ähnelt.
        /// </summary>
        public static string ScanComputer_WMV {
            get {
                return ResourceManager.GetString("ScanComputer_WMV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suchergebnisse ähnelt.
        /// </summary>
        public static string ScanResult {
            get {
                return ResourceManager.GetString("ScanResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ergebnisliste ähnelt.
        /// </summary>
        public static string ScanView_Results {
            get {
                return ResourceManager.GetString("ScanView_Results", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suchen ähnelt.
        /// </summary>
        public static string SearchRemove {
            get {
                return ResourceManager.GetString("SearchRemove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suchergebnisse ähnelt.
        /// </summary>
        public static string SearchResults {
            get {
                return ResourceManager.GetString("SearchResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Programm-Produktinformation wurden erfolgreich importiert ähnelt.
        /// </summary>
        public static string SetsImported {
            get {
                return ResourceManager.GetString("SetsImported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Anmelden ähnelt.
        /// </summary>
        public static string SocialConnect {
            get {
                return ResourceManager.GetString("SocialConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ausgewählte Newsfeeds Online löschen ähnelt.
        /// </summary>
        public static string SocialConnectDelete {
            get {
                return ResourceManager.GetString("SocialConnectDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gewähltes Medium auf der Webseite veröffentlichen ähnelt.
        /// </summary>
        public static string SocialConnectUpload {
            get {
                return ResourceManager.GetString("SocialConnectUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software ähnelt.
        /// </summary>
        public static string Software {
            get {
                return ResourceManager.GetString("Software", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aufsteigend ähnelt.
        /// </summary>
        public static string SortAscending {
            get {
                return ResourceManager.GetString("SortAscending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Absteigend ähnelt.
        /// </summary>
        public static string SortDescending {
            get {
                return ResourceManager.GetString("SortDescending", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wählen ähnelt.
        /// </summary>
        public static string StatisticSelect {
            get {
                return ResourceManager.GetString("StatisticSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Stil ähnelt.
        /// </summary>
        public static string Style {
            get {
                return ResourceManager.GetString("Style", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Information ähnelt.
        /// </summary>
        public static string TitleInformation {
            get {
                return ResourceManager.GetString("TitleInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hoch ähnelt.
        /// </summary>
        public static string Up {
            get {
                return ResourceManager.GetString("Up", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Authentifizieren ähnelt.
        /// </summary>
        public static string UpdateAuthorization {
            get {
                return ResourceManager.GetString("UpdateAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Fenster ähnelt.
        /// </summary>
        public static string UpdateInformation {
            get {
                return ResourceManager.GetString("UpdateInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Eine neue Version ist vorhanden. ähnelt.
        /// </summary>
        public static string UpdateNewVersion {
            get {
                return ResourceManager.GetString("UpdateNewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update der Software auf ver. startet ... ähnelt.
        /// </summary>
        public static string UpdateNewVersionDownload {
            get {
                return ResourceManager.GetString("UpdateNewVersionDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update der Software auf ver. fehlgeschlagen ähnelt.
        /// </summary>
        public static string UpdateNewVersionFailed {
            get {
                return ResourceManager.GetString("UpdateNewVersionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Neue Version ähnelt.
        /// </summary>
        public static string UpdateNewVersionNewVersion {
            get {
                return ResourceManager.GetString("UpdateNewVersionNewVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Oem Zusatz ähnelt.
        /// </summary>
        public static string UpdateNewVersionOEM {
            get {
                return ResourceManager.GetString("UpdateNewVersionOEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Aktuelle Version ähnelt.
        /// </summary>
        public static string UpdateNewVersionOldVersion {
            get {
                return ResourceManager.GetString("UpdateNewVersionOldVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software ähnelt.
        /// </summary>
        public static string UpdateNewVersionPiracy {
            get {
                return ResourceManager.GetString("UpdateNewVersionPiracy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Update vorbereiten ähnelt.
        /// </summary>
        public static string UpdateNewVersionProceed {
            get {
                return ResourceManager.GetString("UpdateNewVersionProceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Status ähnelt.
        /// </summary>
        public static string UpdateNewVersionReason {
            get {
                return ResourceManager.GetString("UpdateNewVersionReason", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrierungsnummer für Upgrade verfügbar ähnelt.
        /// </summary>
        public static string UpdateNewVersionUpdateAllowed {
            get {
                return ResourceManager.GetString("UpdateNewVersionUpdateAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Registrierungsnummer nicht verfügbar ähnelt.
        /// </summary>
        public static string UpdateNewVersionUpdateNotAllowed {
            get {
                return ResourceManager.GetString("UpdateNewVersionUpdateNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie haben bereits die neuste Version installiert. ähnelt.
        /// </summary>
        public static string UpdateNotNeed {
            get {
                return ResourceManager.GetString("UpdateNotNeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Software ist auf dem neusten Stand ähnelt.
        /// </summary>
        public static string UpdateSearch {
            get {
                return ResourceManager.GetString("UpdateSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Attribut darf nicht leer sein. ähnelt.
        /// </summary>
        public static string ValidationErrorFieldEmpty {
            get {
                return ResourceManager.GetString("ValidationErrorFieldEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Attribut muss eine Zahl enthalten ähnelt.
        /// </summary>
        public static string ValidationErrorFieldNumber {
            get {
                return ResourceManager.GetString("ValidationErrorFieldNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Das Attribut muss aus 11 Zeichen und ausschließlich erlaubten Zeichen bestehen. ähnelt.
        /// </summary>
        public static string ValidationErrorFieldYoutube {
            get {
                return ResourceManager.GetString("ValidationErrorFieldYoutube", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ansicht ähnelt.
        /// </summary>
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cover-Ansicht ähnelt.
        /// </summary>
        public static string ViewCoverView {
            get {
                return ResourceManager.GetString("ViewCoverView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zusatzfenster ähnelt.
        /// </summary>
        public static string ViewCubeView {
            get {
                return ResourceManager.GetString("ViewCubeView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Listen-Ansicht ähnelt.
        /// </summary>
        public static string ViewListView {
            get {
                return ResourceManager.GetString("ViewListView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sortieren ähnelt.
        /// </summary>
        public static string ViewSort {
            get {
                return ResourceManager.GetString("ViewSort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Tabellen-Ansicht ähnelt.
        /// </summary>
        public static string ViewTableView {
            get {
                return ResourceManager.GetString("ViewTableView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sofort-Zugriff ähnelt.
        /// </summary>
        public static string ViewToolbar {
            get {
                return ResourceManager.GetString("ViewToolbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die VKontakte ähnelt.
        /// </summary>
        public static string VKontakte {
            get {
                return ResourceManager.GetString("VKontakte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Darf ähnelt.
        /// </summary>
        public static string VKontakteAllowFriends {
            get {
                return ResourceManager.GetString("VKontakteAllowFriends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte geben Sie Ihre Cookie auf dieser Webseite hier ein ähnelt.
        /// </summary>
        public static string VKontakteCookie {
            get {
                return ResourceManager.GetString("VKontakteCookie", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Cookie hier eintragen ähnelt.
        /// </summary>
        public static string VKontakteCookieCaption {
            get {
                return ResourceManager.GetString("VKontakteCookieCaption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gehen Sie auf Ihre Profilseite. Das letzte Element im Pfad ist ihre VKontakte-User-ID. Bitte entfernen Sie nur &apos;id&apos; falls es Ihre nickname ist, wenn es sich um einen numerischen Code handelt. ähnelt.
        /// </summary>
        public static string VKontakteGetID {
            get {
                return ResourceManager.GetString("VKontakteGetID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die User-ID: ähnelt.
        /// </summary>
        public static string VKontakteID {
            get {
                return ResourceManager.GetString("VKontakteID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Diese Funktion ist nicht freigeschaltet! ähnelt.
        /// </summary>
        public static string VKontakteRestriction {
            get {
                return ResourceManager.GetString("VKontakteRestriction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Gruppe ähnelt.
        /// </summary>
        public static string WebsearchBatch {
            get {
                return ResourceManager.GetString("WebsearchBatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie können im unteren Teil der Maske im Gruppenfeld Einträge aus dem aktuell geöffneten Objekt auswählen. Bei der Auswahlmöglichkeit für eine sehr große Anzahl von Einträgen im geöffneten Objekt empfehlen wir die bestehende Auswahl vorher aufzulösen. ähnelt.
        /// </summary>
        public static string WebsearchBatchInfo {
            get {
                return ResourceManager.GetString("WebsearchBatchInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es läuft bereits eine Suche. ähnelt.
        /// </summary>
        public static string WebsearchErrorSearchRunning {
            get {
                return ResourceManager.GetString("WebsearchErrorSearchRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Bitte wählen Sie einen Eintrag aus der Liste. Sofern Sie versehentlich das Fenster schließen, aber die gefundenen Informationen gerne übernehmen wollten, wählen sie diese bitte erneut nach der Portalwahl aus. ähnelt.
        /// </summary>
        public static string WebsearchFreeDBChoose {
            get {
                return ResourceManager.GetString("WebsearchFreeDBChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es liegen mehrere Einträge vor. Sollte der gewünschte Eintrag nicht vorhanden sein, fragen Sie bitte in den Newsgroups nach. ähnelt.
        /// </summary>
        public static string WebsearchFreeDBMultiple {
            get {
                return ResourceManager.GetString("WebsearchFreeDBMultiple", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jene Websuche ähnelt.
        /// </summary>
        public static string WebsearchFreeDBTitle {
            get {
                return ResourceManager.GetString("WebsearchFreeDBTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suche läuft ähnelt.
        /// </summary>
        public static string WebsearchSearchRunning {
            get {
                return ResourceManager.GetString("WebsearchSearchRunning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Abbrechen ähnelt.
        /// </summary>
        public static string WebsearchViewCancel {
            get {
                return ResourceManager.GetString("WebsearchViewCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Websuche starten ähnelt.
        /// </summary>
        public static string WebsearchViewSearchbutton {
            get {
                return ResourceManager.GetString("WebsearchViewSearchbutton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Suche nach ähnelt.
        /// </summary>
        public static string WebsearchViewSearchstring {
            get {
                return ResourceManager.GetString("WebsearchViewSearchstring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Jene Websuche auf Daten im Web ähnelt.
        /// </summary>
        public static string WebsearchViewTitle {
            get {
                return ResourceManager.GetString("WebsearchViewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Seiten ähnelt.
        /// </summary>
        public static string WelcomePage1Pages {
            get {
                return ResourceManager.GetString("WelcomePage1Pages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Danke für die Wahl dieser großartigen Software ähnelt.
        /// </summary>
        public static string WelcomePage1ThankYou {
            get {
                return ResourceManager.GetString("WelcomePage1ThankYou", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wie Sie ahnen können, dies ist als Einführungsseite für diese Software.&lt;br /&gt;&lt;br /&gt;Falls Sie zukünftig diese Einführungsseite nicht sehen möchten, können Sie im Menü &apos;Extras&apos; den Wert ändern. ähnelt.
        /// </summary>
        public static string WelcomePage1Welcome {
            get {
                return ResourceManager.GetString("WelcomePage1Welcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Sie sehen auf der linken Seite die Ringe. Hierüber können Sie schnell Ihre Objekte auswählen. Vergrößern / verkleinern Sie die Ansicht über &lt;strong&gt;CTRL+M&lt;/strong&gt;.&lt;br /&gt;&lt;br /&gt;Auf den Bereich auf der linken Seite können Sie mittels STRG + TAB, STRG + Shft + TAB auch über die Tastatur navigieren und dort die Einträge mittels der Cursorpfeiltasten auswählen. ähnelt.
        /// </summary>
        public static string WelcomePage2Categories {
            get {
                return ResourceManager.GetString("WelcomePage2Categories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Die Anzeige kann individuell in den Einstellungen angepasst werden und so z.B. die Ansicht und die Reihenfolge der entsprechenden Medien ändern.  Auf diese Weise ist es ganz einfach möglich auch ohne Text auf die entsprechende Anwendung zuzugreifen. ähnelt.
        /// </summary>
        public static string WelcomePage2LeftPart {
            get {
                return ResourceManager.GetString("WelcomePage2LeftPart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wenn Sie auf einem der Objekte klicken, so wechselt die Ansicht zu einer Liste. Die Werkzeugsymbole in der Mitte der Seite ermöglichen die Interaktion mit den ausgewählten Objekten. &apos;Hinzufügen&apos;, &apos;Detailansicht&apos;, Löschen, Bearbeiten, Kopieren, Drucken und Suchen bzw. Sortieren sind nur einige davon. Die Farben können je nach Anpassung und Projekt anders ausfallen und unterschiedlich angezeigt sein. ähnelt.
        /// </summary>
        public static string WelcomePage3Toolbar {
            get {
                return ResourceManager.GetString("WelcomePage3Toolbar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Darüber hinaus gibt es die Suche---Suchbegriff eintragen, Return drücken ---, um in Ihren verschiedenen Objekten zu Suchen. Die gefundenen Ergebnisse werden angezeigt. Außerdem haben Sie die Möglichkeit über die Tastatur mit &lt;strong&gt;STRG+1&lt;/strong&gt; bis &lt;strong&gt;STRG:+5&lt;/strong&gt; in den ringförmigen Objektbereichen zu springen. Hilfestellung bieten hier die Zahlen neben den angebotenen Objekten eine entsprechende Richtung an. Die Bereiche &apos;Anzeige&apos;, &apos;Einstellung&apos; und &apos;Hilfe&apos; sind über &lt;strong&gt;Alt&lt;/strong&gt; + &lt;strong&gt;Buchstabe&lt;/strong&gt; zu erreichen. ähnelt.
        /// </summary>
        public static string WelcomePage4Search {
            get {
                return ResourceManager.GetString("WelcomePage4Search", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Einstellungen der Software können über den ersten Punkt direkt im Ring &apos;Anzeige/Einstellungen/Hilfe&apos; verändert werden. ähnelt.
        /// </summary>
        public static string WelcomePage5Preferences {
            get {
                return ResourceManager.GetString("WelcomePage5Preferences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Über den Punkt &apos;Anzeige/Einstellungen/Hilfe&apos; kann auch die Anzeige bzw. der Aufbau der Rings als auch der umgebenen Bereiche geändert werden. Hier ist auch eine Schnellhilfe hinterlegt, welche Kurzdokumentationen auch ohne in das Handbuch zu gehen für den schnellen Wechsel zur Anleitung bietet. Natürlich steht auch die Webseite der Software zu Verfügung ähnelt.
        /// </summary>
        public static string WelcomePage5View {
            get {
                return ResourceManager.GetString("WelcomePage5View", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Hilfe wird über den im Ring &apos;Anzeige\Einstellungen\Hilfe&apos; anwählbaren Bereich zur Verfügung gestellt. Weitere Installation(en) sind nicht notwendig. Falls die Hilfe nicht angezeigt werden kann, überprüfen Sie bitte, ob das Programm mit Administratoren-Rechten gestartet wurde und sich auch die Dateien, wie empfohlen, nicht in einem geschützten Bereich (wie z.B. Programme unter Windows) wie Programme auf der Festplatte befinden. ähnelt.
        /// </summary>
        public static string WelcomePage6Help {
            get {
                return ResourceManager.GetString("WelcomePage6Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Wir wünschen Ihnen frohe Sammel-Freude! &lt;br /&gt;&lt;br /&gt;Hoffentlich gefallen Ihnen die vielen Features, die wir in diese Anwendung eingebracht haben! ähnelt.
        /// </summary>
        public static string WelcomePage6Hope {
            get {
                return ResourceManager.GetString("WelcomePage6Hope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Zur Freischaltung dieses Programms klicken Sie in der Mitte auf das Symbol oder bestellen Sie im Shop. Bitte auch vorher die aktuelle Version der Datenbank sichern , da diese ggf. konvertiert werden muss. ähnelt.
        /// </summary>
        public static string WelcomePage6Register {
            get {
                return ResourceManager.GetString("WelcomePage6Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Ja ähnelt.
        /// </summary>
        public static string yes {
            get {
                return ResourceManager.GetString("yes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die YouTube ähnelt.
        /// </summary>
        public static string YouTubeSearch {
            get {
                return ResourceManager.GetString("YouTubeSearch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sucht eine lokalisierte Zeichenfolge, die Es traten Fehler beim Abrufen der Videos auf. ähnelt.
        /// </summary>
        public static string YouTubeViewError {
            get {
                return ResourceManager.GetString("YouTubeViewError", resourceCulture);
            }
        }
    }
}
