/*
 * Code-behind for a XAML page compiled at build time, whose layout loads on construction.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.DetailsMore
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailsWorkingTimesPage
    {
        public TicketDetailsWorkingTimesPage()
        {
            // Builds the XAML-defined elements, so named controls exist only after this call.
            InitializeComponent();
        }
    }
}
