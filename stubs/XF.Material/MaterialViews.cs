// Stands in for XF.Material's MaterialCheckbox, MaterialLabel and MaterialCard as plain Xamarin.Forms views.
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    /// <summary>
    /// A CheckBox whose IsChecked is IsSelected, with its Text beside it.
    /// </summary>
    public class MaterialCheckbox : ContentView
    {
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(MaterialCheckbox), false, BindingMode.TwoWay);
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MaterialCheckbox));

        public MaterialCheckbox()
        {
            var box = new CheckBox();
            box.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(IsSelected), BindingMode.TwoWay, source: this));
            var label = new Label();
            label.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
            Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { box, label } };
        }

        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    public class MaterialLabel : Label
    {
    }

    public class MaterialCard : Frame
    {
        public static readonly BindableProperty ElevationProperty = BindableProperty.Create(nameof(Elevation), typeof(int), typeof(MaterialCard), 1);

        public int Elevation { get => (int)GetValue(ElevationProperty); set => SetValue(ElevationProperty, value); }
    }
}
