/*
 * Code-behind for a Xamarin.Forms view whose layout is defined in build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class General : ContentView
    {
        public General()
        {
            // Loads the XAML-defined child elements, which don't exist before this call.
            InitializeComponent();
        }
    }
}
