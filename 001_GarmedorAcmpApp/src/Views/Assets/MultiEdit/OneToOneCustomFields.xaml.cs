/*
 * Code-behind for a XAML view compiled at build time; its constructor only loads the markup.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.MultiEdit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OneToOneCustomFields
    {
		public OneToOneCustomFields()
		{
			InitializeComponent();
		}
	}
}
