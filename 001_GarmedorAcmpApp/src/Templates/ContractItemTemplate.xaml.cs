/*
 * Code-behind for a XAML item template whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ContractItemTemplate
    {
        public ContractItemTemplate()
		{
			// Builds the controls declared in the XAML.
			InitializeComponent();
		}
    }
}
