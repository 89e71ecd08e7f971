/*
 * Turns cover data into WPF images for one-way binding, and can encode an image source into JPEG
 * bytes. Convert accepts a Movie or raw image bytes. For a Movie, the configured cover height
 * picks the small or original cover. Both kinds of input are decoded at that height.
 */
using System;
using System.Windows.Data;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using MediaBase.Data;
using System.Windows.Controls;

namespace MediaBase
{
    public class ByteArrayConverter : IValueConverter
    {

        /// <summary>
        /// Encodes the image as a single JPEG frame. The input must be a BitmapSource, and a null
        /// image returns null.
        /// </summary>
        internal byte[] GetEncodedImageData(ImageSource image)
        {
            byte[] Bytes = null;
            BitmapEncoder encoder = new JpegBitmapEncoder();

            if (image != null)
            {
                MemoryStream stream = new MemoryStream();

                // push the ImageSource into the encoder
                encoder.Frames.Add(BitmapFrame.Create(image as BitmapSource));
                encoder.Save(stream);

                // Save leaves the position at the end, so this rewind makes the read start at the
                // first byte.
                stream.Seek(0, SeekOrigin.Begin);
                Bytes = new byte[stream.Length];

                BinaryReader br = new BinaryReader(stream);
                br.Read(Bytes, 0, (int)stream.Length);

                br.Close();
                stream.Close();
            }
            return Bytes;
        }

        /// <summary>
        /// Matches exact runtime types only, so a subclass of Movie, or any other kind of value,
        /// yields null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Opt for Data.Movie getting 150px cover..
            if (value != null && value.GetType() == typeof(Movie))
            {

                // if we got movie entry
                // since it's easier to handle
                // get cover based on settings
                byte[] Bytes;
                // Heights under 100 take the small cover: 80 picks ProductImageSmall_NC and 150
                // picks the original. Both _NC properties fall back to an embedded placeholder
                // instead of null.
                if (Preferences.coverheight < 100)
                    // we use small cover, when settings say so..
                    Bytes = ((EntryBase)value).ProductImageSmall_NC;
                else
                    Bytes = ((EntryBase)value).ProductImageOriginal_NC;

                // now send cover back

                BitmapImage b = new BitmapImage();
                MemoryStream MS = new MemoryStream(Bytes);
                b.BeginInit();
                b.StreamSource = MS;
                // Only the height is set, so the decoder keeps the aspect ratio and decodes
                // straight to the display size.
                b.DecodePixelHeight = Preferences.coverheight;
                b.EndInit();

                return b;
            }
            else if (value != null && value.GetType() == typeof(byte[]))
            {
                byte[] Bytes = (byte[])value;

                BitmapImage source = new BitmapImage();
                MemoryStream MS = new MemoryStream(Bytes);
                source.BeginInit();
                source.StreamSource = MS;
                source.DecodePixelHeight = Preferences.coverheight;
                source.EndInit();

                return source;
            }
            else
                return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
