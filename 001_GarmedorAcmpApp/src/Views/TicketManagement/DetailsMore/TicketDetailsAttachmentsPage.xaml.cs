/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmedor.Acmp.App.Views.TicketManagement.DetailsMore {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailsAttachmentsPage : ContentPage {
        public TicketDetailsAttachmentsPage() {
            // Builds the XAML-declared controls; any access to them must come after this call.
            this.InitializeComponent();
        }
    }
}
