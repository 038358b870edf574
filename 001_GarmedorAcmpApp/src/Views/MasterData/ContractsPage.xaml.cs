using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContractsPage : ContentPage
    {
        public ContractsPage()
        {
            // All behaviour is bound in XAML to ContractsPageViewModel.
            InitializeComponent();
        }
    }
}
