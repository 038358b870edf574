/*
 * Code-behind for a XAML page compiled at build time; its constructor only loads that markup.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.CostCenters.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DuplicateCostCenterPage
    {
        #region Constructors

        public DuplicateCostCenterPage()
        {
            // Creates the controls declared in the XAML, so none exist before this call.
            InitializeComponent();
        }

        #endregion
    }
}
