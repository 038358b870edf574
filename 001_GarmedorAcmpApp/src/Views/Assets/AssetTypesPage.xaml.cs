/*
 * Xamarin.Forms page whose XAML layout is compiled at build time and built in the constructor.
 */
using Garmedor.Acmp.App.Views.MasterData;
using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AssetTypesPage : ContentPage
{
    public AssetTypesPage()
    {
        // Builds the XAML-defined elements, so they exist only after this call.
        InitializeComponent();
    }
}
