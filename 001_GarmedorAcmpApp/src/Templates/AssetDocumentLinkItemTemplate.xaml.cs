/*
 * Code-behind for a Xamarin.Forms data template whose XAML is compiled at build time and loaded on
 * construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetDocumentLinkItemTemplate : DataTemplate
    {
        public AssetDocumentLinkItemTemplate()
        {
            // Builds the template's content from its XAML; without this call the template defines
            // no items.
            InitializeComponent();
        }
    }
}
