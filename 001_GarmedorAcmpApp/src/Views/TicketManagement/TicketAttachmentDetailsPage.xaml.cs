/*
 * Code-behind for a Xamarin.Forms page whose layout is compiled from its XAML at build time.
 */
using Garmedor.Xamarin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class TicketAttachmentDetailsPage : ContentPage
	{
		public TicketAttachmentDetailsPage ()
		{
			// Builds the controls declared in the XAML; the page stays empty without this call.
			InitializeComponent ();
		}
	}
}
