/*
 * Code-behind for a XAML page compiled at build time; construction just loads its markup.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.DetailsMore
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketDetailsTicketsPage : ContentPage
	{
		public TicketDetailsTicketsPage ()
		{
			// Builds the controls declared in the page's XAML, so it must run before they are
			// used.
			InitializeComponent ();
		}
	}
}
