/*
 * Code-behind for a Xamarin.Forms page whose layout is declared in build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompaniesPage : ContentPage
    {
        /// <summary>
        /// Without InitializeComponent, none of the XAML-declared controls would be created.
        /// </summary>
        public CompaniesPage() => InitializeComponent();
    }
}
