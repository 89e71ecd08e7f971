/*
 * Swaps the application's skin by replacing one merged resource dictionary, loaded from a XAML
 * file in the ReuxablesLegacy assembly, and remembers it so the next change can remove it.
 */
using System.Windows;
using System;

namespace MediaBase.Manager
{
    public class SkinManager
    {
        public static string selectedSkin;
        private static ResourceDictionary selectedDictionary;

        public static void ChangeSkin(string skinName)
        {
            ResourceDictionary newRess = new ResourceDictionary();
            newRess.Source = new Uri("/ReuxablesLegacy;component/" + skinName + ".xaml", UriKind.RelativeOrAbsolute);

            // Null only before the first skin change, when there is nothing to remove.
            if (selectedDictionary != null)
            {
                App.Current.Resources.MergedDictionaries.Remove(selectedDictionary);
            }

            App.Current.Resources.MergedDictionaries.Add(newRess);
            selectedDictionary = newRess;
            selectedSkin = skinName;
        }
    }
}
