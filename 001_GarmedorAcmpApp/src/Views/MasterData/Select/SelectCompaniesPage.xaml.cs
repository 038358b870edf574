/*
 * Xamarin.Forms page code-behind: the XAML is compiled at build time and loaded into the page by
 * the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmedor.Acmp.App.Views.MasterData.Select {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectCompaniesPage : ContentPage {
        
        public SelectCompaniesPage() {
            this.InitializeComponent();
        }
    }
}
