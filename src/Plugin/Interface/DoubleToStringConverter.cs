/*
 * WPF value converter that turns a double into display text through the shared formatting helper
 * and parses edited text back to a double. Either a comma or a dot works as the decimal separator.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Utils = TFlex.Gears.GeneralUtils.Utils;

namespace TFlex.Gears.Plugin.Interface
{
    public class DoubleToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Utils.ToString((double)value, 3, false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Commas become dots before the invariant parse, so "1,5" and "1.5" both give 1.5.
            // Text with both separators, such as "1.234,5", becomes "1.234.5" and throws
            // FormatException.
            return double.Parse(((string)value).Replace(',', '.'), NumberStyles.Any, CultureInfo.InvariantCulture);
        }
    }
}
