/*
 * A tabbed Xamarin.Forms page whose layout and tabs come from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewAssetPage : TabbedPage
    {
        public NewAssetPage()
        {
            // Builds the XAML-declared content, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
