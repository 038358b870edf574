[assembly:global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("Views/MasterData/ContractDetailsPage.xaml", "Views/MasterData/ContractDetailsPage.xaml", typeof(global::Garmedor.Acmp.App.Views.MasterData.ContractDetailsPage))]

namespace Garmedor.Acmp.App.Views.MasterData {
    public partial class ContractDetailsPage : global::Xamarin.Forms.TabbedPage {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.CollectionView SubCostCentersListView;

        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<global::Garmedor.Acmp.App.Views.MasterData.ContractDetailsPage>(this, typeof(global::Garmedor.Acmp.App.Views.MasterData.ContractDetailsPage));
            SubCostCentersListView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.CollectionView>(((global::Xamarin.Forms.Element)(this))
                                                             , "SubCostCentersListView");
        }
    }
}
