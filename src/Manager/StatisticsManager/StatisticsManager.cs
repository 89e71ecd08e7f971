using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MediaBase.Manager.StatisticsManager
{
    /// <summary>
    /// Counts the entries per value of each series ("GeneralCount", "MovieFormat", ...). For a
    /// series X the values seen stand in X_key and their counts at the same index in X_value, as
    /// the statistics charts bind them. A value whose count falls to zero is taken out.
    /// </summary>
    public class StatisticsManager
    {
        public static List<string> GeneralCount_key = new List<string>();
        public static List<int> GeneralCount_value = new List<int>();
        public static List<string> MovieFormat_key = new List<string>();
        public static List<int> MovieFormat_value = new List<int>();
        public static List<string> MovieGenre_key = new List<string>();
        public static List<int> MovieGenre_value = new List<int>();
        public static List<string> MovieMediaCount_key = new List<string>();
        public static List<int> MovieMediaCount_value = new List<int>();
        public static List<string> GameFormat_key = new List<string>();
        public static List<int> GameFormat_value = new List<int>();
        public static List<string> GameGenre_key = new List<string>();
        public static List<int> GameGenre_value = new List<int>();
        public static List<string> GameMediaCount_key = new List<string>();
        public static List<int> GameMediaCount_value = new List<int>();
        public static List<string> GameSystem_key = new List<string>();
        public static List<int> GameSystem_value = new List<int>();
        public static List<string> BookFormat_key = new List<string>();
        public static List<int> BookFormat_value = new List<int>();
        public static List<string> BookGenre_key = new List<string>();
        public static List<int> BookGenre_value = new List<int>();
        public static List<string> MusicFormat_key = new List<string>();
        public static List<int> MusicFormat_value = new List<int>();
        public static List<string> MusicGenre_key = new List<string>();
        public static List<int> MusicGenre_value = new List<int>();
        public static List<string> MusicMediaCount_key = new List<string>();
        public static List<int> MusicMediaCount_value = new List<int>();
        public static List<string> MusicSongCount_key = new List<string>();
        public static List<int> MusicSongCount_value = new List<int>();
        public static List<string> SoftwareFormat_key = new List<string>();
        public static List<int> SoftwareFormat_value = new List<int>();
        public static List<string> SoftwareMediaCount_key = new List<string>();
        public static List<int> SoftwareMediaCount_value = new List<int>();
        public static List<string> SoftwarePlatform_key = new List<string>();
        public static List<int> SoftwarePlatform_value = new List<int>();

        /// <summary>Counts one more entry with the value in the series. Null counts as empty.</summary>
        public void Add_XY(string series, string value)
        {
            List<string> keys = Keys(series);
            List<int> values = Values(series);
            int i = keys.IndexOf(value ?? string.Empty);
            if (i < 0)
            {
                keys.Add(value ?? string.Empty);
                values.Add(1);
            }
            else
            {
                values[i]++;
            }
        }

        /// <summary>Counts one entry with the value in the series less; an unknown value is ignored.</summary>
        public void Remove_XY(string series, string value)
        {
            List<string> keys = Keys(series);
            List<int> values = Values(series);
            int i = keys.IndexOf(value ?? string.Empty);
            if (i < 0)
                return;
            if (--values[i] == 0)
            {
                keys.RemoveAt(i);
                values.RemoveAt(i);
            }
        }

        /// <summary>
        /// Forgets every count. New and Open call it, since the Reset their Clear raises carries
        /// no old items to take off.
        /// </summary>
        public void Clear()
        {
            foreach (FieldInfo field in typeof(StatisticsManager).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                ((IList)field.GetValue(null)).Clear();
            }
        }

        private static List<string> Keys(string series)
        {
            return (List<string>)typeof(StatisticsManager).GetField(series + "_key").GetValue(null);
        }

        private static List<int> Values(string series)
        {
            return (List<int>)typeof(StatisticsManager).GetField(series + "_value").GetValue(null);
        }
    }
}
