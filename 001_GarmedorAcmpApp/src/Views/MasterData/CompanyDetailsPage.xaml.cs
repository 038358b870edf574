/*
 * Code-behind for a tabbed page whose tabs are defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanyDetailsPage : TabbedPage
    {
        public CompanyDetailsPage()
        {
            // Builds the XAML tabs; named elements are null before this call.
            InitializeComponent();
        }
    }
}
