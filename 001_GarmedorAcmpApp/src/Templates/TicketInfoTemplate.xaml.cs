/*
 * Backs a DataTemplate whose content is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketInfoTemplate : DataTemplate  {
        public TicketInfoTemplate() {
            // Builds the template's content from its paired XAML markup.
            InitializeComponent();
        }
    }
}
