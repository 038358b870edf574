using System;
using System.Globalization;
using Garmedor.Acmp.Data;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.ImageConverter
{
    /// <summary>
    /// Icon of the kind of item a document is linked to.
    /// </summary>
    public class LinkItemKindToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is LinkItemKind kind)
            {
                switch (kind)
                {
                    case LinkItemKind.HdTicket:
                        return "helpdesktickets.png";
                    case LinkItemKind.Attachment:
                        return "attach.png";
                    case LinkItemKind.Contact:
                    case LinkItemKind.AcmpUser:
                        return "user.png";
                    case LinkItemKind.Client:
                        return "asset.png";
                    default:
                        return "document.png";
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
