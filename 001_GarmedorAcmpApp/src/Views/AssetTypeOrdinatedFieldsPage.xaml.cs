/*
 * Code-behind for a XAML view whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetTypeOrdinatedFieldsPage
    {
        public AssetTypeOrdinatedFieldsPage()
        {
            // Builds the elements declared in XAML; named elements are unset until this runs.
            this.InitializeComponent();
        }
    }
}
