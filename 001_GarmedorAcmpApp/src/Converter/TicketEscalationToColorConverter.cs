/*
 * Maps ticket escalation levels one to five to fixed Color values, with Color.Transparent for any
 * other enum value.
 */
using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    public class TicketEscalationToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values that are not a TicketEscalationStatus, including null, throw
            // InvalidOperationException instead of returning a default color.
            if (value is TicketEscalationStatus)
            {
                switch ((TicketEscalationStatus)value)
                {
                    case TicketEscalationStatus.LevelOne:
                        // These hex values are the same as in TicketEscalationToBrushConverter;
                        // keep both in step when changing a level's color.
                        return Color.FromHex("#a0c4a0");
                    case TicketEscalationStatus.LevelTwo:
                        return Color.FromHex("#5a8ac7");
                    case TicketEscalationStatus.LevelThree:
                        return Color.FromHex("#fbee5e");
                    case TicketEscalationStatus.LevelFour:
                        return Color.FromHex("#eda04d");
                    case TicketEscalationStatus.LevelFive:
                        return Color.FromHex("#dc404f");
                    default:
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
