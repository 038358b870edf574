/*
 * Code-behind for a compiled XAML content view whose constructor only builds the markup-defined
 * layout.
 */
using XF.Material.Forms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.MultiEdit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Finance : ContentView
    {
        public Finance()
        {
            // Builds the controls declared in the XAML; without it the view stays empty.
            InitializeComponent();
        }
    }
}
