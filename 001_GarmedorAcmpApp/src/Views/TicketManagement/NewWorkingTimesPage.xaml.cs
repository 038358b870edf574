/*
 * Code-behind for a compiled-XAML Xamarin.Forms page that adds no behavior beyond loading its
 * layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewWorkingTimesPage : ContentPage
    {
        public NewWorkingTimesPage()
        {
            // Builds the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
