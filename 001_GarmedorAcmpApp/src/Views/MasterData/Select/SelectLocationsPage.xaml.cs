/*
 * Compiled-XAML Xamarin.Forms page code-behind; constructing it only builds the markup-defined
 * element tree through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Select
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectLocationsPage : ContentPage
    {
        public SelectLocationsPage()
        {
            InitializeComponent();
        }
    }
}
