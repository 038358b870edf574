/*
 * Compiled XAML page whose constructor only builds the controls declared in its markup.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.CostCenters.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCostCenterPage
    {
        public EditCostCenterPage()
        {
            InitializeComponent();
        }
    }
}
