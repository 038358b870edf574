[assembly:global::Xamarin.Forms.Xaml.XamlResourceIdAttribute("Views/MasterData/ContractsPage.xaml", "Views/MasterData/ContractsPage.xaml", typeof(global::Garmedor.Acmp.App.Views.MasterData.ContractsPage))]

namespace Garmedor.Acmp.App.Views.MasterData {
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\MasterData\\ContractsPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class ContractsPage : global::Xamarin.Forms.ContentPage {
        public ContractsPage() {
            InitializeComponent();
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Garmedor.Acmp.App.Views.MasterData.ContractsPage));
        }

        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<global::Garmedor.Acmp.App.Views.MasterData.ContractsPage>(this, typeof(global::Garmedor.Acmp.App.Views.MasterData.ContractsPage));
        }
    }
}
