/*
 * Code-behind for a Xamarin.Forms tabbed page whose content is declared in XAML compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmedor.Acmp.App.Views.Assets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetTypeDetailsPage : TabbedPage
    {
        public AssetTypeDetailsPage()
        {
            // Builds the XAML-declared content; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
