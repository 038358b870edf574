/*
 * Code-behind for a Xamarin.Forms page whose layout comes from its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HtmlEditorAsSavePage : ContentPage
    {
        public HtmlEditorAsSavePage()
        {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
