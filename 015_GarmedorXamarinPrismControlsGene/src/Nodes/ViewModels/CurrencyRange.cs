/*
 * Decimal range whose bound texts are fixed in the UI culture at construction, and whose range
 * check re-parses the raw text in that culture.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Models;
using System.Globalization;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class CurrencyRange : Range<decimal>
    {
        public CurrencyRange(decimal min, decimal max, bool hideText)
        {
            Min = min;
            Max = max;
            HideText = hideText;
            MinAsText = Min.ToString(CultureInfo.CurrentUICulture);
            MaxAsText = Max.ToString(CultureInfo.CurrentUICulture);
        }

        internal override bool IsNotInRange(decimal parsedValue, string rawNumberValue)
        {
            // Empty or unparseable text counts as out of range. Otherwise the parsedValue argument
            // is replaced by the value parsed from the raw text, so the check follows what was
            // typed in the UI culture.
            if (string.IsNullOrEmpty(rawNumberValue) || !decimal.TryParse(rawNumberValue, NumberStyles.Number, CultureInfo.CurrentUICulture, out _))
            {
                return true;
            }

#pragma warning disable CA1305 // Specify IFormatProvider
            return base.IsNotInRange(decimal.Parse(rawNumberValue, CultureInfo.CurrentUICulture), rawNumberValue);
#pragma warning restore CA1305 // Specify IFormatProvider
        }
    }
}
