/*
 * This WPF binding converter returns the negation of a bool, and the cast throws if the value is
 * not a bool. ConvertBack throws.
 */
using System;
using System.Windows.Data;

namespace Microsoft.Windows.Controls.Core.Converters
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(bool) value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
