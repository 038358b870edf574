/*
 * Code-behind for a Xamarin.Forms content page whose XAML markup is compiled ahead of time.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Select
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectCostCentersPage : ContentPage
	{
		public SelectCostCentersPage ()
		{
			// Creates the page's XAML-declared controls; code using them must run after this call.
			InitializeComponent ();
		}
	}
}
