/*
 * Keeps an IPv4 address in dotted form for display and exchanges it with the data layer as twelve
 * digits, three per octet. InternalTryParse accepts incoming text, and InternalSetValue splits it
 * into octets; Compose turns the dotted Value back into the padded digits. A validator rule checks
 * the dotted form against the regular expression, and an optional scan command can fill Value.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class IpAddressV4NodeViewModel : ValueNodeViewModel<string>, IDataErrorInfo, INodeRequired
    {
        /// <summary>
        /// The four capture groups hold the octets, which Compose reads back.
        /// </summary>
        private static readonly Regex IpExpression = new Regex( @"^(25[0-5]|2[0-4][0-9]|[01][0-9]?[0-9]?|[2-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$" );

        public ICommand ScanCommand { get; set; }

        public bool HasCommand { get; }

        public ScanContext ScanContext { get; }

        public IpAddressV4NodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput, ICommand scanCommand = null ) : base( propertyValidator, optionalInput )
        {
            // IsNullable is read when the rule runs, so once Require has run an empty address is
            // reported as invalid.
            this.PropertyValidator.Register( "Value", _ => ValidateIPv4( this.Value, this.IsNullable ), TextResources.InvalidIpAddressError );
            this.ScanCommand = scanCommand;
            this.HasCommand = this.ScanCommand != null;
            this.ScanContext = new ScanContext( delegate ( string result )
            {
                this.Value = result;
            } );
            this.RaisePropertyChanged( null );
        }

        private static bool ValidateIPv4( string input, bool nullable )
        {
            if( !string.IsNullOrEmpty( input ) ) return IpExpression.IsMatch( input );
            return nullable ? true : false;
        }

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out string result )
        {
            if( string.IsNullOrEmpty( value ) )
            {
                result = string.Empty;
                return true;
            }

            value = value.Trim();

            // After trimming, only the twelve-character exchange form is accepted; any other
            // length fails with a null result.
            if( value.Length == 12 )
            {
                result = value;
                return true;
            }

            result = null;
            return false;
        }

        protected override void InternalSetValue( string value )
        {
            // Empty text keeps the current Value.
            if( string.IsNullOrEmpty( value ) ) return;
            int[] addressParts = new int[4];

            for( int i = 0; i < 4; i++ )
            {
                // Each octet is a fixed three-character slice, and int.Parse drops leading zeros,
                // so "192168001005" becomes 192.168.1.5.
                string part = value.Substring( i * 3, 3 );
                addressParts[i] = int.Parse( part );
            }

            this.Value = addressParts[0] + "." + addressParts[1] + "." + addressParts[2] + "." + addressParts[3];
        }

        public override string Compose()
        {
            string[] addressParts;


            // An empty address composes to twelve zeros.
            if( string.IsNullOrEmpty( this.Value ) )
            {
                addressParts = new string[] { "000", "000", "000", "000" };
            }
            else
            {
                // If Value does not match, the groups are empty and each one pads to "000".
                var groups = IpExpression.Match( this.Value ).Groups;
                addressParts = new string[] { groups[1].Value, groups[2].Value, groups[3].Value, groups[4].Value };
            }

            return string.Join( string.Empty, new string[] { addressParts[0], addressParts[1], addressParts[2], addressParts[3] }.Select( x => x.ToString().PadLeft( 3, '0' ) ) );
        }
    }
}
