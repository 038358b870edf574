using System;
using System.Globalization;

namespace Garmedor.Utility
{
    public static class FloatHelper
    {
        /// <summary>
        /// Parses a number typed with ',' or '.' as decimal separator (e.g. "3,14" and "3.14" give 3.14),
        /// rounded to the given number of decimals.
        /// </summary>
        public static bool TryParseAndSanatizeInvariant(string value, NumberStyles styles, out double result, int decimals)
        {
            if (!double.TryParse(value?.Replace(',', '.'), styles, CultureInfo.InvariantCulture, out result))
            {
                return false;
            }

            result = Math.Round(result, decimals);
            return true;
        }

        public static bool TryParseByCulture(string value, NumberStyles styles, CultureInfo culture, out double result)
        {
            return double.TryParse(value, styles, culture, out result);
        }
    }
}
