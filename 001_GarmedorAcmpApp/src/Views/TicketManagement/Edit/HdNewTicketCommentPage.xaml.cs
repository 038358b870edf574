/*
 * Code-behind for a tabbed page whose constructor only builds the layout declared in its compiled
 * XAML.
 */
using Garmedor.Acmp.App.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdNewTicketCommentPage : TabbedPage
    {
        public HdNewTicketCommentPage()
        {
            // Must run before any element named in the XAML is accessed.
            InitializeComponent();
        }
    }
}
