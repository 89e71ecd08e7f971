/*
 * Popup that plays a trailer in an embedded WebBrowser. Setting VideoUrl converts YouTube watch
 * links to the /v/ embed form, loads an HTML page holding a Flash object, and starts the
 * "OnMouseEnter" storyboard; the browser becomes visible only when that storyboard completes. The
 * close button hides and clears the browser, plays "OnMouseLeave", and raises ClosedEvent once
 * that animation ends. IsExpanded is static, so it is shared by every TrailerView.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media.Animation;

namespace MediaBase.Views.PopupViews
{
    /// <summary>
    /// Trailer popup window
    /// </summary>
    public partial class TrailerView : UserControl
    {
        /// <summary>
        /// Shared by all instances: while any TrailerView is open, setting VideoUrl on any instance
        /// is ignored until a close button resets it.
        /// </summary>
        private static bool IsExpanded = false;

        public event EventHandler ClosedEvent;

        protected virtual void OnClosedEvent(EventArgs e)
        {
            //if there is an event handler then call it
            if (ClosedEvent != null)
            {
                ClosedEvent(this, e);
            }
        }

        public TrailerView()
        {
            InitializeComponent();
        }

        string videoUrl = string.Empty;
        public string VideoUrl
        {
            set
            {
                // A new URL set while the popup is open is dropped, not queued, so the caller must
                // close first to play another trailer.
                if (IsExpanded == true)
                {
                    return;
                }

                //convert youtube links to embed links
                if (value.Contains("outube") && !value.Contains("/v/"))
                {
                    videoUrl = GetEmbedUrlFromLink(value);
                }
                else
                {
                    videoUrl = value;
                }

                // Called directly, not as a browser event, to build and load the page for the
                // videoUrl just set.
                WebBrowser1_LoadCompleted(null, null);

                //show window
                IsExpanded = true;
                Storyboard sb = this.TryFindResource("OnMouseEnter") as Storyboard;
                if (sb != null)
                {
                    // Removing before adding keeps one handler attached however often the popup
                    // opens; removing a handler that is not attached does nothing.
                    sb.Completed -= new EventHandler(sbEnter_Completed);
                    sb.Completed += new EventHandler(sbEnter_Completed);
                    sb.Begin(this);
                }
            }
        }

        private void sbEnter_Completed(object sender, EventArgs e)
        {
            //strange, but needed, because the movie otherwise is shown to early
            browser.Visibility = Visibility.Visible;
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (IsExpanded == true)
            {
                //strange, but needed, because the movie otherwise is shown to early
                browser.Visibility = Visibility.Collapsed;
                IsExpanded = false;
                browser.Source = null;
                Storyboard sb = this.TryFindResource("OnMouseLeave") as Storyboard;
                if (sb != null)
                {
                    sb.Completed -= new EventHandler(sbLeave_Completed);
                    sb.Completed += new EventHandler(sbLeave_Completed);
                    sb.Begin(this);
                }
            }
        }

        private void sbLeave_Completed(object sender, EventArgs e)
        {
            // ClosedEvent fires only after the leave animation, so handlers run once the popup has
            // finished animating out.
            OnClosedEvent(new EventArgs());
        }

        private void WebBrowser1_LoadCompleted(object sender, NavigationEventArgs e)
        {
            string trail;
            if (videoUrl != null && videoUrl != string.Empty)
            {
                // videoUrl is inserted into both the param and the embed source at a fixed 425 by
                // 344 size.
                trail = "<html style=\"margin:0 0 0 0; background-color:Black; overflow:hidden\">" +
                        "<script event=onload for=window>document.body.scroll=\"no\"</script>" +
                        "<object width=\"425\" height=\"344\">" +
                        "<param name=\"movie\" value=\"" + videoUrl + "\" " +
                        "<param name=\"allowFullScreen\" value=\"true\"></param>" +
                        "<param name=\"allowscriptaccess\" value=\"always\"></param>" +
                        "<embed src=\"" + videoUrl + "\" " +
                            "type=\"application/x-shockwave-flash\" " +
                            "allowscriptaccess=\"always\" " +
                            "allowfullscreen=\"true\" " +
                            "width=\"425\" " +
                            "height=\"344\">" +
                        "</embed>" +
                        "</object>" +
                        "</html>";
            }
            else
            {
                // An empty URL shows a black page with a text notice instead of a player.
                trail="<html style=\"margin:0 0 0 0; background-color:Black; overflow:hidden\">No Trailer link</html>";
            }

            browser.NavigateToString(trail);
        }

        private static string GetEmbedUrlFromLink(string link)
        {
            try
            {
                string embed_url = "http://www.";
                string url_tmp = link.Substring(link.IndexOf("you"));

                embed_url += url_tmp.Substring(0, url_tmp.LastIndexOf("/"));
                embed_url += "/v/";
                embed_url += url_tmp.Substring(url_tmp.LastIndexOf("=") + 1);
                embed_url += "&hl=en";

                return embed_url;
            }
            catch
            {
                return link;
            }
        }
    }
}
