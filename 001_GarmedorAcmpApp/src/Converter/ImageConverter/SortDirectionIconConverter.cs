using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.ImageConverter
{
    /// <summary>
    /// Icon of the sort direction: descending when the sorting is inverted.
    /// </summary>
    public class SortDirectionIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool inverted && inverted ? "sort_descending.png" : "sort_ascending.png";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
