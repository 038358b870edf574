/*
 * Code-behind for a XAML content page; the constructor only loads the compiled markup.
 */
using Garmedor.Acmp.App.Extensions.Markup.Localization;
using Garmedor.Xamarin.Converters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.DetailsMore
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetDetailsDocumentsPage : ContentPage
    {
		public AssetDetailsDocumentsPage()
		{
			// Builds the page's controls from its XAML.
			InitializeComponent();
		}
	}
}
