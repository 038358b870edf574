/*
 * A tabbed page whose tabs and layout come from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditAssetPage : TabbedPage
    {
        public EditAssetPage()
        {
            // Builds the content declared in the XAML; without this call the page has no tabs.
            InitializeComponent();
        }
    }
}
