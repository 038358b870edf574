/*
 * Edits a memory size that is stored in KiB while the user types a number in a chosen unit from
 * KiB to TiB. Value is parsed from the typed text and scaled to KiB by the selected unit. Values
 * loaded through SetValue are shown in the largest unit that divides them evenly. Changing the
 * unit rescales the upper bound used by MemoryRange, so range checks and the shown maximum follow
 * the unit.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.ControlsGenerator.Models;
using Garmedor.Xamarin.Prism.Resources;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class MemoryNodeViewModel : NumberNodeViewModel<long>, INodeRequired
    {
        private int selectedIndex;
        /// <summary>
        /// Factor between neighbouring entries in Sizes; index 0 (KiB) is the stored unit.
        /// </summary>
        private const int ConversionNumber = 1024;

        public override Range<long> ValueRange { get; }

        /// <summary>
        /// Built on each read, so the message shows the range in the current unit and the text as
        /// typed.
        /// </summary>
        public override string InvalidInputError => string.Format( TextResources.NumberOutOfBoundsError, this.ValueRange.MinAsText, this.ValueRange.MaxAsText, this.NumberValue );

        public string CancelText => TextResources.Cancel;

        public string UnitText => TextResources.Unit;

        public int SelectedIndex
        {
            get => this.selectedIndex;
            set
            {
                // Negative indexes are ignored, leaving the unit unchanged.
                if( value < 0 ) return;
                this.SetProperty( ref this.selectedIndex, value );
                ( ( MemoryRange )this.ValueRange ).UpdateMaxComparer( this.GetSizeByUnitFromUnit( this.ValueRange.Max, 0, this.SelectedIndex ) );
                this.RaisePropertyChanged( nameof( SelectedSize ) );
                // The same text now means a different number of KiB, so Value is announced as
                // changed and the node is marked modified.
                this.RaisePropertyChanged( nameof( Value ) );
                this.IsModified = true;
            }
        }

        /// <summary>
        /// Falls back to the first unit if the index is past the end of the list.
        /// </summary>
        public string SelectedSize => this.Sizes.Count > this.SelectedIndex ? this.Sizes[this.SelectedIndex] : this.Sizes[0];

        protected override bool IsValidInput( string value )
        {
            // Screening uses the full parse, so text that is not a number, or that overflows once
            // scaled, is kept aside as invalid instead of stored.
            return this.InternalTryParse( value, CultureInfo.CurrentUICulture, out long _ );
        }

        public ObservableCollection<string> Sizes { get; } = new ObservableCollection<string>
        {
            "KiB",
            "MiB",
            "GiB",
            "TiB"
        };

        public MemoryNodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput ) : base( propertyValidator, optionalInput )
        {
            // Min is 0 and the range text is hidden; the upper bound is long.MaxValue KiB.
            this.ValueRange = new MemoryRange( 0, long.MaxValue, true );
            ( this.ValueRange as MemoryRange ).UpdateMaxComparer( this.GetSizeByUnitFromUnit( this.ValueRange.Max, 0, this.SelectedIndex ) );
        }

        protected override string GetValueAsUICultureSafeText( long value )
        {
            return value.ToString( CultureInfo.CurrentUICulture );
        }

        protected override long ParseValue( string value, CultureInfo isCulture )
        {
            return InternalTryParse( value, isCulture, out long result ) ? result : 0;
        }

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out long result )
        {
            if( string.IsNullOrEmpty( value ) )
            {
                result = 0;
                return true;
            }

            NumberStyles styles = NumberStyles.Number;

            // NumberStyles.Number allows a decimal point and group separators, so "1.5" in MiB
            // with an en-style culture scales to 1536 KiB.
            if( decimal.TryParse( value, styles, isCulture, out var sum ) )
            {
                try
                {
                    // Converts from the selected unit down to KiB; any fraction left after scaling
                    // is truncated by the long cast.
                    result = GetSizeByUnitFromUnit( sum, this.SelectedIndex, 0 );
                    return true;
                }
                catch( OverflowException )
                {
                    // Scaling or casting past the long range throws OverflowException, which
                    // becomes a failed parse.
                    result = 0;
                    return false;
                }
            }

            result = 0;
            return false;
        }

        protected override void HandleInvalidInput( string value )
        {
            base.HandleInvalidInput( value );
            this.RaisePropertyChanged( nameof( Value ) );
        }

        /// <summary>
        /// Moving to a larger unit divides by 1024 per step, and moving to a smaller one
        /// multiplies. For example, long.MaxValue KiB converted to GiB (index 2) gives
        /// 8796093022207 after truncation.
        /// </summary>
        private long GetSizeByUnitFromUnit( decimal value, int currentUnitIndex, int targetUnitIndex )
        {
            if( targetUnitIndex > currentUnitIndex )
            {
                for( ; currentUnitIndex < targetUnitIndex; currentUnitIndex++ )
                {
                    value /= ConversionNumber;
                }
            }
            else if( targetUnitIndex < currentUnitIndex )
            {
                for( ; currentUnitIndex > targetUnitIndex; currentUnitIndex-- )
                {
                    value *= ConversionNumber;
                }
            }

            // The explicit cast truncates toward zero and throws OverflowException when the
            // decimal is outside the long range.
            return ( long )value;
        }

        protected override void InternalSetValue( long value )
        {
            int sizeIndex = 0;
            decimal valueInKilo = value;

            // Picks the largest unit that divides the number exactly and keeps it above 1024,
            // stopping at TiB; for example 3145728 KiB shows as 3.000 GiB.
            for( ; valueInKilo > ConversionNumber && valueInKilo % ConversionNumber == 0 && sizeIndex < this.Sizes.Count - 1; valueInKilo /= ConversionNumber, sizeIndex++ ) ;

            // The unit is set before the text, so the formatted text is parsed back in the unit it
            // was written in.
            this.SelectedIndex = sizeIndex;
            // Formatted with three decimals in the UI culture, such as "3.000". A value of exactly
            // 1048576 KiB stops at 1024 MiB, because the loop needs more than 1024 to continue.
            this.NumberValue = valueInKilo.ToString( "F3", CultureInfo.CurrentUICulture );
        }
    }

    /// <summary>
    /// A range whose upper check uses a comparer expressed in the selected unit instead of the
    /// fixed Max in KiB.
    /// </summary>
    public class MemoryRange : Range<long>
    {
        private long maxComparer;
        public MemoryRange( long min, long max, bool hideText ) : base( min, max, hideText )
        {
            // Starts equal to Max, which matches the KiB unit selected at construction.
            maxComparer = Max;
        }

        public void UpdateMaxComparer( long maxComparer )
        {
            this.maxComparer = maxComparer;
            // The shown maximum follows the unit.
            MaxAsText = maxComparer.ToString();
        }

        internal override bool IsNotInRange( long parsedValue, string rawNumberValue )
        {
            // Whole-number text is compared as typed, in the selected unit, against Min and the
            // comparer. Text that is not a plain integer, such as "1.5", falls back to the base
            // check with both values.
            if( long.TryParse( rawNumberValue, out var result ) ) return ( result.CompareTo( Min ) < 0 || result.CompareTo( maxComparer ) > 0 );
            return base.IsNotInRange( parsedValue, rawNumberValue );
        }
    }
}
