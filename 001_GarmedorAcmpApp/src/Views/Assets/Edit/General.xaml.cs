/*
 * Xamarin.Forms view whose layout is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.Edit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class General : ContentView
	{
		public General()
		{
			// Builds the child controls declared in the XAML markup.
			InitializeComponent();
		}
	}
}
