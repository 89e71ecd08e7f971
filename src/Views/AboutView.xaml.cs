/*
 * Fills the about window under the main view: a localized label before the executing assembly's
 * version, then either the registered name from the static Preferences fields or a localized
 * unregistered text.
 */
using System.Reflection;
using System.Windows;
using MediaBase.Data;
using MediaBase.Data.Structure;

namespace MediaBase.Views
{
    /// <summary>The program's version and whether, and to whom, it is registered.</summary>
    public partial class AboutView : Window
    {
        public AboutView(MainView owner)
        {
            Owner = owner;
            InitializeComponent();
            // The assembly version prints in four parts, such as 1.2.0.0.
            versionText.Text = Extensions.LocalizeName("DataVersion") + " " + Assembly.GetExecutingAssembly().GetName().Version;
            registrationText.Text = Preferences.isRegistered
                ? Extensions.LocalizeName("RegistrationInfoRegistered") + " " + Preferences.registrationName
                : Extensions.LocalizeName("RegistrationInfoEmpty");
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
