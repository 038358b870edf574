/*
 * Data template whose content is defined in XAML, compiled at build time and loaded when
 * constructed.
 */
namespace Garmedor.Acmp.App.Templates
{
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Xaml;

	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class EmailTemplate : DataTemplate
	{
		public EmailTemplate()
		{
			InitializeComponent();
		}
	}
}
