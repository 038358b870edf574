/*
 * Code-behind for a Xamarin.Forms page whose content comes from its build-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.CostCenters.Edit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class NewCostCenterPage : ContentPage
	{
		public NewCostCenterPage()
		{
			// Creates the XAML-declared controls, which do not exist before this call.
			InitializeComponent();
		}
	}
}
