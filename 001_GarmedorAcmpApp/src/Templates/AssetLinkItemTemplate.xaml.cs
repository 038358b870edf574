/*
 * Code-behind for a compiled XAML data template whose contents come from its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetLinkItemTemplate : DataTemplate
    {
        public AssetLinkItemTemplate()
        {
            // Loads the compiled markup; without this call the template defines no content.
            this.InitializeComponent();
        }
    }
}
