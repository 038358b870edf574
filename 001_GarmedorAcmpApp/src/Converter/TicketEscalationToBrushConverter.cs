/*
 * Maps ticket escalation levels one to five to a solid brush, each with a fixed color.
 */
using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketEscalationToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a TicketEscalationStatus, including null, falls through to the
            // InvalidOperationException below.
            if (value is TicketEscalationStatus)
            {
                switch ((TicketEscalationStatus)value)
                {
                    case TicketEscalationStatus.LevelOne:
                        // These hex values are the same as in TicketEscalationToColorConverter, so
                        // changing one level's color means editing both converters.
                        return new SolidColorBrush(Color.FromHex("#a0c4a0"));
                    case TicketEscalationStatus.LevelTwo:
                        return new SolidColorBrush(Color.FromHex("#5a8ac7"));
                    case TicketEscalationStatus.LevelThree:
                        return new SolidColorBrush(Color.FromHex("#fbee5e"));
                    case TicketEscalationStatus.LevelFour:
                        return new SolidColorBrush(Color.FromHex("#eda04d"));
                    case TicketEscalationStatus.LevelFive:
                        return new SolidColorBrush(Color.FromHex("#dc404f"));
                    default:
                        // Enum values outside the five levels return Color.Transparent rather than
                        // a brush.
                        return Color.Transparent;
                }
            }

            throw new InvalidOperationException("Tried to convert value of invalid type.");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
