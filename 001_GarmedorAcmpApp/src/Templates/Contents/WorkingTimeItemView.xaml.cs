/*
 * Code-behind that loads a build-time-compiled XAML layout into a content view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Garmedor.Acmp.App.Templates.Contents
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class WorkingTimeItemView : ContentView
	{
		public WorkingTimeItemView()
		{
			InitializeComponent();
		}
	}
}
