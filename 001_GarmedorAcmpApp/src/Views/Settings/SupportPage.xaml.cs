/*
 * A Xamarin.Forms content page whose layout is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Garmedor.Acmp.App.Extensions.Markup.Localization;

namespace Garmedor.Acmp.App.Views.Settings {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportPage : ContentPage {
        public SupportPage() {
            // Builds the XAML-declared controls, so named elements are only usable after this
            // call.
            InitializeComponent();
        }
    }
}
