/*
 * Holds a single-line text value with an optional scan command whose result, delivered through the
 * scan context, replaces Value. Parsing never fails and turns null into an empty string.
 */
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Resources;
using System.Globalization;
using System.Windows.Input;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class StringNodeViewModel : ValueNodeViewModel<string>, INodeRequired
    {
        public int MaxLength { get; }

        public ICommand ScanCommand { get; set; }

        public bool HasCommand { get; }

        public ScanContext ScanContext { get; }

        /// <summary>
        /// int.MaxValue means no limit and shows the bare name. For example, a name Host with a
        /// limit of 64 gives "Host (64 ", then the characters text and a closing parenthesis.
        /// </summary>
        public string NameWithRange => this.MaxLength == int.MaxValue ? this.Name : $"{this.Name} ({this.MaxLength} {TextResources.Characters})";

        public StringNodeViewModel( int maxLength, IBasePropertyValidator propertyValidator, bool optionalInput, ICommand scanCommand = null ) : base( propertyValidator, optionalInput )
        {
            this.MaxLength = maxLength;
            this.ScanCommand = scanCommand;
            this.HasCommand = this.ScanCommand != null;
            this.ScanContext = new ScanContext( delegate ( string result )
            {
                this.Value = result;
            } );
            // A null property name notifies listeners that all properties may have changed.
            this.RaisePropertyChanged( null );
        }

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out string result )
        {
            result = value ?? string.Empty;
            return true;

        }
    }
}
