/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DepartmentsPage : ContentPage
	{
		public DepartmentsPage ()
		{
			// Builds the XAML-declared controls; run before touching them.
			InitializeComponent ();
		}
	}
}
