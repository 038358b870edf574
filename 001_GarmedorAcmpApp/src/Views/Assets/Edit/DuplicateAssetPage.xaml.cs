/*
 * Code-behind for a Xamarin.Forms tabbed page whose tabs are declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DuplicateAssetPage : TabbedPage
    {
        public DuplicateAssetPage()
        {
            // Builds the XAML-declared content; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
