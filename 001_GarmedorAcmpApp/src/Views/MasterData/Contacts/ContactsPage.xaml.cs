/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Contacts {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactsPage : ContentPage {
        public ContactsPage() {
            // Builds the XAML-defined elements; code that uses them must run after this call.
            InitializeComponent();
        }
    }
}
