/*
 * Turns an entry's stored cover bytes into a bitmap for display, and can also encode an image back
 * to JPEG bytes. Convert casts the bound value to EntryBase, picks the small or the original cover
 * by Preferences.coverheight, and decodes it to that pixel height. GetEncodedImageData
 * JPEG-encodes an ImageSource into a byte array. ConvertBack is not supported, so the converter
 * only works in one direction.
 */
using System;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using MediaBase.Data;
using System.IO;
using System.Windows.Media;

namespace MediaBase
{
    /// <summary>
    /// Converts a Byte[] to ButtonImage.
    /// </summary>
    public class CoverByteArrayConverter : IValueConverter
    {
        /// <summary>
        /// Gets the encoded image data.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        internal byte[] GetEncodedImageData(ImageSource image)
        {
            byte[] imageData = null;
            BitmapEncoder encoder = new JpegBitmapEncoder();

            if (image != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    encoder.Frames.Add(BitmapFrame.Create(image as BitmapSource));
                    encoder.Save(stream);
                    // Save leaves the stream position at the end, so it is rewound first; without
                    // this the reader would copy nothing.
                    stream.Seek(0, SeekOrigin.Begin);
                    imageData = new byte[stream.Length];
                    BinaryReader reader = new BinaryReader(stream);
                    reader.Read(imageData, 0, (int)stream.Length);
                    reader.Close();
                    stream.Close();
                }
            }
            return imageData;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                byte[] bytestream;
               
                // With a coverheight of 80 the small image is decoded; with 150 the original is
                // decoded.
                if (Data.Preferences.coverheight < 100)
                    bytestream = ((EntryBase)value).ProductImageSmall_NC;
                else
                    bytestream = ((EntryBase)value).ProductImageOriginal_NC;

                    BitmapImage image = new BitmapImage();
                    MemoryStream stream = new MemoryStream(bytestream);
               
                    // StreamSource and DecodePixelHeight only take effect when they are set
                    // between BeginInit and EndInit.
                    image.BeginInit();
                    image.StreamSource = stream;

                    // Only the height is set, so WPF keeps the aspect ratio when it decodes at
                    // this size.
                    image.DecodePixelHeight = Preferences.coverheight;

                    image.EndInit();

                    return image;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
