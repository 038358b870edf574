/*
 * Code-behind for a content view whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Garmedor.Acmp.App.Views.Assets.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Finance : ContentView
    {
    	public Finance()
		{
			// Builds the view's XAML-defined children; named elements are null until this runs.
			InitializeComponent();
		}
	}
}
