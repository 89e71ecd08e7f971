/*
 * Runs a browser sign-in dialog. The constructor loads an OAuth authorize page. When the browser
 * reaches the redirect page, the handler reads the access token from the URL fragment and closes
 * the window. ShowDialog blocks until then and returns the token.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace MediaBase.Views.Facebook
{
    /// <summary>
    /// Interaktionslogik für FacebookPopup.xaml
    /// </summary>
    public partial class FacebookPopup
    {
        private string AccessKey;

        /// <summary>
        /// The user_agent type asks for the token in the redirect URL's fragment.
        /// </summary>
        private Uri url =
                new Uri(
                    "https://graph.facebook.com/oauth/authorize?client_id=YOUR_FACEBOOK_APP_ID&redirect_uri=http://apps.facebook.com/mediabase/getID.php&type=user_agent&display=popup&scope=publish_stream,offline_access");
        
        public FacebookPopup()
        {
            InitializeComponent();
            AccessKey = string.Empty;
            WebBrowser.Navigate(url);
        }

        /// <summary>
        /// Hides the base ShowDialog and returns the token instead of a dialog result; the token is
        /// empty if none was read.
        /// </summary>
        public string ShowDialog()
        {
            base.ShowDialog();
            return AccessKey;
        }

        private void WebBrowser_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            // Only the redirect page ends the dialog. The window closes there even when the URL
            // carries no token, e.g. an error response.
            if (WebBrowser.Url.AbsolutePath == "/mediabase/getID.php")
            {
                var fragment = WebBrowser.Url.Fragment;
                if (fragment.Contains("#access_token="))
                {
                    // For example, the fragment #access_token=abc&expires_in=0 yields abc; without
                    // an ampersand, the rest of the fragment is kept.
                    var accessToken = fragment.Substring(fragment.IndexOf("#access_token="));
                    accessToken = accessToken.Substring("#access_token=".Length);
                    var tokenEnd = accessToken.IndexOf("&");
                    if (tokenEnd >= 0)
                    {
                        accessToken = accessToken.Substring(0, tokenEnd);
                    }
                    AccessKey = accessToken;
                }
                Close();
            }
        }

    }
}
