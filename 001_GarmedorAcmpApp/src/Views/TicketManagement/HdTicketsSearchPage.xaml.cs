using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdTicketsSearchPage : ContentPage
    {
        public HdTicketsSearchPage()
        {
            // All behaviour is bound in XAML to HdTicketsSearchPageViewModel.
            InitializeComponent();
        }
    }
}
