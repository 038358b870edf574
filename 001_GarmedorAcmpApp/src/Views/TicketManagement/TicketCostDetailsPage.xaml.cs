/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketCostDetailsPage : ContentPage
    {
        public TicketCostDetailsPage()
        {
            // Builds the XAML-declared controls; named elements are unavailable until this runs.
            InitializeComponent();
        }
    }
}
