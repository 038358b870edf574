using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// An e-mail that could not be sent shows the error icon.
    /// </summary>
    public class EmailToIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Email email)
                return email.ErrorCode != 0 ? "mail_error.png" : "mail_monitor.png";

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
