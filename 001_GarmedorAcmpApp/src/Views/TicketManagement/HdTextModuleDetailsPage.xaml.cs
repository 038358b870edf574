/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdTextModuleDetailsPage : ContentPage
    {
        public HdTextModuleDetailsPage()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
