using System;
using System.Globalization;
using Garmedor.Acmp.App.Resources;
using Garmedor.Acmp.Data.Interfaces;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
    /// <summary>
    /// Text of the link to the contact persons of a master-data item, with their number.
    /// </summary>
    public class MasterDataToContactPersonsLinkConverter : IValueConverter
    {
        protected virtual string Caption => TextResources.ContactPersons;

        protected virtual int? Count(IMasterDataWithContactLink item) => item.ContactPersons?.Count;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IMasterDataWithContactLink item)
                return $"{Caption} ({Count(item) ?? 0})";

            return Caption;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
