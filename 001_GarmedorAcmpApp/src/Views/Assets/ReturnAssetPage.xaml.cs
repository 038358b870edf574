/*
 * Code-behind for a tabbed Xamarin.Forms page built from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class ReturnAssetPage : TabbedPage
	{
		public ReturnAssetPage ()
		{
			// Builds the page's tabs and named elements from XAML.
			InitializeComponent ();
		}
	}
}
