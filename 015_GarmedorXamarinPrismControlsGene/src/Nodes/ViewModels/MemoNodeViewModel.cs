/*
 * Holds multi-line text that is edited through a prompt dialog rather than inline, with an
 * optional scan command that writes its result into Value. Parsing never fails and maps null to an
 * empty string.
 */
using Acr.UserDialogs;
using Garmedor.Utility;
using Garmedor.Xamarin.Prism.ControlsGenerator.Interfaces;
using Garmedor.Xamarin.Prism.Models;
using Garmedor.Xamarin.Prism.Resources;
using System.Globalization;
using System.Windows.Input;

namespace Garmedor.Xamarin.Prism.ControlsGenerator.Nodes.ViewModels
{
    public class MemoNodeViewModel : ValueNodeViewModel<string>, INodeRequired
    {
        public int MaxLength { get; }

        public ICommand EditorTapped { get; set; }

        public ICommand ScanCommand { get; set; }

        public bool HasCommand { get; }

        public ScanContext ScanContext { get; }

        public MemoNodeViewModel( IUserDialogs dialogs, int maxLength, IBasePropertyValidator propertyValidator, bool optionalInput, ICommand scanCommand = null ) : base( propertyValidator, optionalInput )
        {
            this.MaxLength = maxLength;
            // Tapping does nothing unless the node is in edit mode; the prompt is prefilled with
            // the trimmed current value.
            this.EditorTapped = new global::Prism.Commands.DelegateCommand( async () =>
            {
                if( this.IsEditable )
                {
                    var input = await dialogs.PromptAsync( new PromptConfigExtended { Text = Value?.Trim(), Title = TextResources.EditValue, MultiLine = true } ).ConfigureAwait( false );

                    // Cancelling the dialog leaves Value unchanged. Only a confirmed entry
                    // replaces it, and it is stored untrimmed, as typed.
                    if( input.Ok )
                        this.Value = input.Value;
                }
            } );

            this.ScanCommand = scanCommand;
            this.HasCommand = this.ScanCommand != null;
            this.ScanContext = new ScanContext( delegate ( string result )
            {
                this.Value = result;
            } );
            // A null property name tells bindings that every property may have changed, including
            // HasCommand and ScanContext set above.
            this.RaisePropertyChanged( null );
        }

        protected override bool InternalTryParse( string value, CultureInfo isCulture, out string result )
        {
            result = value ?? string.Empty;
            return true;
        }
    }
}
