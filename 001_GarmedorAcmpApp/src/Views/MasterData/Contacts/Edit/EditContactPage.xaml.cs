/*
 * Code-behind for a XAML-defined view whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Contacts.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditContactPage
    {
        public EditContactPage()
        {
            // Creates the controls declared in the XAML; do this before touching them.
            InitializeComponent();
        }
    }
}
