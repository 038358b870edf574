/*
 * Code-behind for the HdTicketPage XAML, which is compiled at build time and loaded in the
 * constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdTicketPage : ContentPage
    {
        public HdTicketPage()
        {
            InitializeComponent();
        }
    }
}
