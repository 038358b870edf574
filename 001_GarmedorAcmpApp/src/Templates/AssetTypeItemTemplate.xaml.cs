/*
 * A Xamarin.Forms data template whose layout is defined in XAML compiled at build time.
 */
namespace Garmedor.Acmp.App.Templates
{
    using global::Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetTypeItemTemplate: global::Xamarin.Forms.DataTemplate
    {
        public AssetTypeItemTemplate()
        {
            // Loads the paired XAML markup so the template has its content before any use.
            this.InitializeComponent();
        }
    }
}
