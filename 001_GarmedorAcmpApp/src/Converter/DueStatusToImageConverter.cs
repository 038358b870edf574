using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// A reached resubmission shows a flag, a pending one a clock.
    /// </summary>
    public class DueStatusToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DueStatus status)
                return status == DueStatus.Pending ? "clock_tintable.png" : "ic_flag_stop.png";

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
