/*
 * A compiled XAML data template whose layout is defined in its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LocationItemTemplate : DataTemplate
    {
        public LocationItemTemplate()
        {
            // Builds the template content from the XAML markup when the template is constructed.
            InitializeComponent();
        }
    }
}
