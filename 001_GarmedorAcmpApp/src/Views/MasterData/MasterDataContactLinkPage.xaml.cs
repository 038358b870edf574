/*
 * Code-behind for a Xamarin.Forms page whose layout is defined in XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterDataContactLinkPage : ContentPage
    {
        public MasterDataContactLinkPage()
        {
            // Builds the page's controls from its XAML; without it the page shows nothing.
            this.InitializeComponent();
        }
    }
}
