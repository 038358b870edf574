/*
 * Data template compiled from XAML at build time rather than parsed at runtime.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketCostItemTemplate : DataTemplate
    {
        public TicketCostItemTemplate()
        {
            // Loads the compiled XAML markup into this template; without it the template stays
            // empty.
            InitializeComponent();
        }
    }
}
