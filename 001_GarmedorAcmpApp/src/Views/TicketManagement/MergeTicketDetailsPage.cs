/*
 * Defines a Xamarin.Forms content page whose XAML is compiled at build time.
 */
namespace Garmedor.Acmp.App.Views.TicketManagement {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MergeTicketDetailsPage : global::Xamarin.Forms.ContentPage {
        
        public MergeTicketDetailsPage() {
            // Builds the page's controls from its XAML markup, so this call must come first.
            this.InitializeComponent();
        }
    }
}
