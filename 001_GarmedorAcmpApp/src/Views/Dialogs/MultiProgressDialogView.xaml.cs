/*
 * Code-behind for a StackLayout whose content is declared in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiProgressDialogView : StackLayout
    {
        public MultiProgressDialogView()
        {
            // Creates the child views declared in XAML; without this call the layout stays empty.
            InitializeComponent();
        }
    }
}
