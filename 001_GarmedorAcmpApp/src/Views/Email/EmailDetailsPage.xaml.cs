/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Email
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmailDetailsPage : ContentPage
    {
        public EmailDetailsPage()
        {
            // Builds the XAML-declared controls, so it must run before they are used.
            InitializeComponent();
        }
    }
}
