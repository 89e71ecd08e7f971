/*
 * Provides two helpers: one copies any sequence into an ObservableCollection, and the other turns
 * a resource name into localized text, returning the name unchanged when localization throws.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Data.Structure
{
    public static class Extensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> coll)
        {
            var c = new ObservableCollection<T>();
            // Items are added in enumeration order; a null sequence throws NullReferenceException
            // here.
            foreach (var e in coll)
                c.Add(e);
            return c;
        }

        public static string LocalizeName(string name)
        {
            try
            {
                // The lookup key is the name with the "MediaBase:Language:" prefix. The resolved
                // text overwrites name, and any exception is swallowed, so a name that cannot be
                // resolved is returned as given.
                LocTextExtension loc = new LocTextExtension("MediaBase:Language:" + name);
                loc.ResolveLocalizedValue(out name);
            }
            catch
            {
            }
            return name;
        }
    }
}
