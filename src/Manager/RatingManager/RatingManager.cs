/*
 * Holds serializable rating groups and finds a rating entry by locale and restriction age.
 */
using System;
using System.Collections.Generic;

namespace MediaBase.Manager.RatingManager
{
    [Serializable]
    public class RatingManager
    {
        public List<RatingGroup> RatingGroups { get; set; }
        
        public RatingManager()
        {
            RatingGroups = new List<RatingGroup>();
        }
        
        /// <summary>
        /// Scans the groups in list order, checking every group whose Locale equals locale. It
        /// returns the first entry with an exactly equal RestrictionAge, or null if no group or
        /// entry matches, including when the list is empty.
        /// </summary>
        public RatingEntry ResolveRatingEntry(string locale, string RestrictionAge)
        {
            
            foreach (RatingGroup ratingGroup in RatingGroups)
            {
                if (ratingGroup.Locale == locale)
                {
                    foreach (RatingEntry ratingEntry in ratingGroup.RatingEntrys)
                    {
                        if (ratingEntry.RestrictionAge == RestrictionAge)
                        {
                            return ratingEntry;
                        }
                    }
                }
            }
            return null;

           
        }
    }
}
