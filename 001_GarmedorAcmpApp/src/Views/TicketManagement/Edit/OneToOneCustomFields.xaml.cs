/*
 * Code-behind that only loads its compiled XAML markup, where this view's layout is defined.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OneToOneCustomFields
    {
        public OneToOneCustomFields()
        {
            InitializeComponent();
        }
    }
}
