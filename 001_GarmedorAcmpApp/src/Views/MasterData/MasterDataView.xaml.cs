using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData {
    
    
    [Xamarin.Forms.Xaml.XamlCompilationAttribute(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MasterDataView : Xamarin.Forms.ContentView {
        
        /// <summary>
        /// Row template for the inner collection view, which reads it through the x:Reference named
        /// "this" because Prism autowires the binding context to a view model. Defaults to null
        /// until a hosting page sets it.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty ItemTemplateProperty = Xamarin.Forms.BindableProperty.Create("ItemTemplate", typeof(Xamarin.Forms.DataTemplate), typeof(Xamarin.Forms.DataTemplate), default(Xamarin.Forms.DataTemplate), Xamarin.Forms.BindingMode.OneWay, default(Xamarin.Forms.BindableProperty.ValidateValueDelegate), default(Xamarin.Forms.BindableProperty.BindingPropertyChangedDelegate), default(Xamarin.Forms.BindableProperty.BindingPropertyChangingDelegate), default(Xamarin.Forms.BindableProperty.CoerceValueDelegate), default(Xamarin.Forms.BindableProperty.CreateDefaultValueDelegate));
        
        /// <summary>
        /// Defaults to true, so the filter search bar shows unless a hosting page sets this to
        /// false; its IsVisible binds here.
        /// </summary>
        public static readonly Xamarin.Forms.BindableProperty SearchBarVisualityProperty = Xamarin.Forms.BindableProperty.Create("SearchBarVisuality", typeof(bool), typeof(bool), true, Xamarin.Forms.BindingMode.OneWay, default(Xamarin.Forms.BindableProperty.ValidateValueDelegate), default(Xamarin.Forms.BindableProperty.BindingPropertyChangedDelegate), default(Xamarin.Forms.BindableProperty.BindingPropertyChangingDelegate), default(Xamarin.Forms.BindableProperty.CoerceValueDelegate), default(Xamarin.Forms.BindableProperty.CreateDefaultValueDelegate));
        
        /// <summary>
        /// Builds the XAML tree, which holds the bindings on these properties.
        /// </summary>
        public MasterDataView() {
            this.InitializeComponent();
        }

        public DataTemplate ItemTemplate
        {
            get
            {
                return (DataTemplate)GetValue(ItemTemplateProperty);
            }
            set
            {
                SetValue(ItemTemplateProperty, value);
            }
        }

        public bool SearchBarVisuality
        {
            get
            {
                return (bool)GetValue(SearchBarVisualityProperty);
            }
            set
            {
                SetValue(SearchBarVisualityProperty, value);
            }
        }
    }
}
