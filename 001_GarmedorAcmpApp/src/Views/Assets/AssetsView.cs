/*
 * A content view whose layout is defined in XAML and compiled at build time.
 */
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Prism.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetsView : ContentView
    {
        public AssetsView()
        {
            // Builds the XAML-defined visual tree; named elements stay null until this call
            // completes.
            InitializeComponent();
        }
    }
}
