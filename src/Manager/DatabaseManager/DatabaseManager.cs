/*
 * Seeds a DataManager's rating manager with a fixed catalogue of age rating systems.
 * BuildNewDatabase appends twelve rating groups, fills each with its rating labels in a fixed
 * order, and gives every label a logo. The logo bytes come from ConvertImageData, which reads a
 * resource embedded in the assembly of this object's type into a new byte array. Groups and
 * entries are afterwards reached only by list position, so the order of the Add calls is what ties
 * each label to its group and each logo to its label. The DataManager passed in is changed in
 * place and then returned.
 */
namespace MediaBase.Manager.DatabaseManager
{
    using System.IO;
    using MediaBase.Data;
    using MediaBase.Manager.RatingManager;

    /// <summary>
    /// This Database Manager can build a new database
    /// </summary>
    public class DatabaseManager
    {
        /// <summary>
        /// Builds a new database
        /// </summary>
        /// <param name="dataManager">The datamanager on wich the work should be done</param>
        /// <returns>The result of the operation</returns>
        public DataManager BuildNewDatabase(DataManager dataManager)
        {
            // The twelve groups get their indices from the order of these Add calls, and each
            // region below reaches its group by that index: DE-FSK 0, GB-BBFC 1, USA-MPAA 2, then
            // the Game groups 3 to 7, then 8 to 11. This mapping assumes RatingGroups is empty
            // when the method starts; if two groups were already present, index 0 would still
            // point at the first older group and the DE-FSK labels would be added to it. Each
            // group is paired with a newly created Movie or Game object.
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("DE-FSK", new Movie()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("GB-BBFC", new Movie()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("USA-MPAA", new Movie()));

            // These five groups take indices 3 to 7 and are each paired with a new Game.
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("DE-USK", new Game()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("FR-SELL", new Game()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("SP-ADESE", new Game()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("EU-PEGI", new Game()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("JP-CERO", new Game()));

            // AU-OFLC is added twice, with a Movie at index 8 and with a Game at index 9, so its
            // name string alone does not tell the two groups apart; only the paired object and the
            // position do. The list is not sorted by media type: Movie groups sit at 0 to 2, 8 and
            // 11, and Game groups at 3 to 7, 9 and 10.
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("AU-OFLC", new Movie()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("AU-OFLC", new Game()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("USA-ESRB", new Game()));
            dataManager.RatingManager.RatingGroups.Add(new RatingGroup("JP-EIRIN", new Movie()));

            #region DE-FSK
            // Each RatingEntry takes a display label and repeats the owning group's name string.
            // These five calls make RatingEntrys[0] to [4] of group 0, from the age 0 label up to
            // the age 18 label.
            dataManager.RatingManager.RatingGroups[0].RatingEntrys.Add(new RatingEntry("Freigegeben ab 0 Jahren", "DE-FSK"));
            dataManager.RatingManager.RatingGroups[0].RatingEntrys.Add(new RatingEntry("Freigegeben ab 6 Jahren", "DE-FSK"));
            dataManager.RatingManager.RatingGroups[0].RatingEntrys.Add(new RatingEntry("Freigegeben ab 12 Jahren", "DE-FSK"));
            dataManager.RatingManager.RatingGroups[0].RatingEntrys.Add(new RatingEntry("Freigegeben ab 16 Jahren", "DE-FSK"));
            dataManager.RatingManager.RatingGroups[0].RatingEntrys.Add(new RatingEntry("Freigegeben ab 18 Jahren", "DE-FSK"));

            // Logos are set by entry index, so they rely on the Add calls above running first and
            // in the same order. Swapping two Add lines without swapping the matching Logo lines
            // would give each of the two entries the other's image. Each call reads the whole
            // resource into a newly allocated array.
            dataManager.RatingManager.RatingGroups[0].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.600px-FSK_ab_0_logo_Dec_2008.svg.png");
            dataManager.RatingManager.RatingGroups[0].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.600px-FSK_ab_6_logo_Dec_2008.svg.png");
            dataManager.RatingManager.RatingGroups[0].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.600px-FSK_ab_12_logo_Dec_2008.svg.png");
            dataManager.RatingManager.RatingGroups[0].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.600px-FSK_ab_16_logo.svg.png");
            dataManager.RatingManager.RatingGroups[0].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.600px-FSK_ab_18_logo_Dec_2008.svg.png");
            #endregion
            #region GB-BBFC
            // GB-BBFC gets seven entries, so its logo lines below use indices 0 to 6, with "12A"
            // at index 3 between "12" and "15".
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("Universal", "GB-BBFC"));
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("Parental Guidance", "GB-BBFC"));
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("12", "GB-BBFC"));
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("12A", "GB-BBFC"));
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("15", "GB-BBFC"));
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("18", "GB-BBFC"));
            dataManager.RatingManager.RatingGroups[1].RatingEntrys.Add(new RatingEntry("R18", "GB-BBFC"));

            dataManager.RatingManager.RatingGroups[1].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_U.svg.png");
            dataManager.RatingManager.RatingGroups[1].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_PG.svg.png");
            dataManager.RatingManager.RatingGroups[1].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_12.svg.png");
            dataManager.RatingManager.RatingGroups[1].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_12A.svg.png");
            dataManager.RatingManager.RatingGroups[1].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_15.svg.png");
            dataManager.RatingManager.RatingGroups[1].RatingEntrys[5].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_18.svg.png");
            dataManager.RatingManager.RatingGroups[1].RatingEntrys[6].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-BBFC_R18.svg.png");
            #endregion
            #region USA-MPAA
            // "NC-17" is added before "Rated R", so index 3 is NC-17 and index 4 is Rated R. The
            // logo lines below keep that same order, with the Nc-17 image at 3 and the RATED_R
            // image at 4.
            dataManager.RatingManager.RatingGroups[2].RatingEntrys.Add(new RatingEntry("Rated G", "USA-MPAA"));
            dataManager.RatingManager.RatingGroups[2].RatingEntrys.Add(new RatingEntry("Rated PG", "USA-MPAA"));
            dataManager.RatingManager.RatingGroups[2].RatingEntrys.Add(new RatingEntry("Rated PG-13", "USA-MPAA"));
            dataManager.RatingManager.RatingGroups[2].RatingEntrys.Add(new RatingEntry("NC-17", "USA-MPAA"));
            dataManager.RatingManager.RatingGroups[2].RatingEntrys.Add(new RatingEntry("Rated R", "USA-MPAA"));

            dataManager.RatingManager.RatingGroups[2].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-RATED_G.svg.png");
            dataManager.RatingManager.RatingGroups[2].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-RATED_PG.svg.png");
            dataManager.RatingManager.RatingGroups[2].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-RATED_PG-13.svg.png");
            dataManager.RatingManager.RatingGroups[2].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-Nc-17.svg.png");
            dataManager.RatingManager.RatingGroups[2].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-RATED_R.svg.png");
            #endregion
            #region DE-USK
            // DE-USK, at index 3, is the first Game group. Its labels for ages 6 to 18 have the
            // same wording as DE-FSK's, but its first label differs, and it keeps its own five
            // logos.
            dataManager.RatingManager.RatingGroups[3].RatingEntrys.Add(new RatingEntry("Freigegeben ohne Altersbeschränkung", "DE-USK"));
            dataManager.RatingManager.RatingGroups[3].RatingEntrys.Add(new RatingEntry("Freigegeben ab 6 Jahren", "DE-USK"));
            dataManager.RatingManager.RatingGroups[3].RatingEntrys.Add(new RatingEntry("Freigegeben ab 12 Jahren", "DE-USK"));
            dataManager.RatingManager.RatingGroups[3].RatingEntrys.Add(new RatingEntry("Freigegeben ab 16 Jahren", "DE-USK"));
            dataManager.RatingManager.RatingGroups[3].RatingEntrys.Add(new RatingEntry("Freigegeben ab 18 Jahren", "DE-USK"));

            dataManager.RatingManager.RatingGroups[3].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-USK0_neu2.svg.png");
            dataManager.RatingManager.RatingGroups[3].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-USK6_neu2.svg.png");
            dataManager.RatingManager.RatingGroups[3].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-USK12_neu2.svg.png");
            dataManager.RatingManager.RatingGroups[3].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-USK16_neu2.svg.png");
            dataManager.RatingManager.RatingGroups[3].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-USK18_neu2.svg.png");
            #endregion
            #region FR-SELL
            // FR-SELL has four entries, so its logo indices run 0 to 3. Its logos are GIF
            // resources rather than PNG; ConvertImageData only copies bytes and does not look at
            // the format, so the file type makes no difference to how they are loaded.
            dataManager.RatingManager.RatingGroups[4].RatingEntrys.Add(new RatingEntry("pour tous publics", "FR-SELL"));
            dataManager.RatingManager.RatingGroups[4].RatingEntrys.Add(new RatingEntry("déconseillé aux moins de 12 ans", "FR-SELL"));
            dataManager.RatingManager.RatingGroups[4].RatingEntrys.Add(new RatingEntry("public adulte - déconseillé aux moins de 16 ans", "FR-SELL"));
            dataManager.RatingManager.RatingGroups[4].RatingEntrys.Add(new RatingEntry("interdit aux moins de 18 ans", "FR-SELL"));

            dataManager.RatingManager.RatingGroups[4].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.sell_ptpr1wj.gif");
            dataManager.RatingManager.RatingGroups[4].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.sell_12j47j.gif");
            dataManager.RatingManager.RatingGroups[4].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.sell_16n250.gif");
            dataManager.RatingManager.RatingGroups[4].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.sell_18d088.gif");
            #endregion
            #region SP-ADESE
            // SP-ADESE also has four entries, indices 0 to 3, and its logos are JPEG resources.
            dataManager.RatingManager.RatingGroups[5].RatingEntrys.Add(new RatingEntry("Apto para todos los públicos", "SP-ADESE"));
            dataManager.RatingManager.RatingGroups[5].RatingEntrys.Add(new RatingEntry("No recomendado para menores de 13 años", "SP-ADESE"));
            dataManager.RatingManager.RatingGroups[5].RatingEntrys.Add(new RatingEntry("No recomendado para menores de 16 años", "SP-ADESE"));
            dataManager.RatingManager.RatingGroups[5].RatingEntrys.Add(new RatingEntry("No recomendado para menores de 18 años", "SP-ADESE"));

            dataManager.RatingManager.RatingGroups[5].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.120px-adese_tpt1jb.jpg");
            dataManager.RatingManager.RatingGroups[5].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.120px-adese_13x0lq.jpg");
            dataManager.RatingManager.RatingGroups[5].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.120px-adese_16z3wn.jpg");
            dataManager.RatingManager.RatingGroups[5].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.120px-adese_18e158.jpg");
            #endregion
            #region EU-PEGI
            // EU-PEGI has seven entries, PEGI 3 at index 0 through PEGI 18 at index 6, and the
            // seven logo lines below follow the same order.
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 3", "EU-PEGI"));
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 4", "EU-PEGI"));
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 6", "EU-PEGI"));
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 7", "EU-PEGI"));
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 12", "EU-PEGI"));
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 16", "EU-PEGI"));
            dataManager.RatingManager.RatingGroups[6].RatingEntrys.Add(new RatingEntry("PEGI 18", "EU-PEGI"));

            dataManager.RatingManager.RatingGroups[6].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_3.svg.png");
            dataManager.RatingManager.RatingGroups[6].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_4.svg.png");
            dataManager.RatingManager.RatingGroups[6].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_6.svg.png");
            dataManager.RatingManager.RatingGroups[6].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_7.svg.png");
            dataManager.RatingManager.RatingGroups[6].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_12.svg.png");
            dataManager.RatingManager.RatingGroups[6].RatingEntrys[5].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_16.svg.png");
            dataManager.RatingManager.RatingGroups[6].RatingEntrys[6].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.500px-PEGI_18.svg.png");
            #endregion
            #region JP-CERO
            // JP-CERO has five entries in the order A, B, C, D, Z, so "CERO Z" is index 4 and
            // takes the cero_z logo.
            dataManager.RatingManager.RatingGroups[7].RatingEntrys.Add(new RatingEntry("CERO A", "JP-CERO"));
            dataManager.RatingManager.RatingGroups[7].RatingEntrys.Add(new RatingEntry("CERO B", "JP-CERO"));
            dataManager.RatingManager.RatingGroups[7].RatingEntrys.Add(new RatingEntry("CERO C", "JP-CERO"));
            dataManager.RatingManager.RatingGroups[7].RatingEntrys.Add(new RatingEntry("CERO D", "JP-CERO"));
            dataManager.RatingManager.RatingGroups[7].RatingEntrys.Add(new RatingEntry("CERO Z", "JP-CERO"));

            dataManager.RatingManager.RatingGroups[7].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.cero_a.jpg");
            dataManager.RatingManager.RatingGroups[7].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.cero_b.jpg");
            dataManager.RatingManager.RatingGroups[7].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.cero_c.jpg");
            dataManager.RatingManager.RatingGroups[7].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.cero_d.jpg");
            dataManager.RatingManager.RatingGroups[7].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.cero_z.jpg");
            #endregion
            #region AU-OFLC (Movie)
            // The Movie variant of AU-OFLC at index 8 gets six entries. The R18+ and X18+ labels
            // end in a space, and that space is kept as part of the stored label text.
            dataManager.RatingManager.RatingGroups[8].RatingEntrys.Add(new RatingEntry("G (General)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[8].RatingEntrys.Add(new RatingEntry("PG (Parental guidence recommended)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[8].RatingEntrys.Add(new RatingEntry("M (Recommended for mature audiences)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[8].RatingEntrys.Add(new RatingEntry("MA15+ (Not suitable for people under 15)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[8].RatingEntrys.Add(new RatingEntry("R18+ (Restricted to 18 and over) ", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[8].RatingEntrys.Add(new RatingEntry("X18+ (Restricted to 18 and over) ", "AU-OFLC"));

            // Six logo lines match the six labels above by index, from au_g at 0 to au_x18 at 5.
            dataManager.RatingManager.RatingGroups[8].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_g.jpg");
            dataManager.RatingManager.RatingGroups[8].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_pg.jpg");
            dataManager.RatingManager.RatingGroups[8].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_m.jpg");
            dataManager.RatingManager.RatingGroups[8].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_m15.jpg");
            dataManager.RatingManager.RatingGroups[8].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_r18.jpg");
            dataManager.RatingManager.RatingGroups[8].RatingEntrys[5].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_x18.jpg");
            #endregion
            #region AU-OFLC (Game)
            // The Game variant at index 9 repeats only the first four Movie labels, so this group
            // has indices 0 to 3 and no R18+ or X18+ entries.
            dataManager.RatingManager.RatingGroups[9].RatingEntrys.Add(new RatingEntry("G (General)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[9].RatingEntrys.Add(new RatingEntry("PG (Parental guidence recommended)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[9].RatingEntrys.Add(new RatingEntry("M (Recommended for mature audiences)", "AU-OFLC"));
            dataManager.RatingManager.RatingGroups[9].RatingEntrys.Add(new RatingEntry("MA15+ (Not suitable for people under 15)", "AU-OFLC"));

            // These are the same four resource names as in group 8. Since each ConvertImageData
            // call allocates its own array, groups 8 and 9 hold separate arrays with equal
            // contents rather than sharing one.
            dataManager.RatingManager.RatingGroups[9].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_g.jpg");
            dataManager.RatingManager.RatingGroups[9].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_pg.jpg");
            dataManager.RatingManager.RatingGroups[9].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_m.jpg");
            dataManager.RatingManager.RatingGroups[9].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.au_m15.jpg");
            #endregion
            #region USA-ESRB
            // USA-ESRB at index 10 has seven entries, with "RP (Rating pending)" added last at
            // index 6 after AO18+.
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("EC (Early Childhood)", "USA-ESRB"));
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("E (Everyone)", "USA-ESRB"));
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("E10+ (Everyone 10 and older)", "USA-ESRB"));
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("T (Teen)", "USA-ESRB"));
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("M17+ (Mature 17 and older)", "USA-ESRB"));
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("AO18+ (Adults only 18 and older)", "USA-ESRB"));
            dataManager.RatingManager.RatingGroups[10].RatingEntrys.Add(new RatingEntry("RP (Rating pending)", "USA-ESRB"));

            dataManager.RatingManager.RatingGroups[10].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_ec.png");
            dataManager.RatingManager.RatingGroups[10].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_e.png");
            dataManager.RatingManager.RatingGroups[10].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_e10.png");
            dataManager.RatingManager.RatingGroups[10].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_t.png");
            dataManager.RatingManager.RatingGroups[10].RatingEntrys[4].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_m17.png");
            dataManager.RatingManager.RatingGroups[10].RatingEntrys[5].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_ao18.png");
            dataManager.RatingManager.RatingGroups[10].RatingEntrys[6].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.esrb_rp.png");
            #endregion
            #region JP-EIRIN
            // JP-EIRIN is the last group, index 11, with four entries whose labels mix Latin codes
            // and Japanese text; the logo lines below use indices 0 to 3.
            dataManager.RatingManager.RatingGroups[11].RatingEntrys.Add(new RatingEntry("G (一般向き)", "JP-EIRIN"));
            dataManager.RatingManager.RatingGroups[11].RatingEntrys.Add(new RatingEntry("PG12 (保護者の同伴指定)", "JP-EIRIN"));
            dataManager.RatingManager.RatingGroups[11].RatingEntrys.Add(new RatingEntry("R15+ (15歳未満の観賞を禁止)", "JP-EIRIN"));
            dataManager.RatingManager.RatingGroups[11].RatingEntrys.Add(new RatingEntry("R18+ (18歳未満の観賞を禁止)", "JP-EIRIN"));

            dataManager.RatingManager.RatingGroups[11].RatingEntrys[0].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.jp_g.png");
            dataManager.RatingManager.RatingGroups[11].RatingEntrys[1].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.jp_pg12.png");
            dataManager.RatingManager.RatingGroups[11].RatingEntrys[2].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.jp_r15.png");
            dataManager.RatingManager.RatingGroups[11].RatingEntrys[3].Logo = ConvertImageData("MediaBase.Bitmaps.Ratings.jp_r18.png");
            #endregion
            // The returned object is the same one that came in, so callers already see every
            // change through their own reference. By this point 12 groups and 63 entries have been
            // added and 63 resources read. If any read throws, the method stops there and the
            // groups and entries added so far stay in the DataManager.
            return dataManager;
        }

        /// <summary>
        /// Reads an embedded resource and returns its raw bytes
        /// </summary>
        /// <param name="bmp">The name of the embedded resource</param>
        /// <returns>The bytes of the resource</returns>
        private byte[] ConvertImageData(string bmp)
        {
            // GetType().Assembly is the assembly that defines the runtime type of this object, so
            // resources are looked up there. The name must match a manifest resource name exactly,
            // case included; if none matches, GetManifestResourceStream returns null and the
            // Length access on the next line throws a NullReferenceException.
            Stream wmov = GetType().Assembly.GetManifestResourceStream(bmp);
            // The buffer is sized from the stream's Length so the whole resource fits in one
            // array; for example, a 2,048-byte resource gives a 2,048-element array.
            byte[] data = new byte[wmov.Length];
            // Read is asked to fill the buffer from offset 0 up to its full length.
            wmov.Read(data,0,data.Length);
            // The stream is closed before returning; the byte array is separate from the stream
            // and stays usable after Close.
            wmov.Close();
            // The caller gets the raw bytes of the resource as stored, not a decoded image, and a
            // new array on every call even for the same name.
            return data;
        }
    }
}
