using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Edits a small whole number as text; empty text gives no value, text that is no number in the
    /// short range keeps the old value.
    /// </summary>
    public class StringToShortConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string stringValue)
            {
                if (string.IsNullOrEmpty(stringValue))
                    return null;

                if (short.TryParse(stringValue, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out short result))
                    return System.Convert.ChangeType(result, Nullable.GetUnderlyingType(targetType) ?? typeof(short), CultureInfo.InvariantCulture);
            }

            return Binding.DoNothing;
        }
    }
}
