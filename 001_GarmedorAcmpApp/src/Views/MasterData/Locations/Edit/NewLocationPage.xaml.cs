/*
 * Code-behind for a XAML-compiled Xamarin.Forms page; its constructor only loads the page markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Locations.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewLocationPage
    {
        public NewLocationPage()
        {
            // Builds the page from its XAML; named controls stay null until this call runs.
            InitializeComponent();
        }
    }
}
