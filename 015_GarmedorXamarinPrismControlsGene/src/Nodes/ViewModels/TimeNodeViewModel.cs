/*
 * Holds an optional time of day, parsed from date-time text and composed as hh:mm:ss, with a fixed
 * constant composed when there is no value.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using System;
using System.Globalization;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class TimeNodeViewModel : ValueNodeViewModel<TimeSpan?>, INodeRequired
    {
        private const string Format = @"hh\:mm\:ss";

        public TimeNodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput ) : base( propertyValidator, optionalInput )
        {
        }

        /// <summary>
        /// Shows "-" when there is no value; 1 h 5 min 9 s shows as 01:05:09.
        /// </summary>
        public string TimeValue => !this.Value.HasValue ? "-" : this.Value.Value.ToString( Format );

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out TimeSpan? result )
        {
            if( string.IsNullOrEmpty( value ) )
            {
                result = null;
                return true;
            }

            // Only the time-of-day part is kept. Text with a time and no date parses against the
            // current date, so "14:30" gives 14:30:00.
            if( DateTime.TryParse( value, isCulture, DateTimeStyles.None, out var dateResult ) )
            {
                // Parsed years below 1800 count as no value, and the parse still succeeds.
                if( dateResult.Year < 1800 )
                {
                    result = null;
                    return true;
                }

                result = dateResult.TimeOfDay;
                return true;
            }

            result = null;
            return false;
        }

        public override string Compose()
        {

            // Null composes to this fixed constant rather than to empty text.
            return this.Value == null ? "-700000" : this.Value.Value.ToString( Format );
        }
    }
}
