/*
 * Code-behind for a tabbed Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CloseTicketPage : TabbedPage
    {
        public CloseTicketPage()
        {
            // Builds the XAML-declared tabs, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
