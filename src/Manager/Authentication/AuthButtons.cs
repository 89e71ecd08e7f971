/*
 * Hides main-view menu entries based on registration state. The social-connect menu is collapsed
 * when the registration key equals LightEdition. The buy and register menus are collapsed once
 * Preferences.isRegistered is true.
 */
using System.Security.Cryptography;
using MediaBase.Data;

namespace MediaBase.Manager.Authentication
{
    class AuthButtons
    {
        public static void authMainView(MainView view)
        {
            if (!string.IsNullOrEmpty(Preferences.registrationKey) && Preferences.registrationKey == "LightEdition")
            {
                view.MenuSocialConnect.Visibility = System.Windows.Visibility.Collapsed;
            }

            if (Preferences.isRegistered)
            {
                view.BuyMenu.Visibility = System.Windows.Visibility.Collapsed;
                view.RegisterMenu.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

    }
}
