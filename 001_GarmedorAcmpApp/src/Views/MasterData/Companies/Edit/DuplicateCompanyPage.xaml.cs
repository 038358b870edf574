/*
 * Code-behind for a Xamarin.Forms page whose whole layout comes from its paired XAML.
 */
using Garmedor.Xamarin;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Companies.Edit
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class DuplicateCompanyPage
    : ContentPage
  {
    public DuplicateCompanyPage()
    {
      // Loads the controls declared in the XAML into this page.
      InitializeComponent();
    }
  }
}
