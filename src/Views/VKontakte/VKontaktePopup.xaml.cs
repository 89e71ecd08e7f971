/*
 * Shows a login page in an embedded browser. When navigation reaches the success page, it takes an
 * identifier from the URL fragment and returns it from ShowDialog. Other success pages and failure
 * pages close the window and leave AccessKey null.
 */
using System.Windows;
using WPFLocalizeExtension.Extensions;

namespace MediaBase.Views.VKontakte
{
    public partial class VKontaktePopup : Window
    {
        private string AccessKey;

        /// <summary>
        /// Next(9999999) appends a number from 0 to 9999998 to the query.
        /// </summary>
        private System.Uri url = new System.Uri("http://vkontakte.ru/login.php?app=YOUR_APP_ID&layout=popup&type=browser&" + new System.Random().Next(9999999).ToString());

        public VKontaktePopup()
        {
            this.InitializeComponent();
            this.WebBrowser.Navigate(this.url);
        }

        public string ShowDialog()
        {
            // base.ShowDialog blocks until the window closes, so AccessKey holds whatever the
            // Navigated handler stored, or null.
            base.ShowDialog(); return this.AccessKey;
        }

        private void WebBrowser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            if (this.WebBrowser.Source.AbsoluteUri.StartsWith("http://vkontakte.ru/api/login_success.html#"))
            {
                string s = this.WebBrowser.Source.Fragment;
                if (s != string.Empty)
                {
                    // Takes the percent-encoded text between "mid": and the next comma: a fragment
                    // containing %22mid%22%3A12345%2C yields 12345.
                    s = s.Substring(s.IndexOf("%22mid%22%3A"));
                    s = s.Substring("%22mid%22%3A".Length);
                    s = s.Substring(0, s.IndexOf("%2C"));
                    this.AccessKey = s;
                }
                this.Close(); return;
            }
            // Reached only for success pages without '#', since that case returned above; the
            // window closes and the localized VKontakteCookie message is shown as an error.
            if (this.WebBrowser.Source.AbsoluteUri.StartsWith("http://vkontakte.ru/api/login_success.html"))
            {
                this.Close();
                var text = new LocTextExtension("MediaBase:Language:VKontakteCookie");
                string messageText; text.ResolveLocalizedValue(out messageText);
                var caption = new LocTextExtension("MediaBase:Language:VKontakteCookieCaption");
                string captionText; caption.ResolveLocalizedValue(out captionText);
                System.Windows.MessageBox.Show( messageText, captionText, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            else if (this.WebBrowser.Source.AbsoluteUri.StartsWith("http://vkontakte.ru/api/login_failed.html"))
            {
                this.Close();
            }
        }
    }
}
