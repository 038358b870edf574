/*
 * Shows any value as invariant-culture text and parses edited text back to decimal. Text that
 * fails to parse, or falls outside MoneyMinValue to MoneyMaxValue, is clamped to one of those
 * bounds according to its sign.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Garmedor.Acmp.App.Converter.FloatingPoint
{
    public class StringToDecimalConverter : IValueConverter
    {
        #region Private properties

        /// <summary>
        /// The bounds are compared strictly, but a value equal to a bound still comes back as that
        /// same bound through the clamp branch.
        /// </summary>
        private const decimal MoneyMinValue = -922337203685477.5808m;

        private const decimal MoneyMaxValue = 922337203685477.5807m;

        #endregion

        #region Method IValueConverter.Convert

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return string.Empty;

            // Invariant formatting means 1.5m shows as "1.5" whatever the device culture.
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        #endregion

        #region Method IValueConverter.ConvertBack

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string stringValue)
            {
                if (string.IsNullOrEmpty(stringValue))
                    return null;

                // Only a leading sign and a dot are allowed, so "12.5" parses while "1,000" or
                // "1e3" do not.
                if (decimal.TryParse(stringValue,
                    NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign,
                        CultureInfo.InvariantCulture, out decimal result) && result < MoneyMaxValue && result > MoneyMinValue)
                {
                    return result;
                }
                else
                {
                    // The clamp direction depends only on a leading minus: "-abc" returns
                    // MoneyMinValue, while "abc" or "1,000" returns MoneyMaxValue.
                    if (((string)value).StartsWith("-"))
                    {
                        return MoneyMinValue;
                    }

                    return MoneyMaxValue;
                }
            }

            return null;
        }

        #endregion
    }
}
