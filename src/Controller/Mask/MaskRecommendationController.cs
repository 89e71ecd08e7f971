/*
 * Chooses an Amazon storefront from the current UI culture once, when the controller is built,
 * then looks up recommendations for keywords and passes the result back to the calling view.
 * ItemRecommendation runs the lookup on whichever thread calls it. It then queues the grid update
 * on CallerWindow's dispatcher, so the view is only touched on its own UI thread.
 */
using System;
using MediaBase.Data;
using MediaBase.Manager.Websearch;
using MediaBase.Manager.Websearch.Amazon;
using MediaBase.Views.PopupViews;

namespace MediaBase.Controller.Mask
{
    /// <summary>
    /// Item Recommendation Controller
    /// </summary>
    class MaskRecommendationController
    {
        /// <summary>
        /// Set once in the constructor and never replaced, so every lookup from this controller
        /// uses the same storefront.
        /// </summary>
        private AmazonRequest RecommendationRequest;

        private RecommendationView Caller;
        private System.Windows.Controls.UserControl CallerWindow;

        public MaskRecommendationController(string category, RecommendationView caller, System.Windows.Controls.UserControl callerWindow)
        {
            Caller = caller;
            CallerWindow = callerWindow;

            //select locale
            string country = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag;
            // Culture tags are compared exactly, so "de-DE" selects "de" but "de-AT" or "de-CH"
            // matches none of these checks.
            if (country == "de-DE")
            {
                RecommendationRequest = new AmazonRequest("de", category);
            }
            if (country == "fr-FR")
            {
                RecommendationRequest = new AmazonRequest("fr", category);
            }
            if (country == "en-GB")
            {
                RecommendationRequest = new AmazonRequest("co.uk", category);
            }
            if (country == "en-CA")
            {
                RecommendationRequest = new AmazonRequest("ca", category);
            }
            // Fallback for any culture not listed above; for example "en-US" or "it-IT" both end
            // up with the "com" storefront.
            if (RecommendationRequest == null)
            {
                RecommendationRequest = new AmazonRequest("com", category);
            }
        }

        //Searches for recommended items that match the keywords
        public void ItemRecommendation(object keywords)
        {

            try
            {
                // Null keywords, or keywords whose text is empty, dispatch nothing, so the grid
                // keeps whatever it showed before.
                if (keywords != null && keywords.ToString() != string.Empty)
                {
                    //get similar items
                    RecommendationContainer recommendation = RecommendationRequest.ItemRecommendation(keywords.ToString());

                    //if anything was found update the recommendation grid
                    if (recommendation != null)
                    {
                        // BeginInvoke only queues the update and returns at once, so this method
                        // does not wait for the grid to redraw.
                        CallerWindow.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal,
                            (Action)(() => Caller.UpdateRecommendationGrid(recommendation)));
                    }
                    else
                    {
                        // No result is reported with the parameterless overload rather than with a
                        // null container.
                        CallerWindow.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal,
                            (Action)(() => Caller.UpdateRecommendationGrid()));
                    }
                }
            }
            catch
            {
                // Any exception from the lookup ends in the same parameterless update as "nothing
                // found", so the view never sees the error itself.
                CallerWindow.Dispatcher.BeginInvoke(
                            System.Windows.Threading.DispatcherPriority.Normal,
                            (Action)(() => Caller.UpdateRecommendationGrid()));
            }
        }
    }
}
