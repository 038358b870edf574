/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its XAML, compiled at build time.
 */
using Garmedor.Acmp.App.ViewModels.TicketManagement;
using Garmedor.Xamarin.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketTemplatesListPage : ContentPage
    {
        public TicketTemplatesListPage()
        {
            // Builds the XAML-defined controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
