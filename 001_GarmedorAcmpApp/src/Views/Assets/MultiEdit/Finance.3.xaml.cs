/*
 * Code-behind for a compiled XAML view implementing IMultipleEditContentView; its constructor only
 * builds the markup-defined layout.
 */
using Garmedor.Acmp.App.ViewModels;
using Garmedor.Xamarin.Prism.Mvvm;
using Garmedor.Xamarin.Prism.Forms.Controls;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets.MultiEdit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Finance : IMultipleEditContentView
    {
        public Finance()
        {
            // Loads the compiled XAML and creates its named elements, so they exist only after
            // this call.
            InitializeComponent();
        }
    }
}
