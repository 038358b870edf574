/*
 * A data template whose content is defined in compiled XAML and loaded by the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TicketWorkingTimeItemTemplate : DataTemplate
    {
        public TicketWorkingTimeItemTemplate() => InitializeComponent();
    }
}
