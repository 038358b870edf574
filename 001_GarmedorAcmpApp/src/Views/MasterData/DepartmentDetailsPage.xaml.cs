/*
 * Code-behind for a tabbed page whose tabs and layout come from XAML compiled at build time.
 */
using Prism.Mvvm;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DepartmentDetailsPage : TabbedPage
    {
        public DepartmentDetailsPage()
        {
            // Builds the XAML-declared tabs; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
