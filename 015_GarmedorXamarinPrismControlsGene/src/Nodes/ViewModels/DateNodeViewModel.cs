/*
 * Date-only node that shows its value as a culture short date or "-". It serializes the value as
 * ISO 8601 round-trip text after AsUtc, and parses text in the supplied culture.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System;
using System.Globalization;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class DateNodeViewModel : ValueNodeViewModel<DateTime?>, INodeRequired
    {
        public string StringValue
        {
            get
            {

                return Value?.ToString("d") ?? "-";
            }
        }

        public string PlaceholderText { get; } = TextResources.Choose;

        public DateNodeViewModel(IBasePropertyValidator propertyValidator, bool optionalInput) : base(propertyValidator, optionalInput)
        {
        }

        public override string Compose()
        {
            if (Value.HasValue)
            {
                return Value.Value.AsUtc().ToString("o");
            }
            // Without a value, a fixed marker string is sent instead of a date.
            return "-700000";
        }

        protected override bool InternalTryParse(string value, CultureInfo isCulture, out DateTime? result)
        {
            if (string.IsNullOrEmpty(value))
            {
                result = null;
                return true;
            }

            // The parsed date keeps whatever Kind parsing produced; no conversion to UTC happens
            // here.
            if (DateTime.TryParse(value, isCulture, DateTimeStyles.None, out var year))
            {
                result = year;
                return true;
            }
            else
            {
                // An all-zero timestamp cannot be parsed as a date, because its month and day are
                // zero. This exact text is therefore mapped to DateTime.MinValue instead of
                // failing.
                if (value == "0000-00-00T00:00:00.000Z")
                {
                    result = DateTime.MinValue;
                    return true;
                }
                result = null;
                return false;
            }
        }
    }
}
