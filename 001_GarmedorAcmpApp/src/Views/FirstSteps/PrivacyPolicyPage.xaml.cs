using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.FirstSteps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyPage : ContentPage
    {
        public PrivacyPolicyPage()
        {
            // All behaviour is bound in XAML to PrivacyPolicyPageViewModel.
            InitializeComponent();
        }
    }
}
