/*
 * Code-behind for the email edit page; its constructor only loads the XAML-defined layout.
 */
using Garmedor.Acmp.App.Resources.Validations;
using Garmedor.Acmp.Data.Entities.Status;
using Garmedor.Xamarin;
using Garmedor.Xamarin.Pages;

namespace Garmedor.Acmp.App.Views.Email
{
	public partial class EmailEditPage : ContentPageBase
	{
		public EmailEditPage()
		{
			InitializeComponent();
		}
	}
}
