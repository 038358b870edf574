/*
 * Defines a data template whose layout comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HdTextModuleItemTemplate : DataTemplate
    {
        public HdTextModuleItemTemplate ()
        {
            // Loads the compiled XAML content; without this call the template stays empty.
            InitializeComponent ();
        }
    }
}
