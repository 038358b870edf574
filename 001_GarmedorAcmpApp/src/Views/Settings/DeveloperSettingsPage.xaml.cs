/*
 * Code-behind for a compiled XAML page whose constructor just loads its markup.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeveloperSettingsPage
    {
        public DeveloperSettingsPage()
        {
            // Named XAML elements stay null until this call.
            InitializeComponent();
        }
    }
}
