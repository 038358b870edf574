/*
 * Code-behind whose constructor only builds the view declared in its compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.MultiEdit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiEditAssetPage
    {
        public MultiEditAssetPage()
        {
            // XAML-declared elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
