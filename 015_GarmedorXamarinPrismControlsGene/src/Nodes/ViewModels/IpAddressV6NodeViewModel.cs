/*
 * Holds an IPv6 address as free text with an optional scan command. Parsing passes any text
 * through unchanged, and the only registered check is a length limit of 45 characters.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System.Globalization;
using System.Windows.Input;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class IpAddressV6NodeViewModel : ValueNodeViewModel<string>, INodeRequired
    {
        public ICommand ScanCommand { get; set; }

        public bool HasCommand { get; }

        public ScanContext ScanContext { get; }

        public IpAddressV6NodeViewModel( IBasePropertyValidator propertyValidator, bool optionalInput, ICommand scanCommand = null ) : base( propertyValidator, optionalInput )
        {
            // The rule passes when the value handed to it is not a string, so only string values
            // are measured against the 45-character limit.
            this.PropertyValidator.Register( "Value", value => !( value is string ) || this.Value.Length <= 45, TextResources.InvalidIpAddressError );
            this.ScanCommand = scanCommand;
            this.HasCommand = this.ScanCommand != null;
            this.ScanContext = new ScanContext( delegate ( string result )
            {
                this.Value = result;
            } );
            this.RaisePropertyChanged( null );
        }

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out string result )
        {
            // Null passes through as null, unlike in the string and memo nodes.
            result = value;
            return true;
        }
    }
}
