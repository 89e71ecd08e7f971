/*
 * A registration dialog. The user enters a name and a key; OK passes them to
 * AuthManager.authenticate, and checkResults turns the AuthResult into a status text and icon.
 * Only a successful result stores the key and name in Preferences and marks the program
 * registered. Closing the window then sets DialogResult to true and saves the application data;
 * otherwise DialogResult is false. The OK button is enabled only while both text boxes hold text.
 */
using System;
using System.Windows.Media;
using System.Windows;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using System.IO;
using System.Windows.Threading;
using MediaBase.Manager;
using System.Reflection;
using MediaBase.Manager.Authentication;
using MediaBase.Util;
using MediaBase.ViewModels;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;


namespace MediaBase.Views.Registration
{
    public partial class RegistrationView : Window {
        #region Constructors & Destructors
        public RegistrationView(Window owner) { 
            this.Owner = owner;
            InitializeComponent(); 
            // Runs after InitializeComponent because txtSupportKey exists only once the XAML is
            // loaded.
            setSupportKey();
        }

        private void setSupportKey()
        {
            // Appends to the XAML text, so it reads as that label, a space, then the volume key.
            txtSupportKey.Text += " " + PreferencesManager.getVolumeKey();
        }
        #endregion

        #region Event Receivers
        private void buttonCancel_Click(object sender, RoutedEventArgs e) 
        { 
            Close();
        }

        /// <summary>
        /// Only Success changes Preferences. Every other result just updates the status text and
        /// icon.
        /// </summary>
        private void checkResults(AuthResult result) {
            if (result == AuthResult.Success) {
                // The UI update is queued with BeginInvoke while the Preferences fields are set
                // right away, so Preferences change before the status text appears. Cancel is
                // disabled here, which leaves OK, closing at once when registered, as the way out.
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("RegistrationFeatureStatusSuccess");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerok.png");
                    buttonCancel.IsEnabled = false;
                }, DispatcherPriority.Normal);
                Preferences.isRegistered = true;
                Preferences.registrationKey = KeyTextBox.Text;
                Preferences.registrationName = NameTextBox.Text;
                return;
            }
            if (result == AuthResult.NotActive) {
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("RegistrationFeatureStatusFailedReasonTooOften");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                }, DispatcherPriority.Normal);
                return;
            }
            if (result == AuthResult.Unknown) {
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("ErrorTrialRegistrationWrongKey");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                }, DispatcherPriority.Normal);
                return;
            }
            if (result == AuthResult.NoResponse) {
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("ErrorTimeout");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                }, DispatcherPriority.Normal);
                return;
            }
            // TooManyInstalls shows the same message and icon as NotActive.
            if (result == AuthResult.TooManyInstalls) {
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("RegistrationFeatureStatusFailedReasonTooOften");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                }, DispatcherPriority.Normal);
                return;
            }
            if (result == AuthResult.ServerProblem) {
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("ErrorTrialRegistrationActivation");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                }, DispatcherPriority.Normal);
                return;
            }
            // A result matching none of these checks leaves the display as buttonOk_Click set it.
            if (result == AuthResult.DataMismatch) {
                Dispatcher.BeginInvoke((Action)delegate() {
                    ActivationProgress.Text = LangUtil.LocalizeName("ErrorFormat");
                    ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.registerbad.png");
                }, DispatcherPriority.Normal);
                return;
            }
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e) {

            // Once registered, OK only closes, and Window_Closing then sets DialogResult and
            // saves.
            if (Preferences.isRegistered) {
                Close();
                return;
            }
            var m = new AuthManager();
            // authenticate returns its result on this thread, so this update and the one from
            // checkResults are both queued before the handler returns and run in that order.
            Dispatcher.BeginInvoke((Action)delegate() { 
                ActivationProgress.Text = LangUtil.LocalizeName("RegistrationFeatureStatusActivating");
                ActivationIcon.Source = GetLogo("MediaBase.Bitmaps.Icons.RegisterUpdate.hourglass.png");
            }, DispatcherPriority.Normal);

            var csr = m.authenticate(NameTextBox.Text, KeyTextBox.Text);
            checkResults(csr);
            return;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (Preferences.isRegistered) {
                 // DialogResult can be set only on a window opened with ShowDialog, so this window
                 // has to be shown modally.
                 this.DialogResult = true;
                PreferencesManager.SaveApplicationData();
            } else this.DialogResult = false;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads an embedded resource by its manifest name, built as dotted namespace, folder and
        /// file. An unknown name gives a null stream, and BitmapImage then has no source at
        /// EndInit.
        /// </summary>
        public ImageSource GetLogo(string file) {
            Assembly execAssemb = Assembly.GetExecutingAssembly();
            Stream fileStream = execAssemb.GetManifestResourceStream(file);
            BitmapImage src = new BitmapImage();
            src.BeginInit();
            src.StreamSource = fileStream;
            src.EndInit();
            return src;
        }
        #endregion

        private void FieldTextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e) {
            // Whitespace counts as text; for example, a single space in each box enables OK.
            if (KeyTextBox.Text.Length > 0 && NameTextBox.Text.Length > 0) buttonOk.IsEnabled = true;
            else buttonOk.IsEnabled = false;
        }

    }
}
