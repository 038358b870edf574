/*
 * Code-behind for a Xamarin.Forms content page whose layout comes from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Locations.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditLocationPage : ContentPage
    {
        public EditLocationPage()
        {
            // Builds the XAML-declared controls, so it must run before any of them are touched.
            InitializeComponent();
        }
    }
}
