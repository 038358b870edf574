// Stands in for XF.Material's MaterialTextArea as a plain Xamarin.Forms view: an Editor for multi-line text
// and a trailing icon button running TrailingIconCommand.
using System.Windows.Input;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public class MaterialTextArea : MaterialInputView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MaterialTextArea), null, BindingMode.TwoWay);
        public static readonly BindableProperty ReturnTypeProperty = BindableProperty.Create(nameof(ReturnType), typeof(ReturnType), typeof(MaterialTextArea), ReturnType.Default);
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(MaterialTextArea), int.MaxValue);
        public static readonly BindableProperty TrailingIconProperty = BindableProperty.Create(nameof(TrailingIcon), typeof(string), typeof(MaterialTextArea));
        public static readonly BindableProperty TrailingIconCommandProperty = BindableProperty.Create(nameof(TrailingIconCommand), typeof(ICommand), typeof(MaterialTextArea));
        public static readonly BindableProperty TrailingIconCommandParameterProperty = BindableProperty.Create(nameof(TrailingIconCommandParameter), typeof(object), typeof(MaterialTextArea));

        public MaterialTextArea()
        {
            var editor = new Editor { AutoSize = EditorAutoSizeOption.TextChanges, HorizontalOptions = LayoutOptions.FillAndExpand };
            editor.SetBinding(Editor.TextProperty, Bind(nameof(Text), BindingMode.TwoWay));
            editor.SetBinding(Editor.PlaceholderProperty, Bind(nameof(Placeholder)));
            editor.SetBinding(InputView.MaxLengthProperty, Bind(nameof(MaxLength)));
            SetInput(editor, TrailingIconButton(nameof(TrailingIcon), nameof(TrailingIconCommand), nameof(TrailingIconCommandParameter)));
        }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ReturnType ReturnType { get => (ReturnType)GetValue(ReturnTypeProperty); set => SetValue(ReturnTypeProperty, value); }
        public int MaxLength { get => (int)GetValue(MaxLengthProperty); set => SetValue(MaxLengthProperty, value); }
        public string TrailingIcon { get => (string)GetValue(TrailingIconProperty); set => SetValue(TrailingIconProperty, value); }
        public ICommand TrailingIconCommand { get => (ICommand)GetValue(TrailingIconCommandProperty); set => SetValue(TrailingIconCommandProperty, value); }
        public object TrailingIconCommandParameter { get => GetValue(TrailingIconCommandParameterProperty); set => SetValue(TrailingIconCommandParameterProperty, value); }
    }
}
