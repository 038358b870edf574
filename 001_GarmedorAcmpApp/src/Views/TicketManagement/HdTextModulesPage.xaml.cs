/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
namespace Garmedor.Acmp.App.Views.TicketManagement {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class HdTextModulesPage : global::Xamarin.Forms.ContentPage {
        public HdTextModulesPage() {
            // Builds the controls declared in the XAML; without this call the page stays empty.
            this.InitializeComponent();
        }
    }
}
