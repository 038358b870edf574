/*
 * Code-behind for a page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetLinksPage : ContentPage
    {
        public AssetLinksPage()
        {
            // Builds the XAML controls; none exist before this call.
            InitializeComponent();
        }
    }
}
