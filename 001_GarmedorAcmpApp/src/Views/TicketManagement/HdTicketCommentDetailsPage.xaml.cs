/*
 * Code-behind for a content page whose XAML is compiled ahead of time and loaded when the page is
 * constructed.
 */
using Prism.Navigation;
using Garmedor.Acmp.App.Services;
using Prism.Commands;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdTicketCommentDetailsPage : ContentPage
    {
        public HdTicketCommentDetailsPage()
        {
            // Builds the page's controls from its XAML, so any code touching named elements must
            // come after this call.
            InitializeComponent();
        }
    }
}
