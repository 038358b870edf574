/*
 * Code-behind for a page whose layout comes from XAML that is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CostCenterDetailsPage
    {
        public CostCenterDetailsPage()
        {
            // Builds the controls declared in the XAML, so this call must run before they are
            // used.
            InitializeComponent();
        }
    }
}
