using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace Garmedor.Acmp.App.Views.Dialogs
{
	/// <summary>
	/// Represents the dialog for entering the responsibility.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ResponsibilityDialogView : Grid
	{
	    /// <summary>
	    /// Initializes a new instance of the <see cref="ResponsibilityDialogView"/> class.
	    /// </summary>
		public ResponsibilityDialogView()
		{
			// Builds the compiled XAML layout; the InputBox field and the buttons exist only after
			// this call returns.
			this.InitializeComponent();
		}
	}
}
