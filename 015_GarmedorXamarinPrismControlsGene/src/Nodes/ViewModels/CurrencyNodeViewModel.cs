/*
 * Decimal node for money amounts. It filters keystrokes to digits and separators, parses with the
 * supplied culture, rounds parsed values to two places and formats them for display in the current
 * UI culture. Its range hides its bound text when no bounds are given.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System;
using System.Globalization;
using System.Linq;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class CurrencyNodeViewModel : NumberNodeViewModel<decimal>, INodeRequired
    {
        public string Currency { get;  }
        public override Models.Range<decimal> ValueRange { get; }

        public CurrencyNodeViewModel(string currency,IBasePropertyValidator propertyValidator, bool optionalInput, decimal lowerBoundary = decimal.MinValue, decimal upperBoundary = decimal.MaxValue) : base(propertyValidator, optionalInput)
        {
            Currency = currency;
            // The hide-text flag is true only when the caller passed neither limit, because both
            // default bounds mean unbounded.
            ValueRange = new CurrencyRange(lowerBoundary, upperBoundary, lowerBoundary == decimal.MinValue && upperBoundary == decimal.MaxValue);
        }

        protected override bool IsValidInput(string value)
        {
            //See every character if it is valid. If not return false;
            return value == null || value.All((x) => Char.IsDigit(x) || x == ',' || x == '.' || x == '-');
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out decimal result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = 0;
                return true;
            }

            NumberStyles ns = NumberStyles.Number;

            // NumberStyles.Number allows a leading sign, thousands separators and one decimal
            // point, all as defined by isCulture.
            return decimal.TryParse(value,ns, isCulture, out result);
        }

        protected override decimal ParseValue(string value, CultureInfo isCulture)
        {
            if (!string.IsNullOrEmpty(value) && InternalTryParse(value, isCulture, out var result))
            {
                // Math.Round on decimal rounds midpoints to even, so 1.005 becomes 1.00 and 1.015
                // becomes 1.02. Empty or unparseable input yields zero.
                return Math.Round(result, 2);
            }

            return decimal.Zero;
        }

        protected override string GetValueAsUICultureSafeText(decimal value)
        {
            return value.ToString(CultureInfo.CurrentUICulture);
        }
    }
      
}
