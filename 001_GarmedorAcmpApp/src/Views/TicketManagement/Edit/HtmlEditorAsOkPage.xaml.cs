/*
 * Defines a Xamarin.Forms content page whose XAML layout is compiled at build time; the code adds
 * no behaviour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HtmlEditorAsOkPage : ContentPage
    {
        public HtmlEditorAsOkPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
