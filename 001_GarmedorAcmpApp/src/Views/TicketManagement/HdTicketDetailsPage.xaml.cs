using Garmedor.Acmp.App.ViewModels.TicketManagement;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdTicketDetailsPage : TabbedPage
    {
        /// <summary>
        /// Code-behind only loads the XAML; the tabs bind to HdTicketDetailsPageViewModel.
        /// </summary>
        public HdTicketDetailsPage()
        {
            InitializeComponent();
        }
    }
}
