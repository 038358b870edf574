/*
 * Code-behind for a tabbed page whose tabs and layout come from its XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Locations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationDetailsPage : TabbedPage
    {
        public LocationDetailsPage()
        {
            // Builds the children declared in XAML; without this call the page shows no tabs.
            InitializeComponent();
        }
    }
}
