using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.ImageConverter
{
    /// <summary>
    /// A contact that is a user gets the user icon, other contacts the contact icon.
    /// </summary>
    public class IsUserToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isUser && isUser ? "user.png" : "contacts.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
