/*
 * A Xamarin.Forms DataTemplate whose content is defined in its companion XAML, compiled at build
 * time.
 */
namespace Garmedor.Acmp.App.Templates {
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class DashboardFallbackItemTemplate : global::Xamarin.Forms.DataTemplate {
        
        public DashboardFallbackItemTemplate() {
            // Loads the XAML-defined content; without this call the template stays empty.
            this.InitializeComponent();
        }
    }
}
