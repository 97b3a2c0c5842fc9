/*
 * Binding converter between enum values and their integer form, returning 0 when the input is not
 * of the expected kind.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace FenleBex.UI.Converters
{
    public class IntToEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is System.Enum)
                return (int)value;
            else
                return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // targetType names the enum to rebuild, so 2 becomes that enum's member numbered 2,
            // even if none is declared.
            if (value is int)
                return System.Enum.ToObject(targetType, value);
            else
                return 0;
        }
    }
}
