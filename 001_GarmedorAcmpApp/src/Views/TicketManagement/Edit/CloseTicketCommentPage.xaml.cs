/*
 * Code-behind for a XAML-defined view whose XAML is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CloseTicketCommentPage
	{
		public CloseTicketCommentPage()
		{
			// Builds the controls declared in the XAML.
			InitializeComponent();
		}
	}
}
