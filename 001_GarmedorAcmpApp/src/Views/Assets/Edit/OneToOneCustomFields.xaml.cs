/*
 * Code-behind for a Xamarin.Forms content view whose layout is defined and compiled from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OneToOneCustomFields : ContentView
    {
        public OneToOneCustomFields()
        {
            // Builds the view from its XAML; named child elements stay null until this runs.
            InitializeComponent();
        }
    }
}
