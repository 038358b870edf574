/*
 * Exposes a reusable content view with two settable or bindable values, an item DataTemplate and
 * the boolean SearchBarVisuality, each held as a bindable property.
 */
using Garmedor.Xamarin.AttachedProperties;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmedor.Acmp.App.Views {
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class SectionedDataView : ContentView {
    /// <summary>
    /// Defaults to null, so no template is held until a consumer sets or binds one.
    /// </summary>
    public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(DataTemplate), null);

    /// <summary>
    /// Defaults to true until a consumer sets or binds false.
    /// </summary>
    public static readonly BindableProperty SearchBarVisualityProperty = BindableProperty.Create(nameof(SearchBarVisuality), typeof(bool), typeof(bool), true);

    public SectionedDataView() {
      InitializeComponent();
    }

    public DataTemplate ItemTemplate {
      // Reads the bindable store, so a bound value or the default is returned.
      get => (DataTemplate)GetValue(ItemTemplateProperty);
      set => SetValue(ItemTemplateProperty, value);
    }

    public bool SearchBarVisuality {
      get => (bool)GetValue(SearchBarVisualityProperty);
      set => SetValue(SearchBarVisualityProperty, value);
    }
  }
}
