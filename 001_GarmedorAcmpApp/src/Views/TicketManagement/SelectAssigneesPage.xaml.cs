/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectAssigneesPage : ContentPage
    {
        public SelectAssigneesPage()
        {
            // Builds the XAML-declared controls; the page stays empty without it.
            InitializeComponent();
        }
    }
}
