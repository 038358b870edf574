/*
 * Multiplies a bound numeric value by RelativeSize for one-way bindings; converting back throws.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Services.Dialogs
{
    public class RelativeContentSizeConverter : IValueConverter
    {
        private double relativeSize;

        public double RelativeSize
        {
            get { return this.relativeSize; }
            // A value of 0 means full size (1), values above 1 are read as percentages (80 becomes
            // 0.8), and anything else is kept as a fraction.
            set
            {
                if (value == 0)
                    this.relativeSize = 1;
                else if (value > 1)
                    this.relativeSize = value / 100;
                else
                    this.relativeSize = value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is parsed from its string form using the current culture, so RelativeSize
            // 0.8 and a value of 500 give 400.
            double actualSize = double.Parse(value.ToString());
            return this.RelativeSize * actualSize;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
