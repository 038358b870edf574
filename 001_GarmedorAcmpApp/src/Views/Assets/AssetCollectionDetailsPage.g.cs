using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetCollectionDetailsPage : TabbedPage {
		public AssetCollectionDetailsPage()
		{
			this.InitializeComponent();
		}
	}
}
