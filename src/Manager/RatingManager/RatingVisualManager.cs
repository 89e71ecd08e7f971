/*
 * Turns the rating groups held by the shared static RatingManager into data for the UI: the
 * locales offered for a media type, combo-box items for one locale, and the lookup from a locale
 * and age text back to its RatingEntry. RatingManager must be assigned before any call, since each
 * method iterates its RatingGroups.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using MediaBase.Data;

namespace MediaBase.Manager.RatingManager
{
    public class RatingVisualManager
    {
        public static RatingManager RatingManager;

        /// <summary>
        /// Matches on runtime type only, so eb serves as a type sample; a locale is added once per
        /// matching group and can repeat if several groups share it.
        /// </summary>
        public List<string> RatingGroup(EntryBase eb)
        {
            List<string> list = new List<string>();
            foreach (RatingGroup rg in RatingManager.RatingGroups)
                if(eb.GetType() == rg.MediaType.GetType())
                    list.Add(rg.Locale);
            return list;
        }

        public List<RatingComboBoxItem> RatingItems(string ratingGroup)
        {
            List<RatingComboBoxItem> ratinglist = new List<RatingComboBoxItem>();
            foreach(RatingGroup ratingG in RatingManager.RatingGroups)
                if(ratingGroup == ratingG.Locale)
                {
                    foreach(RatingEntry ratingEntry in ratingG.RatingEntrys)
                    {
                        var rci = new RatingComboBoxItem();
                        rci.RestrictionAge = ratingEntry.RestrictionAge;
                        WrapPanel p = new WrapPanel();
                        p.Children.Add(ratingEntry.GetImage(8, 14));
                        TextBlock t = new TextBlock();
                        t.Text = ratingEntry.RestrictionAge;
                        p.Children.Add(t);
                        rci.Content = p;
                        ratinglist.Add(rci);
                    }
                    // Only the first group with this locale is used; an unknown locale gives an
                    // empty list.
                    break;
                }
            return ratinglist;
        }

        /// <summary>
        /// Unlike RatingItems, this searches every group with the locale and returns the first
        /// entry whose age text is equal, or null when none matches.
        /// </summary>
        public RatingEntry ResolveRatingEntry(string locale, string RestrictionAge)
        {
            foreach (RatingGroup ratingG in RatingManager.RatingGroups)
            {
                if (ratingG.Locale == locale)
                {
                    foreach (RatingEntry ratingEntry in ratingG.RatingEntrys)
                    {
                        if (ratingEntry.RestrictionAge == RestrictionAge)
                            return ratingEntry;
                    }
                }
            }
            return null;
        }
    }

    public class RatingComboBoxItem : ComboBoxItem
    {
        public RatingComboBoxItem()
        {
        }

        public string RestrictionAge { get; set; }
    }
}
