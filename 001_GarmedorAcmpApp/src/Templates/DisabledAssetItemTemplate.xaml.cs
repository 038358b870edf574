/*
 * Backs a data template whose content is defined in XAML markup that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DisabledAssetItemTemplate : DataTemplate
    {
        public DisabledAssetItemTemplate()
        {
            // Applies the XAML-declared content to this template; without this call the markup is
            // never loaded.
            InitializeComponent();
        }
    }
}
