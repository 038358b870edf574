/*
 * Code-behind for a Xamarin.Forms page that only builds the layout declared in its XAML.
 */
using Garmedor.Xamarin;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Companies.Edit
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class EditCompanyPage
    : ContentPage
  {
    public EditCompanyPage()
    {
      // Creates the XAML-declared controls when the page is constructed.
      InitializeComponent();
    }
  }
}
