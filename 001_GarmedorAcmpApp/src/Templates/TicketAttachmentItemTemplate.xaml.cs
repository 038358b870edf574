/*
 * Code-behind for a data template whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Templates 
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class TicketAttachmentItemTemplate : DataTemplate
  {
    public TicketAttachmentItemTemplate()
    {
      // Skipping this call leaves the template's XAML content unloaded.
      InitializeComponent();
    }
  }
}
