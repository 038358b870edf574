/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetsPage : ContentPage
    {
        public AssetsPage()
        {
            // Builds the XAML-declared controls, which exist only after this call returns.
            InitializeComponent();
        }
    }
}
