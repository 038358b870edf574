/*
 * Code-behind giving a Xamarin.Forms content page its layout from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Departments.Edit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DuplicateDepartmentPage : ContentPage
	{
		public DuplicateDepartmentPage()
		{
			InitializeComponent();
		}
	}
}
