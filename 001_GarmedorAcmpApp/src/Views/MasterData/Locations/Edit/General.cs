namespace Garmedor.Acmp.App.Views.MasterData.Locations.Edit {
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;

    /// <summary>
    /// General is a <see cref="ContentView" /> used for the General 
    /// tab in the Page.LocationPage.Edit.
    /// </summary>
    /// <seealso cref="Xamarin.Forms.ContentView" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class General : ContentView {
        /// <summary>
        /// Initializes a new instance of the <see cref="General"/> class.
        /// </summary>
        public General() {
            // Builds the controls, resources and bindings declared in the XAML markup; without
            // this call the view stays empty.
            this.InitializeComponent();
        }
    }
}
