/*
 * Code-behind for a Xamarin.Forms page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InterfaceSettingsPage : ContentPage
    {
        public InterfaceSettingsPage()
        {
            // Named XAML elements can only be used after this call has built them.
            InitializeComponent();
        }
    }
}
