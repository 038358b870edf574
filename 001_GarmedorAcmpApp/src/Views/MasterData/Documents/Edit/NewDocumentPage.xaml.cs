using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Documents.Edit
{
    /// <summary>
    /// View for creating a New Document.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewDocumentPage : ContentPage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NewDocumentPage"/> class.
        /// </summary>
        public NewDocumentPage()
        {
            // Builds the XAML; NegateBooleanConverter is not defined on this page, so application
            // resources must supply it.
            InitializeComponent();
        }
    }
}
