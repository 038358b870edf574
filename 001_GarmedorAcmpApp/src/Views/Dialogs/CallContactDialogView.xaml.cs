/*
 * Grid-derived dialog view whose content comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallContactDialogView : Grid
    {
        public CallContactDialogView()
        {
            // Builds the XAML-defined children; named elements are unavailable before this runs.
            InitializeComponent();
        }
    }
}
