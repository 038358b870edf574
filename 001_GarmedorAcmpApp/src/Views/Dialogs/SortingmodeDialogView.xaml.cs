/*
 * Code-behind for a dialog that loads its compiled XAML and, when a row is tapped, checks that
 * row's radio button.
 */
using System.Linq;
using Garmedor.Acmp.App.Converter.ImageConverter;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Dialogs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SortingModeDialogView
    {
        public SortingModeDialogView()
        {
            this.InitializeComponent();
        }

        void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            // Only StackLayout senders react: the first RadioButton child gets checked, and a
            // layout with no RadioButton child throws a NullReferenceException.
            if (sender is global::Xamarin.Forms.StackLayout stackLayout)
                ((global::Xamarin.Forms.RadioButton)stackLayout.Children.FirstOrDefault(x => x is global::Xamarin.Forms.RadioButton)).IsChecked = true;
        }
    }
}
