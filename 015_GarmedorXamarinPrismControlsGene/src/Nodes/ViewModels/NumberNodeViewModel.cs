/*
 * Base for numeric nodes that are edited as text. NumberValue holds what the user typed, and Value
 * is parsed from it in the current UI culture on every read. Text that fails IsValidInput is not
 * stored but kept aside so the registered validator can report it. Loaded values reach the text
 * through InternalSetValue, which formats them with GetValueAsUICultureSafeText. Subclasses supply
 * the range, parsing and formatting, and may screen, sanitize or react to rejected input.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Input;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Models;
using Garmedor.Xamarin.Prism.Resources;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public abstract class NumberNodeViewModel<T> : ValueNodeViewModel<T>, IDataErrorInfo where T : struct, IComparable<T>
    {
        private string invalidNumberValue;
        private string numberValue;
        public abstract Range<T> ValueRange { get; }

        protected abstract T ParseValue( string value, CultureInfo isCulture );

        protected abstract string GetValueAsUICultureSafeText( T value );

        public override T Value => this.ParseValue( this.NumberValue, CultureInfo.CurrentUICulture );

        /// <summary>
        /// Shows the bare name when there is no range or its text is hidden; otherwise it appends
        /// "(min - max)".
        /// </summary>
        public string NameWithRange => this.ValueRange?.HideText ?? true ? this.Name : this.Name + " (" + this.ValueRange.MinAsText + " - " + this.ValueRange.MaxAsText + ")";

        public string NumberValue
        {
            get => this.numberValue;
            set
            {
                if( this.IsValidInput( value ) )
                {
                    // Accepted text clears any earlier rejected text, so the validator stops
                    // reporting it.
                    this.IsModified = true;
                    this.invalidNumberValue = string.Empty;
                    this.SetProperty( ref this.numberValue, value );
                    this.RaisePropertyChanged( nameof( this.Value ) );
                    this.RaisePropertyChanged( nameof( this.NumberValue ) );
                }
                else
                {
                    // Rejected text is not stored, so NumberValue keeps its previous text.
                    this.invalidNumberValue = value;
                    this.HandleInvalidInput( value );
                }
            }
        }

        public ICommand OnFocusChangedCommand { get; }

        public virtual string InvalidInputError { get; } = TextResources.NotAValidNumber;

        protected NumberNodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput ) : base( propertyValidator, optionalInput )
        {
            this.OnFocusChangedCommand = new Command<bool>( ( focus ) =>
            {
                // On losing focus, non-empty text is run through SanitizeInput and reassigned,
                // which sends it through screening again.
                if( !focus && !string.IsNullOrEmpty( this.NumberValue ) ) this.NumberValue = this.SanitizeInput( this.NumberValue );
            } );

            this.PropertyValidator.Register( nameof( this.Value ), ( value ) =>
             {
                 // The checks run in order and the first hit wins: rejected text, then range, then
                 // a failed parse. Null means no error.
                 if( !this.IsValidInput( this.invalidNumberValue ) && !string.IsNullOrEmpty( this.invalidNumberValue ) ) return this.InvalidInputError;
                 if( this.ValueRange.IsNotInRange( (T)value, this.NumberValue ) ) return string.Format( TextResources.NumberOutOfBoundsError, this.ValueRange.MinAsText, this.ValueRange.MaxAsText, this.NumberValue );
                 return !this.InternalTryParse( this.NumberValue, CultureInfo.CurrentUICulture, out T _ ) ? TextResources.NotAValidNumber : null;
             } );
        }

        protected virtual void HandleInvalidInput( string value )
        {
        }

        protected virtual string SanitizeInput( string value )
        {
            return value;
        }

        protected virtual bool IsValidInput( string value )
        {
            return true;
        }

        protected override void InternalSetValue( T value )
        {
            // Values loaded through SetValue become UI-culture text here, so Value reads them back
            // by parsing.
            this.NumberValue = this.GetValueAsUICultureSafeText( value );
        }
    }
}
