using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Text colour on the escalation colour: dark on the light yellow of level three, light on the
    /// others.
    /// </summary>
    public class TicketEscalationToFontColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TicketEscalationStatus status)
            {
                if (status == TicketEscalationStatus.None)
                    return Color.Default;

                return status == TicketEscalationStatus.LevelThree ? Color.Black : Color.White;
            }

            return Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
