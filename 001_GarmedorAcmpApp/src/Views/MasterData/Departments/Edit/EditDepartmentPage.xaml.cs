/*
 * Code-behind whose only work is loading this content page's XAML-compiled layout on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Departments.Edit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EditDepartmentPage : ContentPage
	{
		public EditDepartmentPage()
		{
			InitializeComponent();
		}
	}
}
