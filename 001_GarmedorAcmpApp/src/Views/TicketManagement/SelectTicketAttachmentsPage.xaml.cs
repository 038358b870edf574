/*
 * Xamarin.Forms content page whose layout comes from compiled XAML; the constructor only builds
 * it.
 */
namespace Garmedor.Acmp.App.Views.TicketManagement {
    
    
    /// <summary>
    /// SelectTicketAttachmentsPage
    /// </summary>
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class SelectTicketAttachmentsPage : global::Xamarin.Forms.ContentPage {
        
        public SelectTicketAttachmentsPage() {
            // Loads the XAML markup, so controls declared there exist only after this call.
            this.InitializeComponent();
        }
    }
}
