/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class SelectAssetCollectionsPage : ContentPage {
        public SelectAssetCollectionsPage() {
            // Builds the XAML-defined controls, so it must run before any element is used.
            InitializeComponent ();
        }
    }
}
