/*
 * Edits a signed 64-bit integer as text. Input is first screened to digits and minus signs, then
 * parsed with the current UI culture by the number base class, which reads Value back from that
 * text on every read. The bounds default to the full long range, and in that case the range is
 * left out of the label.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.ControlsGenerator.Models;
using System;
using System.Globalization;
using System.Linq;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class IntegerNodeViewModel : NumberNodeViewModel<long>, INodeRequired
    {
        public class IntegerRange: Range<long>
        {
            public IntegerRange( long min, long max, bool hideText ) : base( min, max, hideText )
            {

            }
        }
        public override Range<long> ValueRange { get; }

        public IntegerNodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput, long lowerBoundary = long.MinValue, long upperBoundary = long.MaxValue ) : base( propertyValidator, optionalInput )
        {
            // The range text is hidden only when both bounds keep their defaults; narrowing either
            // bound makes it show.
            this.ValueRange = new IntegerRange( lowerBoundary, upperBoundary, lowerBoundary == long.MinValue && upperBoundary == long.MaxValue );
        }

        protected override string GetValueAsUICultureSafeText( long value )
        {
            return value.ToString( CultureInfo.CurrentUICulture );
        }

        protected override bool IsValidInput( string value )
        {
            // Null and empty text pass. A letter or decimal separator is rejected before the text
            // is stored, while text such as "1-2" passes here and is caught later when parsing
            // fails.
            return value == null || value.All( x => char.IsDigit( x ) || x == '-' );
        }

        protected override void HandleInvalidInput( string value )
        {
            base.HandleInvalidInput( value );
            // Raising Value lets listeners re-query its error, which now reports the rejected text
            // kept by the base class.
            this.RaisePropertyChanged( nameof( Value ) );
        }

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out long result )
        {
            if( string.IsNullOrEmpty( value ) )
            {
                result = 0;
                return true;
            }

            return long.TryParse( value, NumberStyles.Integer, isCulture, out result );

        }

        protected override long ParseValue( string value, CultureInfo isCulture )
        {
            // Unparsable text reads as 0, and empty text also parses to 0 as a success.
            return InternalTryParse( value, isCulture, out long result ) ? result : 0;
        }
    }
}
