/*
 * Code-behind for a data template whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DocumentLinkItemTemplate : DataTemplate
	{
		public DocumentLinkItemTemplate()
		{
			// Loads the template content defined in the paired XAML markup.
			InitializeComponent();
		}
	}
}
