/*
 * The constructor only loads the page's XAML, which the attribute compiles at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Documents.Edit
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class EditDocumentPage : ContentPage
  {
    public EditDocumentPage()
    {
      InitializeComponent();
    }
  }
}
