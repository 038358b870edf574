/*
 * Double node that passes input through FloatHelper with a configured number of decimals, parses
 * with the supplied culture and shows values in the current UI culture.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using System;
using System.Globalization;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
   public class FloatingPointNodeViewModel : NumberNodeViewModel<double>, INodeRequired
    {
        private readonly int decimals;

        public override Models.Range<double> ValueRange { get; }

        public FloatingPointNodeViewModel(int decimals,IBasePropertyValidator propertyValidator, bool optionalInput, double lowerBoundary = double.MinValue, double upperBoundary = double.MaxValue) : base(propertyValidator, optionalInput)
        {
            this.decimals = decimals;
            // Hide-text is true only when neither bound was passed, since both defaults mean
            // unbounded.
            ValueRange = new FloatingRange(lowerBoundary, upperBoundary, lowerBoundary == double.MinValue && upperBoundary == double.MaxValue);
        }

        protected override string SanitizeInput(string value)
        {
            // Partial entries are returned untouched so typing can continue. "3." or "3," keeps
            // its trailing separator, which reformatting as a number would drop, and a lone "-"
            // waits for digits.
            if (string.IsNullOrEmpty(value) || value[value.Length - 1] == '.' || value[value.Length - 1] == ',' || value == "-") return value;
#pragma warning disable CA1305 // Specify IFormatProvider
            // Other text is parsed with the data culture and reformatted in the UI culture, so
            // text that fails to parse is shown as 0.
            return ParseValue(value, AcmpDataCulture).ToString(CultureInfo.CurrentUICulture);
#pragma warning restore CA1305 // Specify IFormatProvider
        }

        protected override string GetValueAsUICultureSafeText(double value)
        {
            return value.ToString(CultureInfo.CurrentUICulture);
        }

        protected override double ParseValue(string value, CultureInfo isCulture)
        {
            // Only the text, the float style and decimals reach the helper. Empty text or a failed
            // parse gives 0.
            if (!string.IsNullOrEmpty(value) && FloatHelper.TryParseAndSanatizeInvariant(value, NumberStyles.Float, out double result, decimals))
            {
                return result;
            }

            return 0.0d;
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out double result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = 0.0d;
                return true;
            }

            return FloatHelper.TryParseByCulture(value, NumberStyles.Float, isCulture, out result);
        }
    }
}
