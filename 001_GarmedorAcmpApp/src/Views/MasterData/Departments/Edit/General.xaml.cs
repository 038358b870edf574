/*
 * Code-behind for a department-edit XAML view whose markup compiles at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Departments.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class General
    {
        public General()
        {
            // Builds the XAML-declared elements, which cannot be used before this call.
            InitializeComponent();
        }
    }
}
