namespace Garmedor.Acmp.App.Templates
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;

	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
	public partial class CostCenterItemTemplate: global::Xamarin.Forms.DataTemplate
	{
		/// <summary>
		/// Loads the XAML row; the checkbox follows the Selected visual state, not taps.
		/// </summary>
		public CostCenterItemTemplate() => InitializeComponent();
	}
}
