/*
 * A tabbed Xamarin.Forms page whose markup is compiled from its XAML at build time.
 */
namespace Garmedor.Acmp.App.Views.Assets {
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    
    
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    public partial class AssetDetailsPage : global::Xamarin.Forms.TabbedPage {
        
        public AssetDetailsPage() {
            // Builds the content declared in the page's XAML; without it the page stays empty.
            InitializeComponent();
        }
    }
}
