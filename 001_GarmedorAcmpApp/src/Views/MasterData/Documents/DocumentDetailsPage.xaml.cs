/*
 * Code-behind for a tabbed page whose content is built from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Documents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DocumentDetailsPage : TabbedPage
    {

        public DocumentDetailsPage()
        {
            // Loads the XAML-defined content; named elements are unset until this runs.
            InitializeComponent();
        }

    }
}
