/*
 * Code-behind whose constructor only builds the page from its compiled XAML markup.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.FirstSteps
{
   [XamlCompilation(XamlCompilationOptions.Compile)]
   public partial class ScanLoginPage
   {
      public ScanLoginPage()
      {
         InitializeComponent();
      }
   }
}
