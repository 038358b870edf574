/*
 * A data template whose layout is defined in XAML and compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssetItemTemplate : DataTemplate
    {
		public AssetItemTemplate()
        {
			// Loads the layout from that markup.
			InitializeComponent();
        }
    }
}
