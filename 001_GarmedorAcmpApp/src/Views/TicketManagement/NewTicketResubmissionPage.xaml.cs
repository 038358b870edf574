/*
 * Code-behind for a XAML page, compiled at build time, whose constructor builds its declared
 * controls.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTicketResubmissionPage
    {
        public NewTicketResubmissionPage()
        {
            InitializeComponent();
        }
    }
}
