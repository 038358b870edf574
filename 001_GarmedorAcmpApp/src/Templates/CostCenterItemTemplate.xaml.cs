/*
 * Code-behind for a Xamarin.Forms data template whose layout is defined in paired XAML compiled at
 * build time.
 */
namespace Garmedor.Acmp.App.Templates
{
	using global::Xamarin.Forms;
	using global::Xamarin.Forms.Xaml;

	[global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class CostCenterItemTemplate: global::Xamarin.Forms.DataTemplate
	{
		/// <summary>
		/// InitializeComponent, generated from the XAML, builds the template's content.
		/// </summary>
		public CostCenterItemTemplate() => InitializeComponent();
	}
}
