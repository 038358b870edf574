/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.DetailsMore
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailsCostsPage
    {
        public TicketDetailsCostsPage()
        {
            // Builds the page's XAML-declared controls; they are unset until this runs.
            InitializeComponent();
        }
    }
}
