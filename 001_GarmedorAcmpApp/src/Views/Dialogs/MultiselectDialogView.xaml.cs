/*
 * Code-behind for a view whose XAML is compiled at build time and loaded on construction.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiselectDialogView
    {
        public MultiselectDialogView ()
        {
            // Builds the elements declared in the XAML, so they exist before anything uses them.
            InitializeComponent ();
        }
    }
}
