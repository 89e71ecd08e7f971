/*
 * Value converter for WPF bindings that turns a Color into a new SolidColorBrush and a
 * SolidColorBrush back into its Color, passing null through unchanged in both directions.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

using System.Windows.Controls;

namespace Microsoft.Windows.Controls.Core.Converters
{
    public class ColorToSolidColorBrushConverter : IValueConverter
    {        
        #region IValueConverter Members

        public object Convert(object value, Type targetType, 
                              object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // A non-null value that is not a Color throws InvalidCastException; each call
                // creates a new brush.
                return new SolidColorBrush((Color)value);
            }
            
            return value;
        }

        public object ConvertBack(object value, Type targetType,        
                                  object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                return ((SolidColorBrush)value).Color;
            }

            return value;
        }

        #endregion
    }
}
