using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data.Interfaces;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Text of the link to the members of a master-data item, with their number.
    /// </summary>
    public class MasterDataToMembersLinkConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IMasterDataWithContactLink item)
                return $"{TextResources.Members} ({item.Members?.Count ?? 0})";

            return TextResources.Members;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
