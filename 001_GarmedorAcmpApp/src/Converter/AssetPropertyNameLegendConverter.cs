/*
 * Appends marker symbols to the legend text given as the converter parameter, depending on flags
 * of the bound Asset.
 */
using System;
using System.Globalization;

using Xamarin.Forms;

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Converter
{
	public class AssetPropertyNameLegendConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Without both an Asset and a string parameter, this returns null rather than
			// throwing. A parameter "Name" on an asset that has shared attributes and belongs to a
			// collection yields "Name ❶ ❷", always in that order.
			if (value is Asset a && parameter is string v)
			{
				var val = v;

				//Shared attributes
				if (a.HasSharedAttributes)
					val += " ❶";
				//Part of a collection
				if (a.AssetCollectionId.HasValue)
					val += " ❷";

				return val;
			}

			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
