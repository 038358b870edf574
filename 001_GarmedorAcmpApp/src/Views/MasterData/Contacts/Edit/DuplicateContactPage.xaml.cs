/*
 * Code-behind for a tabbed page whose tabs and layout come entirely from its compiled XAML.
 */
using Garmedor.Xamarin;
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Contacts.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DuplicateContactPage : TabbedPage
    {
        public DuplicateContactPage()
        {
            // Builds the XAML-declared content; elements named in the XAML stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
