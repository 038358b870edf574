/*
 * A data template whose layout is compiled from its paired XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetCollectionItemTemplate : DataTemplate
	{
		public AssetCollectionItemTemplate()
		{
			// Builds the template's content from that markup.
			InitializeComponent();
		}
	}
}
