/*
 * Code-behind for a XAML-compiled Xamarin.Forms page that only loads its markup-defined layout.
 */
using Garmedor.Acmp.App.Libs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Departments.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewDepartmentPage : ContentPage
    {
        public NewDepartmentPage()
        {
            // Named controls from the XAML are null until this call creates them.
            InitializeComponent();
        }
    }
}
