/*
 * Code-behind for a compiled-XAML content page that adds no logic of its own.
 */
using Garmedor.Logging;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtendedInformationDisplayPage : ContentPage
    {
        public ExtendedInformationDisplayPage()
        {
            // Builds the controls declared in XAML; named elements stay unset until this runs.
            InitializeComponent();
        }
    }

}
