/*
 * Code-behind for a tabbed page whose markup is compiled at build time; it only loads that markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Contacts.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewContactPage : TabbedPage
    {
        public NewContactPage()
        {
            // Creates the page content declared in the XAML.
            InitializeComponent();
        }
    }
}
