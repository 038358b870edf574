/*
 * Formats an Address as three display lines: street, then postal code with city, then country;
 * converting back is not supported.
 */
using Garmedor.Acmp.Data;

using System;
using System.Globalization;

using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter
{
	public class AddressValueConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			if (value is Address a)
			{
				// The space is added only when a postal code exists, so an empty code leaves the
				// city alone on the second line with no leading space.
				return $"{a.Street}\n{a.PostalCode}{(string.IsNullOrEmpty(a.PostalCode) ? string.Empty : " ")}{a.City}\n{a.Country}";
			}
			else
				throw new InvalidOperationException("Invalid input type");
		}
		
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
