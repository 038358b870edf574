// Stands in for what XF.Material's input fields share: a placeholder shown above the input, an underline
// flag, and the helper/error text with its error state shown below the input.
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public abstract class MaterialInputView : ContentView
    {
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(MaterialInputView));
        public static readonly BindableProperty AlwaysShowUnderlineProperty = BindableProperty.Create(nameof(AlwaysShowUnderline), typeof(bool), typeof(MaterialInputView), false);
        public static readonly BindableProperty HelperTextProperty = BindableProperty.Create(nameof(HelperText), typeof(string), typeof(MaterialInputView));
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(MaterialInputView));
        public static readonly BindableProperty HasErrorProperty = BindableProperty.Create(nameof(HasError), typeof(bool), typeof(MaterialInputView), false);

        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public bool AlwaysShowUnderline { get => (bool)GetValue(AlwaysShowUnderlineProperty); set => SetValue(AlwaysShowUnderlineProperty, value); }
        public string HelperText { get => (string)GetValue(HelperTextProperty); set => SetValue(HelperTextProperty, value); }
        public string ErrorText { get => (string)GetValue(ErrorTextProperty); set => SetValue(ErrorTextProperty, value); }
        public bool HasError { get => (bool)GetValue(HasErrorProperty); set => SetValue(HasErrorProperty, value); }

        /// <summary>
        /// Shows the placeholder, then the input views, then the error text while HasError is set.
        /// </summary>
        protected void SetInput(params View[] input)
        {
            var placeholder = new Label();
            placeholder.SetBinding(Label.TextProperty, new Binding(nameof(Placeholder), source: this));
            var error = new Label();
            error.SetBinding(Label.TextProperty, new Binding(nameof(ErrorText), source: this));
            error.SetBinding(IsVisibleProperty, new Binding(nameof(HasError), source: this));
            var row = new StackLayout { Orientation = StackOrientation.Horizontal };
            foreach (var view in input)
                row.Children.Add(view);
            Content = new StackLayout { Spacing = 0, Children = { placeholder, row, error } };
        }

        protected Binding Bind(string path, BindingMode mode = BindingMode.OneWay) => new Binding(path, mode, source: this);

        /// <summary>
        /// A button for a trailing icon (named after the icon file), running the given command; hidden
        /// while no icon is set.
        /// </summary>
        protected Button TrailingIconButton(string iconProperty, string commandProperty, string parameterProperty)
        {
            var button = new Button();
            button.SetBinding(Button.TextProperty, Bind(iconProperty, BindingMode.OneWay));
            button.SetBinding(Button.CommandProperty, Bind(commandProperty));
            button.SetBinding(Button.CommandParameterProperty, Bind(parameterProperty));
            button.SetBinding(IsVisibleProperty, new Binding(iconProperty, source: this, converter: new IsSetConverter()));
            return button;
        }

        private class IsSetConverter : IValueConverter
        {
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !string.IsNullOrEmpty(value as string);

            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => throw new System.NotSupportedException();
        }
    }
}
