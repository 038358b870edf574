/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
namespace Garmedor.Acmp.App.Views.TicketManagement
{
    using global::Xamarin.Forms;

    using global::Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectRecipientPage : ContentPage
    {
        public SelectRecipientPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
