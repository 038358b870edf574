/*
 * Base for nodes that hold one typed value. Data comes in through TryParseAcmpData, is parsed by
 * the subclass with a fixed en culture, and is stored through SetValue; Compose turns Value back
 * into text. Errors come from the injected validator through IDataErrorInfo, and Valid is true
 * when the validator reports no message for Value.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public abstract class ValueNodeViewModel<T> : NodeViewModel, IParsable, IDataErrorInfo
    {
        private T value;

        private bool enableInput;

        protected abstract bool InternalTryParse( string value, CultureInfo isCulture, out T result );

        protected IBasePropertyValidator PropertyValidator { get; }

        public virtual T Value { get => this.value; set { this.SetProperty( ref this.value, value ); this.IsModified = true; } }

        public bool OptionalInput { get; }

        public bool EnableInput { get => this.enableInput; set => this.SetProperty( ref this.enableInput, value ); }

        /// <summary>
        /// Exchange text is read with this culture regardless of the UI culture.
        /// </summary>
        protected CultureInfo AcmpDataCulture { get; } = CultureInfo.GetCultureInfo( "en" );

        /// <summary>
        /// Starts true; Require clears it, and subclasses such as the IPv4 node read it in their
        /// rules.
        /// </summary>
        public bool IsNullable { get; private set; } = true;

        protected ValueNodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput )
        {
            this.PropertyValidator = propertyValidator;
            this.OptionalInput = optionalInput;
            // Optional inputs start disabled.
            this.EnableInput = !this.OptionalInput;
        }

        public virtual void Require()
        {
            this.IsNullable = false;
            // Strings must be non-empty, and other values must be non-null and differ from
            // default(T). So 0 counts as missing for a long, while for TimeSpan? only null does
            // and midnight passes.
            this.PropertyValidator.Register( nameof( this.Value ), value => value is string ? !string.IsNullOrEmpty( value as string ) : value != null && !value.Equals( default( T ) ), Resources.TextResources.Mandatory );
        }

        protected override void OnToggleEdit()
        {
            base.OnToggleEdit();
            // Re-announces Value so views refresh when edit mode changes.
            this.RaisePropertyChanged( nameof( this.Value ) );
        }

        public virtual string Compose()
        {
            return this.Value?.ToString() ?? string.Empty;
        }

        public bool TryParseAcmpData( string value )
        {
            if( this.InternalTryParse( value, this.AcmpDataCulture, out T result ) )
            {
                this.SetValue( result );
                return true;
            }

            return false;
        }

        public bool TryParseAcmpData( object value )
        {
            // Only an exact type match is taken; a boxed int does not match when T is long.
            if( value is T t )
            {
                this.SetValue( t );
                return true;
            }

            return false;
        }

        protected virtual void InternalSetValue( T value )
        {
            this.Value = value;
        }

        protected void SetValue( T value )
        {
            this.InternalSetValue( value );
            // Announced even when InternalSetValue writes elsewhere, as numeric nodes do into
            // their text.
            this.RaisePropertyChanged( nameof( this.Value ) );
        }

        public override bool Valid
        {
            get
            {
                IDataErrorInfo _this = this;
                // No message for Value means the node is valid.
                return _this == null ? true : string.IsNullOrEmpty( _this[nameof( this.Value )] );
            }
        }

        /// <summary>
        /// No object-level error is reported.
        /// </summary>
        public string Error => null;

        public string this[string columnName] => this.PropertyValidator.GetErrorMessage( this, columnName );
    }
}
