using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// New and changed tickets are marked with an icon; read ones have none.
    /// </summary>
    public class TicketReadStateToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TicketReadState state)
            {
                switch (state)
                {
                    case TicketReadState.New:
                        return "ic_info.png";
                    case TicketReadState.Modified:
                        return "ticket_edit_white.png";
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
