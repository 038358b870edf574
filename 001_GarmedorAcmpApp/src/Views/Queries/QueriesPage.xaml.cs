/*
 * Xamarin.Forms page whose content is defined entirely by its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.Queries
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QueriesPage : ContentPage
    {
        public QueriesPage()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
