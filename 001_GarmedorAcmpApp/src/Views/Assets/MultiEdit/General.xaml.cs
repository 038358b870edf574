/*
 * Code-behind for a XAML-compiled Xamarin.Forms content view that only loads its declared layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.MultiEdit
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class General : ContentView
    {
        #region Constructors
        public General()
        {
            // Builds the XAML-declared elements; without it the view stays empty.
            InitializeComponent();
        }
        #endregion
    }
}
