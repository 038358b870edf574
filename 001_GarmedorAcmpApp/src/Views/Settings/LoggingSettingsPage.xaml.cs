/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its build-time compiled
 * XAML.
 */
using System.CodeDom.Compiler;
using Garmedor.Xamarin;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace Garmedor.Acmp.App.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoggingSettingsPage : ContentPage
    {
        public LoggingSettingsPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
