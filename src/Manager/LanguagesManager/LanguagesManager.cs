/*
 * Builds the fixed list of interface languages for a combo box. Each item shows a 12-pixel-high
 * flag, decoded from an embedded PNG resource, next to the language's native name, and keeps that
 * name in its Language property. For each of the four entries, the constructor runs
 * ConvertImageData, then GetImage, then LanguageItem. Setting SelectedItem also copies its name
 * into SelectedString, and GetLanguage maps a stored name back to its item.
 */
using System.Collections.Generic;
using MediaBase.Data.Structure;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Media;

namespace MediaBase.Manager.LanguagesManager
{
    public class LanguagesManager
    {
        public List<LanguageComboBoxItem> Languages { get; set; }
        LanguageComboBoxItem selectedItem;
        public LanguageComboBoxItem SelectedItem
        {
            set
            {
                this.selectedItem = value;
                // A null value throws NullReferenceException here, because its Language is read.
                // SelectedString can also be set on its own, so it does not always match
                // selectedItem.
                this.SelectedString = value.Language;
            }
            get { return this.selectedItem; }
        }

        public string SelectedString { get; set; }

        public LanguagesManager()
        {
            Languages = new List<LanguageComboBoxItem>();

            // Englisch
            Languages.Add(LanguageItem("English", GetImage(ConvertImageData("MediaBase.Bitmaps.Languages.us.png"), 12)));
            // Deutsch
            Languages.Add(LanguageItem("Deutsch", GetImage(ConvertImageData("MediaBase.Bitmaps.Languages.de.png"), 12)));
            // Russian
            Languages.Add(LanguageItem("Русский", GetImage(ConvertImageData("MediaBase.Bitmaps.Languages.ru.png"), 12)));
            // Dutch
            Languages.Add(LanguageItem("Nederlands", GetImage(ConvertImageData("MediaBase.Bitmaps.Languages.nl.png"), 12)));
        }
        /// <summary>
        /// The visible content is a WrapPanel holding the flag and then the name. A WPF element can
        /// have only one visual parent, so each Image passed in must be a fresh one.
        /// </summary>
        public LanguageComboBoxItem LanguageItem(string language, Image flag)
        {
            LanguageComboBoxItem comboItem = new LanguageComboBoxItem();
            comboItem.Language = language;

            WrapPanel panel = new WrapPanel();

            panel.Children.Add(flag);
            TextBlock text = new TextBlock();
            text.Text = language;
            panel.Children.Add(text);

            comboItem.Content = panel;
            return comboItem;
        }
        private byte[] ConvertImageData(string bmp)
        {
            // The resource name is the namespace-qualified path of the embedded file.
            // GetManifestResourceStream returns null for an unknown name, and then reading Length
            // throws NullReferenceException.
            Stream manifestResourceStream = this.GetType().Assembly.GetManifestResourceStream(bmp);
            byte[] bmpBytes = new byte[manifestResourceStream.Length];
            manifestResourceStream.Read(bmpBytes, 0, bmpBytes.Length);
            return bmpBytes;
        }
        /// <summary>
        /// Returns an image
        /// </summary>
        /// <param name="logo"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private Image GetImage(byte[] logo, int height)
        {
            BitmapImage biPlayLogo = new BitmapImage();
            MemoryStream msPlayLogo = new MemoryStream(logo);
            biPlayLogo.BeginInit();
            // With only the height set, the image is decoded 12 pixels high and its width is
            // scaled to keep the aspect ratio. The properties must be set between BeginInit and
            // EndInit.
            biPlayLogo.DecodePixelHeight = height;
            biPlayLogo.StreamSource = msPlayLogo;
            biPlayLogo.EndInit();
            Image image = new Image();
            image.Stretch = Stretch.Uniform;
            image.Source = biPlayLogo;
            return image;
        }
        /// <summary>
        /// Returns LanguageComboBoxItem item for the given language string, if none is available will return null
        /// </summary>
        /// <param name="language"></param>
        /// <returns></returns>
        public LanguageComboBoxItem GetLanguage(string language)
        {
            // Linear search using ==, which compares strings ordinally and is case-sensitive. It
            // returns the first item whose Language matches, so "english" finds nothing and
            // returns null.
            foreach (LanguageComboBoxItem item in Languages)
            {
                if (item.Language == language)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
