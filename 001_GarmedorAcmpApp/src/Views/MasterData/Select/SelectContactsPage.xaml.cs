/*
 * Xamarin.Forms page code-behind whose compiled XAML layout is loaded in the constructor, with no
 * further logic.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmedor.Acmp.App.Views.MasterData.Select {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectContactsPage : ContentPage {
        
        public SelectContactsPage() {
            this.InitializeComponent();
        }
    }
}
