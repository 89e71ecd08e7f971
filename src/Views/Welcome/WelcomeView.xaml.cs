/*
 * Shows a paged introduction. Show renders the localized texts of one page as HTML in the browser
 * control, then updates the page counter and the Back and Next buttons. The button handlers move
 * one page at a time, and disabling the buttons at each end keeps page inside Pages.
 */
using System.Linq;
using System.Windows;
using MediaBase.Data.Structure;

namespace MediaBase.Views.Welcome
{
    /// <summary>The introduction shown on the first start: six pages of the WelcomePage texts.</summary>
    public partial class WelcomeView : Window
    {
        /// <summary>The texts of each page, in order.</summary>
        private static readonly string[][] Pages =
        {
            new[] { "WelcomePage1Welcome", "WelcomePage1Pages", "WelcomePage1ThankYou" },
            new[] { "WelcomePage2Categories", "WelcomePage2LeftPart" },
            new[] { "WelcomePage3Toolbar" },
            new[] { "WelcomePage4Search" },
            new[] { "WelcomePage5Preferences", "WelcomePage5View" },
            new[] { "WelcomePage6Help", "WelcomePage6Hope", "WelcomePage6Register" }
        };

        private int page;

        public WelcomeView(MainView owner)
        {
            Owner = owner;
            InitializeComponent();
            Show(0);
        }

        private void Show(int index)
        {
            // Each key on the page becomes its own paragraph, and its localized text goes in
            // unescaped so that its markup takes effect.
            page = index;
            // The texts hold HTML line breaks and emphasis.
            browser.NavigateToString("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>"
                + "<body style=\"font-family: Segoe UI, Arial; font-size: 10pt\">"
                + string.Concat(Pages[page].Select(key => "<p>" + Extensions.LocalizeName(key) + "</p>")) + "</body></html>");
            // Counts from 1 for the reader, so index 0 shows "1 / 6".
            pageText.Text = (page + 1) + " / " + Pages.Length;
            backButton.IsEnabled = page > 0;
            // On the last index, 5, Next is disabled, so nextButton_Click never asks for Pages[6].
            // Back does the same at index 0.
            nextButton.IsEnabled = page < Pages.Length - 1;
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            Show(page - 1);
        }

        private void nextButton_Click(object sender, RoutedEventArgs e)
        {
            Show(page + 1);
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
