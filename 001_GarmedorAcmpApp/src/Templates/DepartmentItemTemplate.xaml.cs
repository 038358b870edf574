/*
 * Code-behind for a data template whose layout comes from compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DepartmentItemTemplate : DataTemplate
    {
        public DepartmentItemTemplate()
        {
            // Loads that markup; without this call the template has no content.
            InitializeComponent();
        }
    }
}
