/*
 * Code-behind for a tabbed page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Contacts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactDetailsPage : TabbedPage
    {
        public ContactDetailsPage()
        {
            // Builds the XAML-declared tabs; run before touching them.
            InitializeComponent();
        }
    }
}
