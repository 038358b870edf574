/*
 * Code-behind for a content view whose XAML is compiled at build time; it adds no logic.
 */
using Garmedor.Acmp.App.Converter;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Companies.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class General : ContentView
    {
        public General()
        {
            // Builds the elements defined in XAML; named child elements stay null until this runs.
            InitializeComponent();
        }
    }
}
