/*
 * A reusable Xamarin.Forms content view exposes two bindable properties, an item template and a
 * boolean flag, so that a page using it can set or bind them. The wrapper properties only read and
 * write the values stored for those bindable properties.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views.MasterData {
    
    
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class MasterDataView : global::Xamarin.Forms.ContentView {
        
        /// <summary>
        /// Defaults to null, so a view with no template set reads null here. OneWay lets a binding
        /// push values from its source into the view but never back.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty ItemTemplateProperty = global::Xamarin.Forms.BindableProperty.Create("ItemTemplate", typeof(global::Xamarin.Forms.DataTemplate), typeof(global::Xamarin.Forms.DataTemplate), default(global::Xamarin.Forms.DataTemplate), global::Xamarin.Forms.BindingMode.OneWay, default(global::Xamarin.Forms.BindableProperty.ValidateValueDelegate), default(global::Xamarin.Forms.BindableProperty.BindingPropertyChangedDelegate), default(global::Xamarin.Forms.BindableProperty.BindingPropertyChangingDelegate), default(global::Xamarin.Forms.BindableProperty.CoerceValueDelegate), default(global::Xamarin.Forms.BindableProperty.CreateDefaultValueDelegate));
        
        /// <summary>
        /// Defaults to true, so the getter returns true until a value is set or bound.
        /// </summary>
        public static readonly global::Xamarin.Forms.BindableProperty SearchBarVisualityProperty = global::Xamarin.Forms.BindableProperty.Create("SearchBarVisuality", typeof(bool), typeof(bool), true, global::Xamarin.Forms.BindingMode.OneWay, default(global::Xamarin.Forms.BindableProperty.ValidateValueDelegate), default(global::Xamarin.Forms.BindableProperty.BindingPropertyChangedDelegate), default(global::Xamarin.Forms.BindableProperty.BindingPropertyChangingDelegate), default(global::Xamarin.Forms.BindableProperty.CoerceValueDelegate), default(global::Xamarin.Forms.BindableProperty.CreateDefaultValueDelegate));
        
        public MasterDataView() {
            // Builds the child elements declared in XAML; nothing declared there exists before
            // this call returns.
            this.InitializeComponent();
        }

        public DataTemplate ItemTemplate
        {
            // Bindings and styles set the bindable property directly rather than calling this
            // setter, so logic placed in the accessors would be skipped.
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
