/*
 * Code-behind for the email list page, with its XAML compiled at build time, that only loads its
 * layout.
 */
using Garmedor.Xamarin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Email
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailsPage : ContentPage
    {
        public EmailsPage()
        {
            InitializeComponent();
        }

    }
}
