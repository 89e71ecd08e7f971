using System;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Media;
using System.IO;

namespace MediaBase.Manager.RatingManager
{
    /// <summary>
    /// A single rating entry
    /// </summary>
    [Serializable]
    public class RatingEntry
    {

        /// <summary>
        /// A RatingEntry
        /// </summary>
        /// <param name="RestrictionAge">The restriction age.</param>
        /// <param name="Locale">The locale.</param>
        public RatingEntry(string RestrictionAge, string Locale)
        {
            this.RestrictionAge = RestrictionAge;
            this.Locale = Locale;
        }


        // #####################
        // Declaration region.
        // #####################

        /// <summary>
        /// Gets or sets the restriction age.
        /// </summary>
        /// <value>The restriction age.</value>
        public string RestrictionAge { get; set; }

        /// <summary>
        /// Gets or sets the locale.
        /// </summary>
        /// <value>The locale.</value>
        public string Locale { get; set; }

        /// <summary>
        /// Gets or sets the logo.
        /// </summary>
        /// <value>The logo.</value>
        public byte[] Logo { get; set; }



        /// <summary>
        /// A null Logo gives an empty Image instead of null, so callers can always place the
        /// result.
        /// </summary>
        public Image GetImage(int height, int width)
        {
            if (Logo != null)
            {
                BitmapImage image = new BitmapImage();
                MemoryStream stream = new MemoryStream(Logo);

        
                image.BeginInit();
                // Setting both height and width decodes to exactly that size, ignoring aspect.
                // Stretch.Uniform then fits the result into the layout.
                image.DecodePixelHeight = height;
                image.DecodePixelWidth = width;
                image.StreamSource = stream;
                image.EndInit();

                return new Image() { Stretch = Stretch.Uniform, Source = image};
            }
            else
                return new Image();
        }
    }
}
