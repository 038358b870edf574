/*
 * Code-behind for a XAML page whose markup is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Locations
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationsPage
    {
        public LocationsPage()
        {
            // Builds the controls declared in the page's markup.
            InitializeComponent();
        }
    }
}
