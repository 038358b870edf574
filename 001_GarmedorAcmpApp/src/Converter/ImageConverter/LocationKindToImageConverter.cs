using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.ImageConverter
{
    /// <summary>
    /// Icon of the kind of a location.
    /// </summary>
    public class LocationKindToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is LocationKind kind)
            {
                switch (kind)
                {
                    case LocationKind.Building:
                        return "building.png";
                    case LocationKind.Room:
                        return "room.png";
                    default:
                        return "locations.png";
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
