/*
 * Code-behind for a content view whose XAML is compiled at build time; construction only loads
 * that markup.
 */
using Garmedor.Acmp.App.ViewModels.Assets.Edit;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class General : ContentView
    {
        public General()
        {
            // Builds the elements declared in the paired XAML; fields for named elements stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
