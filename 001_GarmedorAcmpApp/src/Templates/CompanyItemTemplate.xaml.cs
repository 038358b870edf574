/*
 * Defines a reusable item template whose visual layout lives in the paired XAML, compiled ahead of
 * time and loaded on construction.
 */
using Garmedor.Acmp.App.Converter;
using Garmedor.Acmp.App.ViewModels.MasterData.Companies;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace Garmedor.Acmp.App.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompanyItemTemplate : DataTemplate
    {
        #region Constructor

        public CompanyItemTemplate()
        {
            // Loads the XAML-declared content into this template; it must run before the template
            // is used.
            InitializeComponent();
        }

        #endregion
    }
}
