/*
 * Tabbed page code-behind whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Assets
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class LendAssetPage : TabbedPage
  {
    public LendAssetPage ()
    {
      // Builds the XAML-defined tabs for this page.
      InitializeComponent ();
    }
  }
}
