/*
 * Code-behind for a Xamarin.Forms tabbed page whose XAML markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditTicketPage : TabbedPage
    {
        public EditTicketPage()
        {
            // Builds the page from its XAML, so it must run first in the constructor.
            InitializeComponent();
        }
    }
}
