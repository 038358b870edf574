/*
 * Code-behind for a tabbed page whose content is declared in its compiled XAML.
 */
using Garmedor.Acmp.Data;
using Garmedor.Acmp.App.ViewModels.MasterData;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContractDetailsPage : TabbedPage
    {
        public ContractDetailsPage()
        {
            // Loads the XAML-declared tabs and controls; without this call the page shows nothing.
            InitializeComponent();
        }
    }
}
