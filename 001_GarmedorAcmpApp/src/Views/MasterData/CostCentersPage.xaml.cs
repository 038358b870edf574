using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmedor.Xamarin;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CostCentersPage : ContentPage
    {
        public CostCentersPage()
        {
            // Prism autowires the view model from XAML, so BindingContext isn't set here.
            InitializeComponent();
        }

    }
}
