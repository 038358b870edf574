/*
 * Code-behind for a Xamarin.Forms page that copies the entry's text into a QR code view each time
 * that text changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginInformationSettingsPage : ContentPage
    {
        public LoginInformationSettingsPage()
        {
            InitializeComponent();
        }

        private void QREntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // If the sender is not an Entry, null is assigned instead of an exception being
            // thrown.
            QrCodeView.BarcodeValue = (sender as Entry)?.Text;
        }
    }
}
