/*
 * Code-behind for a XAML-compiled Xamarin.Forms page; its constructor does nothing but load the
 * markup through InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Select
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectDepartmentsPage : ContentPage
    {
        public SelectDepartmentsPage()
        {
            InitializeComponent();
        }
    }
}
