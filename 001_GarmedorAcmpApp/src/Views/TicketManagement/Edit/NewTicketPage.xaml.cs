/*
 * Code-behind for a tabbed page whose content is defined in compiled XAML.
 */
using Garmedor.Xamarin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.TicketManagement.Edit
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class NewTicketPage : TabbedPage
  {

    public NewTicketPage()
    {
      // Loads the page's XAML-defined content; nothing else runs at construction.
      InitializeComponent();
    }
  }
}
