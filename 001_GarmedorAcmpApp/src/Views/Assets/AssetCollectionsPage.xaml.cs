/*
 * Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetCollectionsPage : ContentPage
    {
        public AssetCollectionsPage()
        {
            // Must run before any XAML-named element is used.
            InitializeComponent();
        }
    }
}
