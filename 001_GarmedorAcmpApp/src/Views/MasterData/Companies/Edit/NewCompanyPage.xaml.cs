/*
 * Code-behind for a XAML-compiled page; its constructor only builds the layout declared in the
 * page's markup.
 */
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData.Companies.Edit {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewCompanyPage
    {

        #region Constructors

        public NewCompanyPage()
        {
            // Named XAML elements stay null until this call creates them, so code touching them
            // must follow it.
            InitializeComponent();
        }

        #endregion

    }
}
