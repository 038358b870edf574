/*
 * Compiled-XAML page code-behind whose constructor only loads the XAML-defined layout.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectTicketMergePage
	{
		public SelectTicketMergePage()
		{
			InitializeComponent();
		}
	}
}
