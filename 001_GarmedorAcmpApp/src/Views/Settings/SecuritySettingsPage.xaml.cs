/*
 * A Xamarin.Forms settings page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Settings;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SecuritySettingsPage : ContentPage
{
    public SecuritySettingsPage()
    {
        // Builds the XAML-declared controls, so they exist only after this call.
        InitializeComponent();
    }
}
