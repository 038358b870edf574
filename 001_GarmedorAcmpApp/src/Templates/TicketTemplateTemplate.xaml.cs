/*
 * A DataTemplate whose content is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketTemplateTemplate : DataTemplate
    {
        public TicketTemplateTemplate()
        {
            // Applies the XAML markup to this template; without this call the markup is never
            // loaded.
            this.InitializeComponent();
        }
    }
}
