/*
 * Code-behind for another XAML-defined content page, adding no behaviour beyond loading its
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.DetailsMore
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetDetailsTicketsPage : ContentPage
    {
		public AssetDetailsTicketsPage()
		{
			InitializeComponent();
		}
	}
}
