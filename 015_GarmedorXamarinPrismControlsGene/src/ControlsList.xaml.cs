/*
 * A content view with a bindable ItemsSource that is forwarded, whenever it changes, to the
 * BindableLayout items source of the PART_ListView element loaded from XAML.
 */
using System.Collections;
using Xamarin.Forms;

namespace Garmedor.Xamarin.Prism.ControlsGenerator
{
    public partial class ControlsList : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IEnumerable), typeof(ControlsList), null, BindingMode.OneWay, propertyChanged: ItemsSourceChanged);
        private static void ItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Clearing ItemsSource to null also clears the layout's items, since the null value is
            // passed on.
            if (bindable is ControlsList owner) owner.PART_ListView.SetValue(BindableLayout.ItemsSourceProperty, newValue as IEnumerable);
        }
        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public ControlsList() => InitializeComponent();
    }
}
