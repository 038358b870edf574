using System;
using System.Globalization;
using System.Linq;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// The number of addresses in To, CC and BCC together; the fields hold lists separated by ";".
    /// </summary>
    public class EmailToTargetCountStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Email email)
            {
                var count = string.Join(";", email.Recipient, email.CC, email.BCC)
                    .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Count(address => !string.IsNullOrWhiteSpace(address));
                return count.ToString(culture);
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
